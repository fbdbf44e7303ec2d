/*
 * Runs a round between the two bases. Each frame it mirrors both base healths into sliders and
 * text, shows the round timer, keeps both spawners active while nowround is true and toggles the
 * ad banner when nowround changes. When a base is destroyed it fills in the end menu once, folds
 * the round's kill counters into lifetime totals with add, and saves; between rounds SaveDate runs
 * every frame. Start loads saved progress and weapon selections from PlayerPrefs and lays the
 * selected weapon sliders out side by side. scr_en_pathBACKUP writes myKills and the per-weapon
 * round counters and reads nowround.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class scr_gameController : MonoBehaviour {
    public Text timerText;
    public float time_t;
    private float startTime;
    private string winner;
    public bool DeathScreen;
    public int myKills;
    public int enKills;
    private int myTotKills;
    private int enTotKills;
    public int Money;
    public Text round;
    public Text TimerText2;
    public Text RoundText;
    public Text Kills;
    public Text Deaths;
    public Text TotalKills;
    public Text TotalDeaths;
    public Text Health;
    public Text Healthen;
    public Text WinLose;
    public GameObject DeathMenu;
    public int numbround;
    public bool nowround;

    public int magnumKillRound;
    public int magnumKill4Ever;

    public int granatwerferKillRound;
    public int granatwerferKill4Ever;

    public int ak47KillRound;
    public int ak47Kill4Ever;

    public int ak74uKillRound;
    public int ak74uKill4Ever;

    public int an94KillRound;
    public int an94Kill4Ever;

    public int g3KillRound;
    public int g3Kill4Ever;

    public int glockKillRound;
    public int glockKill4Ever;

    public int m98bKillRound;
    public int m98bKill4Ever;

    public int remingtonKillRound;
    public int remingtonKill4Ever;

    public int rpgKillRound;
    public int rpgill4Ever;

    public int suizidKillRound;
    public int suizidKill4Ever;

    public GameObject mySpawn;
    public GameObject enSpawn;

    public GameObject myBase;
    public GameObject enBase;
    
    public Slider myhealthbar;
    public Slider enhealthbar;
    private scr_myBaseProp myBaseScript;
    private scr_enBaseProp enBaseScript;
    public float myHealth;
    public float mymaxHealth;
    public float enHealth;
    public float enmaxHealth;
    
    public Slider Glock;
    public Slider Magnum;
    public Slider AK74u;
    public Slider G3;
    public Slider Shotgun;
    public Slider AN94;
    public Slider AK47;
    public Slider Sniper;
    public Slider Granat;
    public Slider RPG;
    
    public Button Camera1;
    public Button Camera2;
    public Button Cam3;
    public Button Cam4;
    
    public bool HUDGlock;
    public bool HUDMagnum;
    public bool HUDAK74u;
    public bool HUDG3;
    public bool HUDShotgun;
    public bool HUDAN94;
    public bool HUDAK47;
    public bool HUDSniper;
    public bool HUDGranat;
    public bool HUDRPG;
    
    public int actpos;
    public bool adonoff;
    // Use this for initialization
 void Start () {
    myBaseScript = myBase.GetComponent<scr_myBaseProp>();
    myHealth = myBaseScript.health;
    enBaseScript = enBase.GetComponent<scr_enBaseProp>();
    enHealth = enBaseScript.health;
	// startTime marks the scene start, and time_t measures from it while nowround is true.
	startTime = Time.time;
	DeathScreen = false;
    LoadData();
    round.text = "Round " + numbround;
    if(HUDGlock){
        Glock.gameObject.SetActive(true);
        
        // actpos grows by 250 for each selected weapon, in the order of these blocks, so the
        // sliders line up side by side. For example, with Glock and G3 selected, Glock shifts by
        // 250 and G3 by 500. Both amounts add to actpos's starting value and to each slider's own
        // offsetX.
        actpos = actpos + 250;

        Glock.GetComponent<scr_hud>().offsetX = Glock.GetComponent<scr_hud>().offsetX + actpos;
    }
    if(HUDMagnum){
        Magnum.gameObject.SetActive(true);
        
        actpos = actpos + 250;

        Magnum.GetComponent<scr_hud>().offsetX = Magnum.GetComponent<scr_hud>().offsetX + actpos;
    }
    if(HUDAK74u){
        AK74u.gameObject.SetActive(true);
        
        actpos = actpos + 250;

        AK74u.GetComponent<scr_hud>().offsetX = AK74u.GetComponent<scr_hud>().offsetX + actpos;
    }
    if(HUDG3){
        G3.gameObject.SetActive(true);
        
        actpos = actpos + 250;

        G3.GetComponent<scr_hud>().offsetX = G3.GetComponent<scr_hud>().offsetX + actpos;
    }
    if(HUDShotgun){
        Shotgun.gameObject.SetActive(true);
        
        actpos = actpos + 250;

        Shotgun.GetComponent<scr_hud>().offsetX = Shotgun.GetComponent<scr_hud>().offsetX + actpos;
    }
    if(HUDAN94){
        AN94.gameObject.SetActive(true);
        
        actpos = actpos + 250;

        AN94.GetComponent<scr_hud>().offsetX = AN94.GetComponent<scr_hud>().offsetX + actpos;
    }
    if(HUDAK47){
        AK47.gameObject.SetActive(true);
        
        actpos = actpos + 250;

        AK47.GetComponent<scr_hud>().offsetX = AK47.GetComponent<scr_hud>().offsetX + actpos;
    }
    if(HUDSniper){
        Sniper.gameObject.SetActive(true);
        
        actpos = actpos + 250;

        Sniper.GetComponent<scr_hud>().offsetX = Sniper.GetComponent<scr_hud>().offsetX + actpos;
    }
    if(HUDGranat){
        Granat.gameObject.SetActive(true);
        
        actpos = actpos + 250;

        Granat.GetComponent<scr_hud>().offsetX = Granat.GetComponent<scr_hud>().offsetX + actpos;
    }
    if(HUDRPG){
        RPG.gameObject.SetActive(true);
        
        actpos = actpos + 250;

        RPG.GetComponent<scr_hud>().offsetX = RPG.GetComponent<scr_hud>().offsetX + actpos;
    }
}

 void Update () {

    // Health is read again every frame from the base scripts rather than pushed to this
    // controller.
    myHealth = myBaseScript.health;
    mymaxHealth = myBaseScript.maxhealth;
    myhealthbar.value = CalculatemyHealth();

    enHealth = enBaseScript.health;
    enmaxHealth = enBaseScript.maxhealth;
    enhealthbar.value = CalculateenHealth();

	// adonoff remembers which banner call was made last, so HideBanner and ShowBanner run once per
	// change of nowround rather than every frame.
	if(nowround && !adonoff){
	    AdManager.Instance.HideBanner();
	    adonoff = true;
	}
	if(!nowround && adonoff){
	    AdManager.Instance.ShowBanner();
	    adonoff = false;
	}
	//end anzeige
	if ( myBase == null && !DeathScreen){
	    winner = "Enemy";
        myHealth = 0;
        // There is no SaveDate call here because nowround is now false, so the save at the bottom
        // of this same Update stores the totals.
        add();
        SetFalse();
        DeathMenu.SetActive(true);
        nowround = false;
        DeathScreen = true;
	}
	if ( enBase == null && !DeathScreen){
	    winner = "You";
	    nowround = false;
        add();
        SetFalse();
        DeathMenu.SetActive(true);
        // The round number advances only on a win and is saved at once. scr_en_spawner reads it as
        // round in its Start.
        numbround = numbround + 1;
        SaveDate();
        DeathScreen = true;
	}
	//ende anzeige



	//health 0 fix
	if(myHealth <  3){
	    // Values under 3 show as 0 in the text below. The fields are read fresh from the bases
	    // next frame, and the sliders were already set above, so this affects only the displayed
	    // numbers.
	    myHealth = 0;
	}
	if(enHealth <  3){
	    enHealth = 0;
	}




	TimerText2.text = "" +time_t;
	RoundText.text = "" + numbround;
	Kills.text = "" + myKills;
	Deaths.text = "" + enKills;
	TotalKills.text = "" + myTotKills;
	TotalDeaths.text = "" + enTotKills;
	Health.text = "" + myHealth;
	Healthen.text = "" + enHealth;
	WinLose.text = winner + " Won";




        if(nowround){
	    // time_t stops advancing when the round ends, so the end menu shows the round's final
	    // duration.
	    time_t = Time.time - startTime;
	}
    string minutes = ((int) time_t / 60).ToString();
    // 75.34 seconds shows as 1:15.3: minutes use integer division and seconds keep one decimal.
    string seconds = (time_t % 60).ToString("f1");

    timerText.text = minutes + ":" + seconds;
     


    if(nowround){
    	mySpawn.SetActive(true);
    	enSpawn.SetActive(true);    	
    }
    if(!nowround){
        // Between rounds a spawner is switched off only while its own base still exists.
        if(myBase != null){
        	mySpawn.SetActive(false);
        }
        if(enBase != null){
        	enSpawn.SetActive(false);
        }	

         // This runs every frame outside a round, keeping PlayerPrefs in step with the fields.
         SaveDate();     
    }
} 
private float CalculateenHealth(){
// This is the slider fraction; for example, 150 of 200 gives 0.75.
return enHealth / enmaxHealth;
}

private float CalculatemyHealth(){
return myHealth / mymaxHealth;
}

 public void SaveDate () {

       // Saves the round, lifetime totals and money. The per-round counters are not stored.
       PlayerPrefs.SetInt ("round", numbround);
       PlayerPrefs.SetInt ("myTotKills", myTotKills);
       PlayerPrefs.SetInt ("enTotKills", enTotKills);
       PlayerPrefs.SetInt ("magnumKill4Ever", magnumKill4Ever);
       PlayerPrefs.SetInt ("remingtonKill4Ever", remingtonKill4Ever);
       PlayerPrefs.SetInt ("m98bKill4Ever", m98bKill4Ever);
       PlayerPrefs.SetInt ("glockKill4Ever", glockKill4Ever);
       PlayerPrefs.SetInt ("an94Kill4Ever", an94Kill4Ever);
       PlayerPrefs.SetInt ("ak47Kill4Ever", ak47Kill4Ever);
       PlayerPrefs.SetInt ("ak74uKill4Ever", ak74uKill4Ever);
       PlayerPrefs.SetInt ("rpgill4Ever", rpgill4Ever);
       PlayerPrefs.SetInt ("granatwerferKill4Ever", granatwerferKill4Ever);
       PlayerPrefs.SetInt ("g3Kill4Ever", g3Kill4Ever);
       PlayerPrefs.SetInt ("Money", Money);
 }
  
 public void LoadData () {
  // Keys must match those written in SaveDate. GetInt returns 0 for a key never saved, so a new
  // player starts at round 0 with no kills or money.
  numbround = PlayerPrefs.GetInt  ("round");
  myTotKills = PlayerPrefs.GetInt  ("myTotKills");
  enTotKills = PlayerPrefs.GetInt  ("enTotKills");
  magnumKill4Ever = PlayerPrefs.GetInt  ("magnumKill4Ever");
  remingtonKill4Ever = PlayerPrefs.GetInt  ("remingtonKill4Ever");
  m98bKill4Ever = PlayerPrefs.GetInt  ("m98bKill4Ever");
  glockKill4Ever = PlayerPrefs.GetInt  ("glockKill4Ever");
  an94Kill4Ever = PlayerPrefs.GetInt  ("an94Kill4Ever");
  ak47Kill4Ever = PlayerPrefs.GetInt  ("ak47Kill4Ever");
  ak74uKill4Ever = PlayerPrefs.GetInt  ("ak74uKill4Ever");
  rpgill4Ever = PlayerPrefs.GetInt  ("rpgill4Ever");
  granatwerferKill4Ever = PlayerPrefs.GetInt  ("granatwerferKill4Ever");
  g3Kill4Ever = PlayerPrefs.GetInt  ("g3Kill4Ever");
  Money = PlayerPrefs.GetInt  ("Money");
  
    // A weapon slider is shown only when its Selected key was stored as 1; the default 0 hides it.
    HUDGlock = PlayerPrefs.GetInt("SelectedGlock", 0) == 1;
    HUDMagnum = PlayerPrefs.GetInt("SelectedMagnum", 0) == 1;
    HUDAK74u = PlayerPrefs.GetInt("SelectedAK74u", 0) == 1;
    HUDG3 = PlayerPrefs.GetInt("SelectedG3", 0) == 1;
    HUDShotgun = PlayerPrefs.GetInt("SelectedShotgun", 0) == 1;
    HUDAN94 = PlayerPrefs.GetInt("SelectedAN94", 0) == 1;
    HUDAK47 = PlayerPrefs.GetInt("SelectedAK47", 0) == 1;
    HUDSniper = PlayerPrefs.GetInt("SelectedSniper", 0) == 1;
    HUDGranat = PlayerPrefs.GetInt("SelectedGranat", 0) == 1;
    HUDRPG = PlayerPrefs.GetInt("SelectedRPG", 0) == 1;
  
  }

 public void add () {
 // Adds the round's per-weapon and total counts onto the lifetime values. The DeathScreen guard
 // means this is called once per round end.
 magnumKill4Ever = magnumKill4Ever + magnumKillRound;
 glockKill4Ever = glockKill4Ever + glockKillRound;
 remingtonKill4Ever = remingtonKill4Ever + remingtonKillRound;
 m98bKill4Ever = m98bKill4Ever + m98bKillRound;
 ak47Kill4Ever = ak47Kill4Ever + ak47KillRound;
 ak74uKill4Ever = ak74uKill4Ever + ak74uKillRound;
 an94Kill4Ever = an94Kill4Ever + an94KillRound;
 granatwerferKill4Ever = granatwerferKill4Ever + granatwerferKillRound;
 g3Kill4Ever = g3Kill4Ever + g3KillRound;
 rpgill4Ever = rpgill4Ever + rpgKillRound;
 myTotKills = myTotKills + myKills;
 enTotKills = enTotKills + enKills;
 }
 private void SetFalse () {
 // Hides both camera button pairs and every weapon slider before the end menu is shown.
 Cam3.gameObject.SetActive(false);
 Cam4.gameObject.SetActive(false);
 Glock.gameObject.SetActive(false);
 Magnum.gameObject.SetActive(false);
 AK74u.gameObject.SetActive(false);
 G3.gameObject.SetActive(false);
 Shotgun.gameObject.SetActive(false);
 AN94.gameObject.SetActive(false);
 AK47.gameObject.SetActive(false);
 Sniper.gameObject.SetActive(false);
 RPG.gameObject.SetActive(false);
 Granat.gameObject.SetActive(false);
    Camera1.gameObject.SetActive(false);
    Camera2.gameObject.SetActive(false);
 }   
}
