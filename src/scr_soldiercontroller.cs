/*
 * A loadout and upgrade screen for ten soldier types, shown one type per page. Start loads every
 * value from PlayerPrefs, and Update then redraws the current page every frame: stats, upgrade
 * levels, costs, kills, unlock state and the recruit slider. Update also sets Platzhalter to that
 * page's object, and the Up* methods rely on it. Each Up* method checks Money against a cost,
 * spends it, raises one stat level by 5, then calls SaveDate and LoadData in that order. prev and
 * next move between pages, and recruit toggles the current type's Selected flag. CheckForInt
 * mirrors those flags into 0/1 counters, which recruit sums to cap the number of recruited types
 * at five.
 */
using UnityEngine;
using UnityEngine.UI;

public class scr_soldiercontroller : MonoBehaviour {

	/// <summary>
	/// These labels show the base stats and class of the current page's object, read each frame
	/// from its scr_my_path component in Update; they do not include the bought percentage levels.
	/// </summary>
	public Text TsClass;
	public Text TfireRate;
	public Text Tspeed;
	public Text Trange;
	public Text Thealth;
	public Text Tarmor;
	public Text Tacc;
	public Text Tdamage;
	public Text Tcooldown;
		
	/// <summary>
	/// Percentage labels for the current page's type; Update writes the stored level for each stat
	/// followed by "%".
	/// </summary>
	public Text MfireRate;
	public Text Mspeed;
	public Text Mrange;
	public Text Mhealth;
	public Text Marmor;
	public Text Macc;
	public Text Mdamage;
	public Text Mcooldown;
		
	public Text sSkill;
	public Text sSpecial;
		
	/// <summary>
	/// Kill count for the current page's type, taken from the kill* fields that LoadData reads.
	/// </summary>
	public Text sKills;
	public Text xKillsForPoints;
	/// <summary>
	/// Update writes Money here with the "DogTags: " prefix on every frame.
	/// </summary>
	public Text xPoints;
	/// <summary>
	/// Update sets this to "Unlocked", or to the number of rounds still needed when numbround is
	/// below the page's threshold.
	/// </summary>
	public Text xLocked;
	/// <summary>
	/// Cost labels in a fixed stat order: 1 damage, 2 fireRate, 3 health, 4 range, 5 speed, 6
	/// cooldown (level times 5), 7 armor. Each shows the same amount the matching Up* method
	/// charges.
	/// </summary>
	public Text Cost1;
	public Text Cost2;
	public Text Cost3;
	public Text Cost4;
	public Text Cost5;
	public Text Cost6;
	public Text Cost7;

	/// <summary>
	/// Read from the "myTotKills" key in LoadData; nothing else in this class reads or writes it.
	/// </summary>
	private int myTotKills;
	/// <summary>
	/// Currency spent by the Up* methods. It is stored under "Money" and shown in xPoints.
	/// </summary>
	public int Money;
	public int intKillsForPoints;
	/// <summary>
	/// Read from the "round" key in LoadData, and SaveDate never writes it. Page n (2 to 10)
	/// unlocks at numbround &gt;= (n - 1) * 10. For example, with numbround 25 the Magnum and AK74u
	/// pages are unlocked, and the G3 page shows "5 Rounds to Unlock".
	/// </summary>
	public int numbround;

	//Selected Infantry
	[HideInInspector]
	public bool SelectedGlock = false;
	[HideInInspector]
	public bool SelectedMagnum = false;
	[HideInInspector]
	public bool SelectedAK74u = false;
	[HideInInspector]
	public bool SelectedG3 = false;
	[HideInInspector]
	public bool SelectedShotgun = false;
	[HideInInspector]
	public bool SelectedAN94 = false;
	[HideInInspector]
	public bool SelectedAK47 = false;
	[HideInInspector]
	public bool SelectedSniper = false;
	[HideInInspector]
	public bool SelectedGranat = false;
	[HideInInspector]
	public bool SelectedRPG = false;

	[HideInInspector]
	public int isSelected;

	/// <summary>
	/// Current page from 1 to 10, in this order: Glock, Magnum, AK74u, G3, Shotgun, AN94, AK47,
	/// Sniper, Granat, RPG. Start sets it to 1, and prev and next keep it inside that range.
	/// </summary>
	[HideInInspector]
	public int page;

	/// <summary>
	/// Page roots, one per type. In each frame Update activates the current page's root and
	/// deactivates the other nine.
	/// </summary>
	public GameObject wGlock, wMagnum, wAK74u, wG3, wShotgun, wAN94, wAK47, wSniper, wGranat, wRPG;
	/// <summary>
	/// Objects that carry scr_my_path. Update copies the current page's object into Platzhalter,
	/// and the Up* methods compare Platzhalter against these references to decide which type's
	/// level to raise.
	/// </summary>
	public GameObject Glock;
	public GameObject Magnum;
	public GameObject AK74u;
	public GameObject G3;
	public GameObject Shotgun;
	public GameObject AN94;
	public GameObject AK47;
	public GameObject Sniper;
	public GameObject Granat;
	public GameObject RPG;
	/// <summary>
	/// Holds the object for the current page once Update has run. Until the first frame it keeps
	/// whatever was assigned in the Inspector.
	/// </summary>
	public GameObject Platzhalter;

	/// <summary>
	/// Shows 0 or 1: whether the current page's type is recruited, taken from the matching int*
	/// counter.
	/// </summary>
	public Slider SLactive;

	/// <summary>
	/// 0/1 copies of the Selected* flags, refreshed by CheckForInt at the start of each Update.
	/// recruit adds all ten to count how many types are recruited.
	/// </summary>
	public int intGlock, intMagnum, intAk74u, intG3, intShotgun, intAn94, intAk47, intSniper, intGranat, intRpg;

	public Button BfireRate;
	public Button Bspeed;
	public Button Brange;
	public Button Bhealth;
	public Button Barmor;
	public Button Bacc;
	public Button Bdamage;
	public Button Bcooldown;

	/// <summary>
	/// Per-type kill totals read from PlayerPrefs in LoadData. This class only displays them and
	/// never writes them back.
	/// </summary>
	public int killglock;
	public int killmagnum;
	public int killan94;
	public int killak47;
	public int killak74u;
	public int killg3;
	public int killgranat;
	public int killrpg;
	public int killshotgun;
	public int killsniper;

	/// <summary>
	/// Upgrade levels, seven stats for each type. They rise in steps of 5, and each level is also
	/// the price of the next purchase: a damage level of 15 costs 15 and becomes 20. Cooldown costs
	/// five times its level.
	/// </summary>
	public int GlockPercfireRate;
	public int GlockPercspeed;
	public int GlockPercrange;
	public int GlockPerchealth;
	public int GlockPercarmor;
	public int GlockPercdamage;
	public int GlockPerccooldown;

	private int MagnumPercfireRate;
	private int MagnumPercspeed;
	private int MagnumPercrange;
	private int MagnumPerchealth;
	private int MagnumPercarmor;
	private int MagnumPercdamage;
	private int MagnumPerccooldown;

	private int An94PercfireRate;
	private int An94Percspeed;
	private int An94Percrange;
	private int An94Perchealth;
	private int An94Percarmor;
	private int An94Percdamage;
	private int An94Perccooldown;

	private int Ak47PercfireRate;
	private int Ak47Percspeed;
	private int Ak47Percrange;
	private int Ak47Perchealth;
	private int Ak47Percarmor;
	private int Ak47Percdamage;
	private int Ak47Perccooldown;

	private int Ak74uPercfireRate;
	private int Ak74uPercspeed;
	private int Ak74uPercrange;
	private int Ak74uPerchealth;
	private int Ak74uPercarmor;
	private int Ak74uPercdamage;
	private int Ak74uPerccooldown;

	private int G3PercfireRate;
	private int G3Percspeed;
	private int G3Percrange;
	private int G3Perchealth;
	private int G3Percarmor;
	private int G3Percdamage;
	private int G3Perccooldown;

	private int SniperPercfireRate;
	private int SniperPercspeed;
	private int SniperPercrange;
	private int SniperPerchealth;
	private int SniperPercarmor;
	private int SniperPercdamage;
	private int SniperPerccooldown;

	private int ShotgunPercfireRate;
	private int ShotgunPercspeed;
	private int ShotgunPercrange;
	private int ShotgunPerchealth;
	private int ShotgunPercarmor;
	private int ShotgunPercdamage;
	private int ShotgunPerccooldown;

	private int RPGPercfireRate;
	private int RPGPercspeed;
	private int RPGPercrange;
	private int RPGPerchealth;
	private int RPGPercarmor;
	private int RPGPercdamage;
	private int RPGPerccooldown;

	private int GranatPercfireRate;
	private int GranatPercspeed;
	private int GranatPercrange;
	private int GranatPerchealth;
	private int GranatPercarmor;
	private int GranatPercdamage;
	private int GranatPerccooldown;

	/// <summary>
	/// LoadData runs before the first Update, so the first drawn frame already shows stored values
	/// instead of field defaults.
	/// </summary>
	void Start () {
		page = 1;
		LoadData ();
	}

	void Update () {
		// Runs first, so that SLactive below and any recruit call in the same frame see counters
		// that match the current flags.
		CheckForInt ();

		// Only pages 1 to 10 have a case. For any other value nothing here runs and Platzhalter
		// keeps its previous object.
		switch (page) {
		case 1:
			
			// The Glock page has no round threshold, so it always shows "Unlocked". recruit
			// likewise selects it without checking numbround.
			Platzhalter = Glock;
			wGlock.SetActive (true);
			sKills.text = "Kills: " + killglock;

			MfireRate.text = GlockPercfireRate + "%";
			Mspeed.text = GlockPercspeed + "%";
			Mrange.text = GlockPercrange + "%";
			Mhealth.text = GlockPerchealth + "%";
			Marmor.text = GlockPercarmor + "%";
			Mdamage.text = GlockPercdamage + "%";
			Mcooldown.text = GlockPerccooldown + "%";

			SLactive.value = intGlock;

			xLocked.text = "Unlocked";

			Cost1.text = "Cost: " + GlockPercdamage + "DT";
			Cost2.text = "Cost: " + GlockPercfireRate + "DT";
			Cost3.text = "Cost: " + GlockPerchealth + "DT";
			Cost4.text = "Cost: " + GlockPercrange + "DT";
			Cost5.text = "Cost: " + GlockPercspeed + "DT";
			// Shown at five times the level, matching UpCooldown's charge: level 10 shows "Cost:
			// 50DT".
			Cost6.text = "Cost: " + GlockPerccooldown*5 + "DT";
			Cost7.text = "Cost: " + GlockPercarmor + "DT";

			break;
		case 2:

			Platzhalter = Magnum;
			wMagnum.SetActive (true);
			sKills.text = "Kills: " + killmagnum;

			MfireRate.text = MagnumPercfireRate + "%";
			Mspeed.text = MagnumPercspeed + "%";
			Mrange.text = MagnumPercrange + "%";
			Mhealth.text = MagnumPerchealth + "%";
			Marmor.text = MagnumPercarmor + "%";
			Mdamage.text = MagnumPercdamage + "%";
			Mcooldown.text = MagnumPerccooldown + "%";

			SLactive.value = intMagnum;

			// Magnum threshold is 10. With numbround 7 the label reads "3 Rounds to Unlock"; at 10
			// or more it reads "Unlocked", which is the same numbround >= 10 test recruit uses.
			if (10 - numbround > 0) {
				xLocked.text = (10 - numbround) + " Rounds to Unlock";
			} else {
				xLocked.text = "Unlocked";
			}

			Cost1.text = "Cost: " + MagnumPercdamage + "DT";
			Cost2.text = "Cost: " + MagnumPercfireRate + "DT";
			Cost3.text = "Cost: " + MagnumPerchealth + "DT";
			Cost4.text = "Cost: " + MagnumPercrange + "DT";
			Cost5.text = "Cost: " + MagnumPercspeed + "DT";
			Cost6.text = "Cost: " + MagnumPerccooldown*5 + "DT";
			Cost7.text = "Cost: " + MagnumPercarmor + "DT";

			break;
		case 3:

			Platzhalter = AK74u;
			wAK74u.SetActive (true);
			sKills.text = "Kills: " + killak74u;

			MfireRate.text = Ak74uPercfireRate + "%";
			Mspeed.text = Ak74uPercspeed + "%";
			Mrange.text = Ak74uPercrange + "%";
			Mhealth.text = Ak74uPerchealth + "%";
			Marmor.text = Ak74uPercarmor + "%";
			Mdamage.text = Ak74uPercdamage + "%";
			Mcooldown.text = Ak74uPerccooldown + "%";

			SLactive.value = intAk74u;

			// Each later page raises the threshold by 10 (AK74u 20, G3 30 and so on up to RPG 90),
			// and recruit checks the same thresholds.
			if (20 - numbround > 0) {
				xLocked.text = (20 - numbround) + " Rounds to Unlock";
			} else {
				xLocked.text = "Unlocked";
			}

			Cost1.text = "Cost: " + Ak74uPercdamage + "DT";
			Cost2.text = "Cost: " + Ak74uPercfireRate + "DT";
			Cost3.text = "Cost: " + Ak74uPerchealth + "DT";
			Cost4.text = "Cost: " + Ak74uPercrange + "DT";
			Cost5.text = "Cost: " + Ak74uPercspeed + "DT";
			Cost6.text = "Cost: " + Ak74uPerccooldown*5 + "DT";
			Cost7.text = "Cost: " + Ak74uPercarmor + "DT";

			break;
		case 4:

			Platzhalter = G3;
			wG3.SetActive (true);
			sKills.text = "Kills: " + killg3;

			MfireRate.text = G3PercfireRate + "%";
			Mspeed.text = G3Percspeed + "%";
			Mrange.text = G3Percrange + "%";
			Mhealth.text = G3Perchealth + "%";
			Marmor.text = G3Percarmor + "%";
			Mdamage.text = G3Percdamage + "%";
			Mcooldown.text = G3Perccooldown + "%";

			SLactive.value = intG3;

			if (30 - numbround > 0) {
				xLocked.text = (30 - numbround) + " Rounds to Unlock";
			} else {
				xLocked.text = "Unlocked";
			}

			Cost1.text = "Cost: " + G3Percdamage + "DT";
			Cost2.text = "Cost: " + G3PercfireRate + "DT";
			Cost3.text = "Cost: " + G3Perchealth + "DT";
			Cost4.text = "Cost: " + G3Percrange + "DT";
			Cost5.text = "Cost: " + G3Percspeed + "DT";
			Cost6.text = "Cost: " + G3Perccooldown*5 + "DT";
			Cost7.text = "Cost: " + G3Percarmor + "DT";

			break;
		case 5:

			Platzhalter = Shotgun;
			wShotgun.SetActive (true);
			sKills.text = "Kills: " + killshotgun;

			MfireRate.text = ShotgunPercfireRate + "%";
			Mspeed.text = ShotgunPercspeed + "%";
			Mrange.text = ShotgunPercrange + "%";
			Mhealth.text = ShotgunPerchealth + "%";
			Marmor.text = ShotgunPercarmor + "%";
			Mdamage.text = ShotgunPercdamage + "%";
			Mcooldown.text = ShotgunPerccooldown + "%";

			SLactive.value = intShotgun;

			if (40 - numbround > 0) {
				xLocked.text = (40 - numbround) + " Rounds to Unlock";
			} else {
				xLocked.text = "Unlocked";
			}

			Cost1.text = "Cost: " + ShotgunPercdamage + "DT";
			Cost2.text = "Cost: " + ShotgunPercfireRate + "DT";
			Cost3.text = "Cost: " + ShotgunPerchealth + "DT";
			Cost4.text = "Cost: " + ShotgunPercrange + "DT";
			Cost5.text = "Cost: " + ShotgunPercspeed + "DT";
			Cost6.text = "Cost: " + ShotgunPerccooldown*5 + "DT";
			Cost7.text = "Cost: " + ShotgunPercarmor + "DT";

			break;
		case 6:

			Platzhalter = AN94;
			wAN94.SetActive (true);
			sKills.text = "Kills: " + killan94;

			MfireRate.text = An94PercfireRate + "%";
			Mspeed.text = An94Percspeed + "%";
			Mrange.text = An94Percrange + "%";
			Mhealth.text = An94Perchealth + "%";
			Marmor.text = An94Percarmor + "%";
			Mdamage.text = An94Percdamage + "%";
			Mcooldown.text = An94Perccooldown + "%";

			SLactive.value = intAn94;

			if (50 - numbround > 0) {
				xLocked.text = (50 - numbround) + " Rounds to Unlock";
			} else {
				xLocked.text = "Unlocked";
			}

			Cost1.text = "Cost: " + An94Percdamage + "DT";
			Cost2.text = "Cost: " + An94PercfireRate + "DT";
			Cost3.text = "Cost: " + An94Perchealth + "DT";
			Cost4.text = "Cost: " + An94Percrange + "DT";
			Cost5.text = "Cost: " + An94Percspeed + "DT";
			Cost6.text = "Cost: " + An94Perccooldown*5 + "DT";
			Cost7.text = "Cost: " + An94Percarmor + "DT";

			break;
		case 7:
			
			Platzhalter = AK47;
			wAK47.SetActive (true);
			sKills.text = "Kills: " + killak47;

			MfireRate.text = Ak47PercfireRate + "%";
			Mspeed.text = Ak47Percspeed + "%";
			Mrange.text = Ak47Percrange + "%";
			Mhealth.text = Ak47Perchealth + "%";
			Marmor.text = Ak47Percarmor + "%";
			Mdamage.text = Ak47Percdamage + "%";
			Mcooldown.text = Ak47Perccooldown + "%";

			SLactive.value = intAk47;

			if (60 - numbround > 0) {
				xLocked.text = (60 - numbround) + " Rounds to Unlock";
			} else {
				xLocked.text = "Unlocked";
			}

			Cost1.text = "Cost: " + Ak47Percdamage + "DT";
			Cost2.text = "Cost: " + Ak47PercfireRate + "DT";
			Cost3.text = "Cost: " + Ak47Perchealth + "DT";
			Cost4.text = "Cost: " + Ak47Percrange + "DT";
			Cost5.text = "Cost: " + Ak47Percspeed + "DT";
			Cost6.text = "Cost: " + Ak47Perccooldown*5 + "DT";
			Cost7.text = "Cost: " + Ak47Percarmor + "DT";

			break;
		case 8:

			Platzhalter = Sniper;
			wSniper.SetActive (true);
			sKills.text = "Kills: " + killsniper;

			MfireRate.text = SniperPercfireRate + "%";
			Mspeed.text = SniperPercspeed + "%";
			Mrange.text = SniperPercrange + "%";
			Mhealth.text = SniperPerchealth + "%";
			Marmor.text = SniperPercarmor + "%";
			Mdamage.text = SniperPercdamage + "%";
			Mcooldown.text = SniperPerccooldown + "%";

			SLactive.value = intSniper;

			if (70 - numbround > 0) {
				xLocked.text = (70 - numbround) + " Rounds to Unlock";
			} else {
				xLocked.text = "Unlocked";
			}

			Cost1.text = "Cost: " + SniperPercdamage + "DT";
			Cost2.text = "Cost: " + SniperPercfireRate + "DT";
			Cost3.text = "Cost: " + SniperPerchealth + "DT";
			Cost4.text = "Cost: " + SniperPercrange + "DT";
			Cost5.text = "Cost: " + SniperPercspeed + "DT";
			Cost6.text = "Cost: " + SniperPerccooldown*5 + "DT";
			Cost7.text = "Cost: " + SniperPercarmor + "DT";

			break;
		case 9:

			Platzhalter = Granat;
			wGranat.SetActive (true);
			sKills.text = "Kills: " + killgranat;

			MfireRate.text = GranatPercfireRate + "%";
			Mspeed.text = GranatPercspeed + "%";
			Mrange.text = GranatPercrange + "%";
			Mhealth.text = GranatPerchealth + "%";
			Marmor.text = GranatPercarmor + "%";
			Mdamage.text = GranatPercdamage + "%";
			Mcooldown.text = GranatPerccooldown + "%";

			SLactive.value = intGranat;

			if (80 - numbround > 0) {
				xLocked.text = (80 - numbround) + " Rounds to Unlock";
			} else {
				xLocked.text = "Unlocked";
			}

			Cost1.text = "Cost: " + GranatPercdamage + "DT";
			Cost2.text = "Cost: " + GranatPercfireRate + "DT";
			Cost3.text = "Cost: " + GranatPerchealth + "DT";
			Cost4.text = "Cost: " + GranatPercrange + "DT";
			Cost5.text = "Cost: " + GranatPercspeed + "DT";
			Cost6.text = "Cost: " + GranatPerccooldown*5 + "DT";
			Cost7.text = "Cost: " + GranatPercarmor + "DT";

			break;
		case 10:

			Platzhalter = RPG;
			wRPG.SetActive (true);
			sKills.text = "Kills: " + killrpg;

			MfireRate.text = RPGPercfireRate + "%";
			Mspeed.text = RPGPercspeed + "%";
			Mrange.text = RPGPercrange + "%";
			Mhealth.text = RPGPerchealth + "%";
			Marmor.text = RPGPercarmor + "%";
			Mdamage.text = RPGPercdamage + "%";
			Mcooldown.text = RPGPerccooldown + "%";

			SLactive.value = intRpg;

			if (90 - numbround > 0) {
				xLocked.text = (90 - numbround) + " Rounds to Unlock";
			} else {
				xLocked.text = "Unlocked";
			}

			Cost1.text = "Cost: " + RPGPercdamage + "DT";
			Cost2.text = "Cost: " + RPGPercfireRate + "DT";
			Cost3.text = "Cost: " + RPGPerchealth + "DT";
			Cost4.text = "Cost: " + RPGPercrange + "DT";
			Cost5.text = "Cost: " + RPGPercspeed + "DT";
			Cost6.text = "Cost: " + RPGPerccooldown*5 + "DT";
			Cost7.text = "Cost: " + RPGPercarmor + "DT";

			break;
	}
		// Together with the SetActive(true) inside the matching case, this leaves only the current
		// page's root active when page is from 1 to 10.
		if (page != 1) {wGlock.SetActive (false);}
		if (page != 2) {wMagnum.SetActive (false);}
		if (page != 3) {wAK74u.SetActive (false);}
		if (page != 4) {wG3.SetActive (false);}
		if (page != 5) {wShotgun.SetActive (false);}
		if (page != 6) {wAN94.SetActive (false);}
		if (page != 7) {wAK47.SetActive (false);}
		if (page != 8) {wSniper.SetActive (false);}
		if (page != 9) {wGranat.SetActive (false);}
		if (page != 10) {wRPG.SetActive (false);}

		//set text
		Tdamage.text = "" + Platzhalter.GetComponent<scr_my_path> ().damage;
		// Base values come from the scr_my_path component on Platzhalter, so they follow whichever
		// case last ran in the switch above.
		TfireRate.text = "" + Platzhalter.GetComponent<scr_my_path> ().fireRate;
		Thealth.text = "" + Platzhalter.GetComponent<scr_my_path> ().health;
		Trange.text = "" + Platzhalter.GetComponent<scr_my_path> ().range;
		Tspeed.text = "" + Platzhalter.GetComponent<scr_my_path> ().speed;
		Tcooldown.text = "" + Platzhalter.GetComponent<scr_my_path> ().cooldown;
		Tarmor.text = "" + Platzhalter.GetComponent<scr_my_path> ().armor;
		TsClass.text = "Class: " + Platzhalter.GetComponent<scr_my_path> ().Klasse;
		// Refreshed every frame, so a purchase appears on the next frame without any explicit UI
		// call.
		xPoints.text = "DogTags: " + Money;
	}

//---------------------------------------------------------------------------
	public void SaveDate(){
		// Writes Money, all seventy upgrade levels (grouped by stat) and the ten recruit flags. It
		// does not write numbround, myTotKills or the kill counts, so LoadData gets those only
		// from whatever last stored them.
		PlayerPrefs.SetInt("Money", Money);

		PlayerPrefs.SetInt("GlockPercdamage", GlockPercdamage);
		PlayerPrefs.SetInt("MagnumPercdamage", MagnumPercdamage);
		PlayerPrefs.SetInt("Ak47Percdamage", Ak47Percdamage);
		PlayerPrefs.SetInt("Ak74uPercdamage", Ak74uPercdamage);
		PlayerPrefs.SetInt("An94Percdamage", An94Percdamage);
		PlayerPrefs.SetInt("G3Percdamage", G3Percdamage);
		PlayerPrefs.SetInt("SniperPercdamage", SniperPercdamage);
		PlayerPrefs.SetInt("ShotgunPercdamage", ShotgunPercdamage);
		PlayerPrefs.SetInt("GranatPercdamage", GranatPercdamage);
		PlayerPrefs.SetInt("RPGPercdamage", RPGPercdamage);

		PlayerPrefs.SetInt("GlockPercfireRate", GlockPercfireRate);
		PlayerPrefs.SetInt("MagnumPercfireRate", MagnumPercfireRate);
		PlayerPrefs.SetInt("Ak47PercfireRate", Ak47PercfireRate);
		PlayerPrefs.SetInt("Ak74uPercfireRate", Ak74uPercfireRate);
		PlayerPrefs.SetInt("An94PercfireRate", An94PercfireRate);
		PlayerPrefs.SetInt("G3PercfireRate", G3PercfireRate);
		PlayerPrefs.SetInt("SniperPercfireRate", SniperPercfireRate);
		PlayerPrefs.SetInt("ShotgunPercfireRate", ShotgunPercfireRate);
		PlayerPrefs.SetInt("GranatPercfireRate", GranatPercfireRate);
		PlayerPrefs.SetInt("RPGPercfireRate", RPGPercfireRate);

		PlayerPrefs.SetInt("GlockPerchealth", GlockPerchealth);
		PlayerPrefs.SetInt("MagnumPerchealth", MagnumPerchealth);
		PlayerPrefs.SetInt("Ak47Perchealth", Ak47Perchealth);
		PlayerPrefs.SetInt("Ak74uPerchealth", Ak74uPerchealth);
		PlayerPrefs.SetInt("An94Perchealth", An94Perchealth);
		PlayerPrefs.SetInt("G3Perchealth", G3Perchealth);
		PlayerPrefs.SetInt("SniperPerchealth", SniperPerchealth);
		PlayerPrefs.SetInt("ShotgunPerchealth", ShotgunPerchealth);
		PlayerPrefs.SetInt("GranatPerchealth", GranatPerchealth);
		PlayerPrefs.SetInt("RPGPerchealth", RPGPerchealth);

		PlayerPrefs.SetInt("GlockPercrange", GlockPercrange);
		PlayerPrefs.SetInt("MagnumPercrange", MagnumPercrange);
		PlayerPrefs.SetInt("Ak47Percrange", Ak47Percrange);
		PlayerPrefs.SetInt("Ak74uPercrange", Ak74uPercrange);
		PlayerPrefs.SetInt("An94Percrange", An94Percrange);
		PlayerPrefs.SetInt("G3Percrange", G3Percrange);
		PlayerPrefs.SetInt("SniperPercrange", SniperPercrange);
		PlayerPrefs.SetInt("ShotgunPercrange", ShotgunPercrange);
		PlayerPrefs.SetInt("GranatPercrange", GranatPercrange);
		PlayerPrefs.SetInt("RPGPercrange", RPGPercrange);

		PlayerPrefs.SetInt("GlockPercspeed", GlockPercspeed);
		PlayerPrefs.SetInt("MagnumPercspeed", MagnumPercspeed);
		PlayerPrefs.SetInt("Ak47Percspeed", Ak47Percspeed);
		PlayerPrefs.SetInt("Ak74uPercspeed", Ak74uPercspeed);
		PlayerPrefs.SetInt("An94Percspeed", An94Percspeed);
		PlayerPrefs.SetInt("G3Percspeed", G3Percspeed);
		PlayerPrefs.SetInt("SniperPercspeed", SniperPercspeed);

		// Keys are independent, so the mixed speed and cooldown order here has no effect on what
		// is stored.
		PlayerPrefs.SetInt("GlockPerccooldown", GlockPerccooldown);
		PlayerPrefs.SetInt("ShotgunPercspeed", ShotgunPercspeed);
		PlayerPrefs.SetInt("GranatPercspeed", GranatPercspeed);
		PlayerPrefs.SetInt("RPGPercspeed", RPGPercspeed);
		PlayerPrefs.SetInt("MagnumPerccooldown", MagnumPerccooldown);
		PlayerPrefs.SetInt("Ak47Perccooldown", Ak47Perccooldown);
		PlayerPrefs.SetInt("Ak74uPerccooldown", Ak74uPerccooldown);
		PlayerPrefs.SetInt("An94Perccooldown", An94Perccooldown);
		PlayerPrefs.SetInt("G3Perccooldown", G3Perccooldown);
		PlayerPrefs.SetInt("SniperPerccooldown", SniperPerccooldown);
		PlayerPrefs.SetInt("ShotgunPerccooldown", ShotgunPerccooldown);
		PlayerPrefs.SetInt("GranatPerccooldown", GranatPerccooldown);
		PlayerPrefs.SetInt("RPGPerccooldown", RPGPerccooldown);

		PlayerPrefs.SetInt("GlockPercarmor", GlockPercarmor);
		PlayerPrefs.SetInt("MagnumPercarmor", MagnumPercarmor);
		PlayerPrefs.SetInt("Ak47Percarmor", Ak47Percarmor);
		PlayerPrefs.SetInt("Ak74uPercarmor", Ak74uPercarmor);
		PlayerPrefs.SetInt("An94Percarmor", An94Percarmor);
		PlayerPrefs.SetInt("G3Percarmor", G3Percarmor);
		PlayerPrefs.SetInt("SniperPercarmor", SniperPercarmor);
		PlayerPrefs.SetInt("ShotgunPercarmor", ShotgunPercarmor);
		PlayerPrefs.SetInt("GranatPercarmor", GranatPercarmor);
		PlayerPrefs.SetInt("RPGPercarmor", RPGPercarmor);

		// Flags are stored as ints because PlayerPrefs stores only ints, floats and strings;
		// LoadData reverses this with "== 1".
		PlayerPrefs.SetInt ("SelectedGlock", SelectedGlock ? 1 : 0);
		PlayerPrefs.SetInt ("SelectedMagnum", SelectedMagnum ? 1 : 0);
		PlayerPrefs.SetInt ("SelectedAK74u", SelectedAK74u ? 1 : 0);
		PlayerPrefs.SetInt ("SelectedG3", SelectedG3 ? 1 : 0);
		PlayerPrefs.SetInt ("SelectedShotgun", SelectedShotgun ? 1 : 0);
		PlayerPrefs.SetInt ("SelectedAN94", SelectedAN94 ? 1 : 0);
		PlayerPrefs.SetInt ("SelectedAK47", SelectedAK47 ? 1 : 0);
		PlayerPrefs.SetInt ("SelectedSniper", SelectedSniper ? 1 : 0);
		PlayerPrefs.SetInt ("SelectedGranat", SelectedGranat ? 1 : 0);
		PlayerPrefs.SetInt ("SelectedRPG", SelectedRPG ? 1 : 0);
	}
	//---------------------------------------------------------------------------
	public void LoadData(){

		// PlayerPrefs.GetInt returns 0 for a missing key. On first run, therefore, Money,
		// numbround, every level and every kill count are 0, and no type is recruited.
		numbround = PlayerPrefs.GetInt ("round");

		Money = PlayerPrefs.GetInt ("Money");

		myTotKills = PlayerPrefs.GetInt ("myTotKills");

		// Only a stored 1 reads back as true; any other value, including a missing key, gives
		// false.
		SelectedGlock = PlayerPrefs.GetInt ("SelectedGlock") == 1;
		SelectedMagnum = PlayerPrefs.GetInt ("SelectedMagnum") == 1;
		SelectedAK74u = PlayerPrefs.GetInt ("SelectedAK74u") == 1;
		SelectedG3 = PlayerPrefs.GetInt ("SelectedG3") == 1;
		SelectedShotgun = PlayerPrefs.GetInt ("SelectedShotgun") == 1;
		SelectedAN94 = PlayerPrefs.GetInt ("SelectedAN94") == 1;
		SelectedAK47 = PlayerPrefs.GetInt ("SelectedAK47") == 1;
		SelectedSniper = PlayerPrefs.GetInt ("SelectedSniper") == 1;
		SelectedGranat = PlayerPrefs.GetInt ("SelectedGranat") == 1;
		SelectedRPG = PlayerPrefs.GetInt ("SelectedRPG") == 1;

		//Glock
		GlockPercfireRate = PlayerPrefs.GetInt ("GlockPercfireRate");
		GlockPercspeed = PlayerPrefs.GetInt ("GlockPercspeed");
		GlockPercrange = PlayerPrefs.GetInt ("GlockPercrange");
		GlockPerchealth = PlayerPrefs.GetInt ("GlockPerchealth");
		GlockPercarmor = PlayerPrefs.GetInt ("GlockPercarmor");
		GlockPercdamage = PlayerPrefs.GetInt ("GlockPercdamage");
		GlockPerccooldown = PlayerPrefs.GetInt ("GlockPerccooldown");
		//Magnum
		MagnumPercfireRate = PlayerPrefs.GetInt ("MagnumPercfireRate");
		MagnumPercspeed = PlayerPrefs.GetInt ("MagnumPercspeed");
		MagnumPercrange = PlayerPrefs.GetInt ("MagnumPercrange");
		MagnumPerchealth = PlayerPrefs.GetInt ("MagnumPerchealth");
		MagnumPercarmor = PlayerPrefs.GetInt ("MagnumPercarmor");
		MagnumPercdamage = PlayerPrefs.GetInt ("MagnumPercdamage");
		MagnumPerccooldown = PlayerPrefs.GetInt ("MagnumPerccooldown");
		//An94
		An94PercfireRate = PlayerPrefs.GetInt ("An94PercfireRate");
		An94Percspeed = PlayerPrefs.GetInt ("An94Percspeed");
		An94Percrange = PlayerPrefs.GetInt ("An94Percrange");
		An94Perchealth = PlayerPrefs.GetInt ("An94Perchealth");
		An94Percarmor = PlayerPrefs.GetInt ("An94Percarmor");
		An94Percdamage = PlayerPrefs.GetInt ("An94Percdamage");
		An94Perccooldown = PlayerPrefs.GetInt ("An94Perccooldown");
		//Ak47
		Ak47PercfireRate = PlayerPrefs.GetInt ("Ak47PercfireRate");
		Ak47Percspeed = PlayerPrefs.GetInt ("Ak47Percspeed");
		Ak47Percrange = PlayerPrefs.GetInt ("Ak47Percrange");
		Ak47Perchealth = PlayerPrefs.GetInt ("Ak47Perchealth");
		Ak47Percarmor = PlayerPrefs.GetInt ("Ak47Percarmor");
		Ak47Percdamage = PlayerPrefs.GetInt ("Ak47Percdamage");
		Ak47Perccooldown = PlayerPrefs.GetInt ("Ak47Perccooldown");
		//Ak74u
		Ak74uPercfireRate = PlayerPrefs.GetInt ("Ak74uPercfireRate");
		Ak74uPercspeed = PlayerPrefs.GetInt ("Ak74uPercspeed");
		Ak74uPercrange = PlayerPrefs.GetInt ("Ak74uPercrange");
		Ak74uPerchealth = PlayerPrefs.GetInt ("Ak74uPerchealth");
		Ak74uPercarmor = PlayerPrefs.GetInt ("Ak74uPercarmor");
		Ak74uPercdamage = PlayerPrefs.GetInt ("Ak74uPercdamage");
		Ak74uPerccooldown = PlayerPrefs.GetInt ("Ak74uPerccooldown");
		//G3
		G3PercfireRate = PlayerPrefs.GetInt ("G3PercfireRate");
		G3Percspeed = PlayerPrefs.GetInt ("G3Percspeed");
		G3Percrange = PlayerPrefs.GetInt ("G3Percrange");
		G3Perchealth = PlayerPrefs.GetInt ("G3Perchealth");
		G3Percarmor = PlayerPrefs.GetInt ("G3Percarmor");
		G3Percdamage = PlayerPrefs.GetInt ("G3Percdamage");
		G3Perccooldown = PlayerPrefs.GetInt ("G3Perccooldown");
		//Sniper
		SniperPercfireRate = PlayerPrefs.GetInt ("SniperPercfireRate");
		SniperPercspeed = PlayerPrefs.GetInt ("SniperPercspeed");
		SniperPercrange = PlayerPrefs.GetInt ("SniperPercrange");
		SniperPerchealth = PlayerPrefs.GetInt ("SniperPerchealth");
		SniperPercarmor = PlayerPrefs.GetInt ("SniperPercarmor");
		SniperPercdamage = PlayerPrefs.GetInt ("SniperPercdamage");
		SniperPerccooldown = PlayerPrefs.GetInt ("SniperPerccooldown");
		//Shotgun
		ShotgunPercfireRate = PlayerPrefs.GetInt ("ShotgunPercfireRate");
		ShotgunPercspeed = PlayerPrefs.GetInt ("ShotgunPercspeed");
		ShotgunPercrange = PlayerPrefs.GetInt ("ShotgunPercrange");
		ShotgunPerchealth = PlayerPrefs.GetInt ("ShotgunPerchealth");
		ShotgunPercarmor = PlayerPrefs.GetInt ("ShotgunPercarmor");
		ShotgunPercdamage = PlayerPrefs.GetInt ("ShotgunPercdamage");
		ShotgunPerccooldown = PlayerPrefs.GetInt ("ShotgunPerccooldown");
		//RPG
		RPGPercfireRate = PlayerPrefs.GetInt ("RPGPercfireRate");
		RPGPercspeed = PlayerPrefs.GetInt ("RPGPercspeed");
		RPGPercrange = PlayerPrefs.GetInt ("RPGPercrange");
		RPGPerchealth = PlayerPrefs.GetInt ("RPGPerchealth");
		RPGPercarmor = PlayerPrefs.GetInt ("RPGPercarmor");
		RPGPercdamage = PlayerPrefs.GetInt ("RPGPercdamage");
		RPGPerccooldown = PlayerPrefs.GetInt ("RPGPerccooldown");
		//Granat
		GranatPercfireRate = PlayerPrefs.GetInt ("GranatPercfireRate");
		GranatPercspeed = PlayerPrefs.GetInt ("GranatPercspeed");
		GranatPercrange = PlayerPrefs.GetInt ("GranatPercrange");
		GranatPerchealth = PlayerPrefs.GetInt ("GranatPerchealth");
		GranatPercarmor = PlayerPrefs.GetInt ("GranatPercarmor");
		GranatPercdamage = PlayerPrefs.GetInt ("GranatPercdamage");
		GranatPerccooldown = PlayerPrefs.GetInt ("GranatPerccooldown");

		// Kill totals come from their own per-type keys, which SaveDate never writes.
		killglock = PlayerPrefs.GetInt ("glockKill4Ever");
		killmagnum = PlayerPrefs.GetInt ("magnumKill4Ever");
		killan94 = PlayerPrefs.GetInt ("an94Kill4Ever");
		killak47 = PlayerPrefs.GetInt ("ak47Kill4Ever");
		killak74u = PlayerPrefs.GetInt ("ak74uKill4Ever");
		killg3 = PlayerPrefs.GetInt ("g3Kill4Ever");
		killgranat = PlayerPrefs.GetInt ("granatwerferKill4Ever");
		killrpg = PlayerPrefs.GetInt ("rpgill4Ever");
		killshotgun = PlayerPrefs.GetInt ("remingtonKill4Ever");
		killsniper = PlayerPrefs.GetInt ("m98bKill4Ever");
	}
	//--------------------------------------------------------------
	//Up Damage
	public void UpDamage()
	{
		// Only the branch whose object equals Platzhalter can pass. The test is strict, so Money
		// must exceed the cost. For example, Money 20 with level 20 buys nothing, while Money 21
		// leaves Money 1 and raises the level to 25. At level 0 the upgrade is free but still
		// needs Money of at least 1.
		FindObjectOfType<AudioManager>().Play("Button");
		if (Platzhalter == Glock && Money > GlockPercdamage) {
			Money = Money - GlockPercdamage;
			GlockPercdamage = GlockPercdamage + 5;
		}
		if (Platzhalter == Magnum && Money > MagnumPercdamage) {
			Money = Money - MagnumPercdamage;
			MagnumPercdamage = MagnumPercdamage + 5;
		}
		if (Platzhalter == AK47 && Money > Ak47Percdamage) {
			Money = Money - Ak47Percdamage;
			Ak47Percdamage = Ak47Percdamage + 5;
		}
		if (Platzhalter == AK74u && Money > Ak74uPercdamage) {
			Money = Money - Ak74uPercdamage;
			Ak74uPercdamage = Ak74uPercdamage + 5;
		}
		if (Platzhalter == AN94 && Money > An94Percdamage) {
			Money = Money - An94Percdamage;
			An94Percdamage = An94Percdamage + 5;
		}
		if (Platzhalter == G3 && Money > G3Percdamage) {
			Money = Money - G3Percdamage;
			G3Percdamage = G3Percdamage + 5;
		}
		if (Platzhalter == Sniper && Money > SniperPercdamage) {
			Money = Money - SniperPercdamage;
			SniperPercdamage = SniperPercdamage + 5;
		}
		if (Platzhalter == Shotgun && Money > ShotgunPercdamage) {
			Money = Money - ShotgunPercdamage;
			ShotgunPercdamage = ShotgunPercdamage + 5;
		}
		if (Platzhalter == Granat && Money > GranatPercdamage) {
			Money = Money - GranatPercdamage;
			GranatPercdamage = GranatPercdamage + 5;
		}
		if (Platzhalter == RPG && Money > RPGPercdamage) {
			Money = Money - RPGPercdamage;
			RPGPercdamage = RPGPercdamage + 5;
		}
		// Saving has to come before loading. In the opposite order LoadData would overwrite the
		// new Money and level with the old stored values, and the purchase would be lost.
		SaveDate ();
		LoadData ();
	}
	//Up Firerate
	public void UpFirerate()
	{
		// Same pattern as UpDamage for fireRate: the cost equals the current level, Money must
		// exceed it, and the level rises by 5.
		FindObjectOfType<AudioManager>().Play("Button");
		if (Platzhalter == Glock && Money > GlockPercfireRate) {
			Money = Money - GlockPercfireRate;
			GlockPercfireRate = GlockPercfireRate + 5;
		}
		if (Platzhalter == Magnum && Money > MagnumPercfireRate) {
			Money = Money - MagnumPercfireRate;
			MagnumPercfireRate = MagnumPercfireRate + 5;
		}
		if (Platzhalter == AK47 && Money > Ak47PercfireRate) {
			Money = Money - Ak47PercfireRate;
			Ak47PercfireRate = Ak47PercfireRate + 5;
		}
		if (Platzhalter == AK74u && Money > Ak74uPercfireRate) {
			Money = Money - Ak74uPercfireRate;
			Ak74uPercfireRate = Ak74uPercfireRate + 5;
		}
		if (Platzhalter == AN94 && Money > An94PercfireRate) {
			Money = Money - An94PercfireRate;
			An94PercfireRate = An94PercfireRate + 5;
		}
		if (Platzhalter == G3 && Money > G3PercfireRate) {
			Money = Money - G3PercfireRate;
			G3PercfireRate = G3PercfireRate + 5;
		}
		if (Platzhalter == Sniper && Money > SniperPercfireRate) {
			Money = Money - SniperPercfireRate;
			SniperPercfireRate = SniperPercfireRate + 5;
		}
		if (Platzhalter == Shotgun && Money > ShotgunPercfireRate) {
			Money = Money - ShotgunPercfireRate;
			ShotgunPercfireRate = ShotgunPercfireRate + 5;
		}
		if (Platzhalter == Granat && Money > GranatPercfireRate) {
			Money = Money - GranatPercfireRate;
			GranatPercfireRate = GranatPercfireRate + 5;
		}
		if (Platzhalter == RPG && Money > RPGPercfireRate) {
			Money = Money - RPGPercfireRate;
			RPGPercfireRate = RPGPercfireRate + 5;
		}
		SaveDate ();
		LoadData ();
	}
	//Up Health
	public void UpHealth()
	{
		// Same pattern for health. The purchase persists through SaveDate and is then read back by
		// LoadData.
		FindObjectOfType<AudioManager>().Play("Button");
		if (Platzhalter == Glock && Money > GlockPerchealth) {
			Money = Money - GlockPerchealth;
			GlockPerchealth = GlockPerchealth + 5;
		}
		if (Platzhalter == Magnum && Money > MagnumPerchealth) {
			Money = Money - MagnumPerchealth;
			MagnumPerchealth = MagnumPerchealth + 5;
		}
		if (Platzhalter == AK47 && Money > Ak47Perchealth) {
			Money = Money - Ak47Perchealth;
			Ak47Perchealth = Ak47Perchealth + 5;
		}
		if (Platzhalter == AK74u && Money > Ak74uPerchealth) {
			Money = Money - Ak74uPerchealth;
			Ak74uPerchealth = Ak74uPerchealth + 5;
		}
		if (Platzhalter == AN94 && Money > An94Perchealth) {
			Money = Money - An94Perchealth;
			An94Perchealth = An94Perchealth + 5;
		}
		if (Platzhalter == G3 && Money > G3Perchealth) {
			Money = Money - G3Perchealth;
			G3Perchealth = G3Perchealth + 5;
		}
		if (Platzhalter == Sniper && Money > SniperPerchealth) {
			Money = Money - SniperPerchealth;
			SniperPerchealth = SniperPerchealth + 5;
		}
		if (Platzhalter == Shotgun && Money > ShotgunPerchealth) {
			Money = Money - ShotgunPerchealth;
			ShotgunPerchealth = ShotgunPerchealth + 5;
		}
		if (Platzhalter == Granat && Money > GranatPerchealth) {
			Money = Money - GranatPerchealth;
			GranatPerchealth = GranatPerchealth + 5;
		}
		if (Platzhalter == RPG && Money > RPGPerchealth) {
			Money = Money - RPGPerchealth;
			RPGPerchealth = RPGPerchealth + 5;
		}
		SaveDate ();
		LoadData ();
	}
	//Up Range
	public void UpRange()
	{
		// Same pattern for range, with the cost equal to the current range level.
		FindObjectOfType<AudioManager>().Play("Button");
		if (Platzhalter == Glock && Money > GlockPercrange) {
			Money = Money - GlockPercrange;
			GlockPercrange = GlockPercrange + 5;
		}
		if (Platzhalter == Magnum && Money > MagnumPercrange) {
			Money = Money - MagnumPercrange;
			MagnumPercrange = MagnumPercrange + 5;
		}
		if (Platzhalter == AK47 && Money > Ak47Percrange) {
			Money = Money - Ak47Percrange;
			Ak47Percrange = Ak47Percrange + 5;
		}
		if (Platzhalter == AK74u && Money > Ak74uPercrange) {
			Money = Money - Ak74uPercrange;
			Ak74uPercrange = Ak74uPercrange + 5;
		}
		if (Platzhalter == AN94 && Money > An94Percrange) {
			Money = Money - An94Percrange;
			An94Percrange = An94Percrange + 5;
		}
		if (Platzhalter == G3 && Money > G3Percrange) {
			Money = Money - G3Percrange;
			G3Percrange = G3Percrange + 5;
		}
		if (Platzhalter == Sniper && Money > SniperPercrange) {
			Money = Money - SniperPercrange;
			SniperPercrange = SniperPercrange + 5;
		}
		if (Platzhalter == Shotgun && Money > ShotgunPercrange) {
			Money = Money - ShotgunPercrange;
			ShotgunPercrange = ShotgunPercrange + 5;
		}
		if (Platzhalter == Granat && Money > GranatPercrange) {
			Money = Money - GranatPercrange;
			GranatPercrange = GranatPercrange + 5;
		}
		if (Platzhalter == RPG && Money > RPGPercrange) {
			Money = Money - RPGPercrange;
			RPGPercrange = RPGPercrange + 5;
		}
		SaveDate ();
		LoadData ();
	}
	//Up Speed
	public void UpSpeed()
	{
		// Same pattern for speed, with the cost equal to the current speed level.
		FindObjectOfType<AudioManager>().Play("Button");
		if (Platzhalter == Glock && Money > GlockPercspeed) {
			Money = Money - GlockPercspeed;
			GlockPercspeed = GlockPercspeed + 5;
		}
		if (Platzhalter == Magnum && Money > MagnumPercspeed) {
			Money = Money - MagnumPercspeed;
			MagnumPercspeed = MagnumPercspeed + 5;
		}
		if (Platzhalter == AK47 && Money > Ak47Percspeed) {
			Money = Money - Ak47Percspeed;
			Ak47Percspeed = Ak47Percspeed + 5;
		}
		if (Platzhalter == AK74u && Money > Ak74uPercspeed) {
			Money = Money - Ak74uPercspeed;
			Ak74uPercspeed = Ak74uPercspeed + 5;
		}
		if (Platzhalter == AN94 && Money > An94Percspeed) {
			Money = Money - An94Percspeed;
			An94Percspeed = An94Percspeed + 5;
		}
		if (Platzhalter == G3 && Money > G3Percspeed) {
			Money = Money - G3Percspeed;
			G3Percspeed = G3Percspeed + 5;
		}
		if (Platzhalter == Sniper && Money > SniperPercspeed) {
			Money = Money - SniperPercspeed;
			SniperPercspeed = SniperPercspeed + 5;
		}
		if (Platzhalter == Shotgun && Money > ShotgunPercspeed) {
			Money = Money - ShotgunPercspeed;
			ShotgunPercspeed = ShotgunPercspeed + 5;
		}
		if (Platzhalter == Granat && Money > GranatPercspeed) {
			Money = Money - GranatPercspeed;
			GranatPercspeed = GranatPercspeed + 5;
		}
		if (Platzhalter == RPG && Money > RPGPercspeed) {
			Money = Money - RPGPercspeed;
			RPGPercspeed = RPGPercspeed + 5;
		}
		SaveDate ();
		LoadData ();
	}
	//Up Cooldown
	public void UpCooldown()
	{
		// Cooldown is the one stat priced at five times its level. For example, at level 10 Money
		// must exceed 50; 50 is spent and the level becomes 15, so the next purchase costs 75.
		FindObjectOfType<AudioManager>().Play("Button");
		if (Platzhalter == Glock && Money > GlockPerccooldown*5) {
			Money = Money - GlockPerccooldown*5;
			GlockPerccooldown = GlockPerccooldown + 5;
		}
		if (Platzhalter == Magnum && Money > MagnumPerccooldown*5) {
			Money = Money - MagnumPerccooldown*5;
			MagnumPerccooldown = MagnumPerccooldown + 5;
		}
		if (Platzhalter == AK47 && Money > Ak47Perccooldown*5) {
			Money = Money - Ak47Perccooldown*5;
			Ak47Perccooldown = Ak47Perccooldown + 5;
		}
		if (Platzhalter == AK74u && Money > Ak74uPerccooldown*5) {
			Money = Money - Ak74uPerccooldown*5;
			Ak74uPerccooldown = Ak74uPerccooldown + 5;
		}
		if (Platzhalter == AN94 && Money > An94Perccooldown*5) {
			Money = Money - An94Perccooldown*5;
			An94Perccooldown = An94Perccooldown + 5;
		}
		if (Platzhalter == G3 && Money > G3Perccooldown*5) {
			Money = Money - G3Perccooldown*5;
			G3Perccooldown = G3Perccooldown + 5;
		}
		if (Platzhalter == Sniper && Money > SniperPerccooldown*5) {
			Money = Money - SniperPerccooldown*5;
			SniperPerccooldown = SniperPerccooldown + 5;
		}
		if (Platzhalter == Shotgun && Money > ShotgunPerccooldown*5) {
			Money = Money - ShotgunPerccooldown*5;
			ShotgunPerccooldown = ShotgunPerccooldown + 5;
		}
		if (Platzhalter == Granat && Money > GranatPerccooldown*5) {
			Money = Money - GranatPerccooldown*5;
			GranatPerccooldown = GranatPerccooldown + 5;
		}
		if (Platzhalter == RPG && Money > RPGPerccooldown*5) {
			Money = Money - RPGPerccooldown*5;
			RPGPerccooldown = RPGPerccooldown + 5;
		}
		SaveDate ();
		LoadData ();
	}
	//Up Armor
	public void UpArmor()
	{
		// Same pattern for armor, with the cost equal to the current armor level.
		FindObjectOfType<AudioManager>().Play("Button");
		if (Platzhalter == Glock && Money > GlockPercarmor) {
			Money = Money - GlockPercarmor;
			GlockPercarmor = GlockPercarmor + 5;
		}
		if (Platzhalter == Magnum && Money > MagnumPercarmor) {
			Money = Money - MagnumPercarmor;
			MagnumPercarmor = MagnumPercarmor + 5;
		}
		if (Platzhalter == AK47 && Money > Ak47Percarmor) {
			Money = Money - Ak47Percarmor;
			Ak47Percarmor = Ak47Percarmor + 5;
		}
		if (Platzhalter == AK74u && Money > Ak74uPercarmor) {
			Money = Money - Ak74uPercarmor;
			Ak74uPercarmor = Ak74uPercarmor + 5;
		}
		if (Platzhalter == AN94 && Money > An94Percarmor) {
			Money = Money - An94Percarmor;
			An94Percarmor = An94Percarmor + 5;
		}
		if (Platzhalter == G3 && Money > G3Percarmor) {
			Money = Money - G3Percarmor;
			G3Percarmor = G3Percarmor + 5;
		}
		if (Platzhalter == Sniper && Money > SniperPercarmor) {
			Money = Money - SniperPercarmor;
			SniperPercarmor = SniperPercarmor + 5;
		}
		if (Platzhalter == Shotgun && Money > ShotgunPercarmor) {
			Money = Money - ShotgunPercarmor;
			ShotgunPercarmor = ShotgunPercarmor + 5;
		}
		if (Platzhalter == Granat && Money > GranatPercarmor) {
			Money = Money - GranatPercarmor;
			GranatPercarmor = GranatPercarmor + 5;
		}
		if (Platzhalter == RPG && Money > RPGPercarmor) {
			Money = Money - RPGPercarmor;
			RPGPercarmor = RPGPercarmor + 5;
		}
		SaveDate ();
		LoadData ();
	}

//****************************************************************
	public void prev(){
		// Stops at page 1, so pressing it on the first page only plays the sound.
		FindObjectOfType<AudioManager>().Play("Button");
		if (page > 1) {
			page -= 1;
		}
	}
	public void next(){
		// Stops at page 10, the last of the ten types.
		FindObjectOfType<AudioManager>().Play("Button");
		if (page < 10) {
			page += 1;
		}
	}

	/// <summary>
	/// Toggles recruitment of the current page's type and saves the result on every path.
	/// </summary>
	public void recruit(){
		FindObjectOfType<AudioManager>().Play("Button");
		// Counts recruited types using the counters CheckForInt refreshed in the latest Update,
		// which match the flags because only recruit and LoadData change them.
		int totChecker = intGlock + intMagnum + intAk74u + intG3 + intShotgun + intAn94 + intAk47 + intSniper + intGranat + intRpg;

		// Below five recruited types, an unselected and unlocked type is selected, saved, and the
		// method returns. The return skips the deselect block, so the same click cannot undo the
		// selection.
		if (totChecker < 5) {
			if (page == 1 && SelectedGlock == false) { SelectedGlock = true; SaveDate(); return; }
			else if (page == 2 && numbround >= 10 && SelectedMagnum == false) { SelectedMagnum = true; SaveDate(); return; }
			else if (page == 3 && numbround >= 20 && SelectedAK74u == false) { SelectedAK74u = true; SaveDate(); return; }
			else if (page == 4 && numbround >= 30 && SelectedG3 == false) { SelectedG3 = true; SaveDate(); return; }
			else if (page == 5 && numbround >= 40 && SelectedShotgun == false) { SelectedShotgun = true; SaveDate(); return; }
			else if (page == 6 && numbround >= 50 && SelectedAN94 == false) { SelectedAN94 = true; SaveDate(); return; }
			else if (page == 7 && numbround >= 60 && SelectedAK47 == false) { SelectedAK47 = true; SaveDate(); return; }
			else if (page == 8 && numbround >= 70 && SelectedSniper == false) { SelectedSniper = true; SaveDate(); return; }
			else if (page == 9 && numbround >= 80 && SelectedGranat == false) { SelectedGranat = true; SaveDate(); return; }
			else if (page == 10 && numbround >= 90 && SelectedRPG == false) { SelectedRPG = true; SaveDate(); return; }
		}

		// Reached when the type is already selected, the cap of five is reached, or the type is
		// still locked. A selected type is cleared, so a second click deselects it. For example,
		// with five recruited, clicking a recruited page drops the count to four. A locked or
		// capped unselected type stays unselected.
		if (page == 1 && SelectedGlock == true) { SelectedGlock = false; }
		if (page == 2 && SelectedMagnum == true) { SelectedMagnum = false; }
		if (page == 3 && SelectedAK74u == true) { SelectedAK74u = false; }
		if (page == 4 && SelectedG3 == true) { SelectedG3 = false; }
		if (page == 5 && SelectedShotgun == true) { SelectedShotgun = false; }
		if (page == 6 && SelectedAN94 == true) { SelectedAN94 = false; }
		if (page == 7 && SelectedAK47 == true) { SelectedAK47 = false; }
		if (page == 8 && SelectedSniper == true) { SelectedSniper = false; }
		if (page == 9 && SelectedGranat == true) { SelectedGranat = false; }
		if (page == 10 && SelectedRPG == true) { SelectedRPG = false; }

	// Runs on every path that does not return early, so a click that changes nothing still
	// rewrites all stored values.
	SaveDate ();
	}

	/// <summary>
	/// Converts each Selected* flag into 1 or 0 in its int* counter, which SLactive and the recruit
	/// cap both read.
	/// </summary>
	void CheckForInt()
	{
		if (SelectedGlock == true) {intGlock = 1;}else{intGlock = 0;}

		if (SelectedMagnum == true) {intMagnum = 1;}else{intMagnum = 0;}

		if (SelectedAK74u == true) {intAk74u = 1;}else{intAk74u = 0;}

		if (SelectedG3 == true) {intG3 = 1;}else{intG3 = 0;}

		if (SelectedShotgun == true) {intShotgun = 1;}else{intShotgun = 0;}

		if (SelectedAN94 == true) {intAn94 = 1;}else{intAn94 = 0;}

		if (SelectedAK47 == true) {intAk47 = 1;}else{intAk47 = 0;}

		if (SelectedSniper == true) {intSniper = 1;}else{intSniper = 0;}

		if (SelectedGranat == true) {intGranat = 1;}else{intGranat = 0;}

		if (SelectedRPG == true) {intRpg = 1;}else{intRpg = 0;}
	}
}
