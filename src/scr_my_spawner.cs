/*
 * Runs the unit shop for a round. Start reads the round number, Money and each class's cooldown
 * percentage from PlayerPrefs, derives each class's refill rate from its prefab's scr_my_path
 * cooldown, and grants SoldierPoints. Each frame, unless menu is set, the ten private tick methods
 * drain each class's is_ counter toward 0 and show its progress on a slider. The public methods
 * whose names end in 2 spawn a unit only when its counter is 0 and the points cover its cost, then
 * reset the counter to 100 and deduct the cost.
 */
using UnityEngine;
using UnityEngine.UI;

public class scr_my_spawner : MonoBehaviour
{
	public bool menu = false;
	public GameObject[]soldiers;
	public GameObject Glock;
	public GameObject Mag44;
	public GameObject AK74U;
	public GameObject AK47;
	public GameObject G3;
	public GameObject AN94;
	public GameObject Sniper;
	public GameObject Shotgun;
	public GameObject RPG;
	public GameObject Granat;
	/// <summary>
	/// Refill rate per class, subtracted from the matching is_ counter each frame and scaled so it
	/// stays steady at any frame rate.
	/// </summary>
	public float cd_Glock;
	public float cd_44Mag;
	public float cd_AK74U;
	public float cd_AK47;
	public float cd_G3;
	public float cd_AN94;
	public float cd_Sniper;
	public float cd_Shotgun;
	public float cd_RPG;
	public float cd_Granat;
	/// <summary>
	/// Per-class counters: 100 right after a spawn, 0 when the class can spawn again.
	/// </summary>
	public float is_Glock;
	public float is_44Mag;
	public float is_AK74U;
	public float is_AK47;
	public float is_G3;
	public float is_AN94;
	public float is_Sniper;
	public float is_Shotgun;
	public float is_RPG;
	public float is_Granat;
	/// <summary>
	/// Offset from the spawner; only x and z are used.
	/// </summary>
	public Vector3 spawnValues;
	public float spawnWait;
	public float spawnMostWait;
	public float spawnLeastWait;
	public int startWait;
	public bool stop;
	public Slider sl_Glock;
	public Slider sl_44Mag;
	public Slider sl_AK74U;
	public Slider sl_AK47;
	public Slider sl_G3;
	public Slider sl_AN94;
	public Slider sl_Sniper;
	public Slider sl_Shotgun;
	public Slider sl_RPG;
	public Slider sl_Granat;
	/// <summary>
	/// Cooldown percentages read once in Start.
	/// </summary>
	private int GlockPerccooldown;
	private int MagnumPerccooldown;
	private int An94Perccooldown;
	private int Ak47Perccooldown;
	private int Ak74uPerccooldown;
	private int G3Perccooldown;
	private int SniperPerccooldown;
	private int ShotgunPerccooldown;
	private int RPGPerccooldown;
	private int GranatPerccooldown;
	/// <summary>
	/// Spending budget for spawns, set in Start and reduced by each spawn's cost.
	/// </summary>
	public int SoldierPoints;
	public int Money;
	public Text tSoldierPoints;
	public Text tDogTags;
	private int numbround;
	public GameObject Gamecontroller;
	
	// Use this for initialization
	void Start ()
	
	{
		// In menu mode Start does nothing, so the cd_ rates keep their inspector values and
		// SoldierPoints is not set here.
		if(menu == false)
		{
		numbround = PlayerPrefs.GetInt("round");
		Money = PlayerPrefs.GetInt("Money");
		
		GlockPerccooldown = PlayerPrefs.GetInt("GlockPerccooldown");
		MagnumPerccooldown = PlayerPrefs.GetInt("MagnumPerccooldown");
		An94Perccooldown = PlayerPrefs.GetInt("An94Perccooldown");
		Ak47Perccooldown = PlayerPrefs.GetInt("Ak47Perccooldown");
		Ak74uPerccooldown = PlayerPrefs.GetInt("Ak74uPerccooldown");
		G3Perccooldown = PlayerPrefs.GetInt("G3Perccooldown");
		SniperPerccooldown = PlayerPrefs.GetInt("SniperPerccooldown");
		ShotgunPerccooldown = PlayerPrefs.GetInt("ShotgunPerccooldown");
		RPGPerccooldown = PlayerPrefs.GetInt("RPGPerccooldown");
		GranatPerccooldown = PlayerPrefs.GetInt("GranatPerccooldown");
		
		// Example: prefab cooldown 2 with GlockPerccooldown 50 gives 3. A higher percentage means
		// a faster refill, since this rate is subtracted from the counter.
		cd_Glock = Glock.GetComponent<scr_my_path>().cooldown*(1f+(GlockPerccooldown/100f));
		cd_44Mag = Mag44.GetComponent<scr_my_path>().cooldown*(1f+(MagnumPerccooldown/100f));
		cd_AK74U = AK74U.GetComponent<scr_my_path>().cooldown*(1f+(Ak74uPerccooldown/100f));
		cd_AK47 = AK47.GetComponent<scr_my_path>().cooldown*(1f+(Ak47Perccooldown/100f));
		cd_G3 = G3.GetComponent<scr_my_path>().cooldown*(1f+(G3Perccooldown/100f));
		cd_AN94 = AN94.GetComponent<scr_my_path>().cooldown*(1f+(An94Perccooldown/100f));
		cd_Sniper = Sniper.GetComponent<scr_my_path>().cooldown*(1f+(SniperPerccooldown/100f));
		cd_Shotgun = Shotgun.GetComponent<scr_my_path>().cooldown*(1f+(ShotgunPerccooldown/100f));
		cd_RPG = RPG.GetComponent<scr_my_path>().cooldown*(1f+(RPGPerccooldown/100f));
		cd_Granat = Granat.GetComponent<scr_my_path>().cooldown*(1f+(GranatPerccooldown/100f));
		
		// Round 5 gives 20 + 10 = 30 points.
		SoldierPoints = 20+2*(numbround);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		
		if(menu == false)
		{
		// Ticks run only outside menu mode.
		_Glock();
		_AK47();
		_AK74U();
		_AN94();
		_G3();
		_Granat();
		_Mag();
		_RPG();
		_Shotgun();
		_Sniper();
		
		
		}
		
		// The labels update even in menu mode; DogTags shows the controller's Money, not the Money
		// field read in Start.
		tSoldierPoints.text = SoldierPoints+ " SoldierPoints";
		tDogTags.text = Gamecontroller.GetComponent<scr_gameController>().Money + "DogTags";
		
	}
	public void _Glock2()
	{
	// Both checks must pass; otherwise the call does nothing and spends no points.
	if(SoldierPoints >= Glock.GetComponent<scr_my_path>().cost)
	{
	// The exact zero test holds because the tick clamps the counter to exactly 0.
	if(is_Glock == 0)
	{
		Vector3 spawnPosition = new Vector3(spawnValues.x, 0f, spawnValues.z);
		// TransformPoint(0, 0, 0) is the spawner's world position, so the unit appears at that
		// point plus the x/z offset and keeps the spawner's height.
		Instantiate(Glock, spawnPosition + transform.TransformPoint(0, 0, 0), gameObject.transform.rotation);
		// Setting 100 starts this class's cooldown.
		is_Glock = 100;
		SoldierPoints = SoldierPoints-Glock.GetComponent<scr_my_path>().cost;
	}
	}
	}
	void _Glock()
	{
		// Example: cd_Glock 3 at 60 fps takes 3 per frame, so 100 reaches 0 after 34 frames. After
		// that the counter is reduced and clamped back to 0 each frame.
		if(is_Glock >= 0)
		{
		is_Glock = is_Glock-cd_Glock*Time.deltaTime*60f;
		}
		if(is_Glock < 0)
		{
		is_Glock = 0;
		}
		// The slider shows readiness: 1 when ready, 0.75 when the counter is 25.
		sl_Glock.value = 1f-(is_Glock/100);
		
		
	}
	
	/// <summary>
	/// Same spawn rule as for Glock, using the Mag44 prefab and is_44Mag.
	/// </summary>
	public void _Mag2()
	{
	if(SoldierPoints >= Mag44.GetComponent<scr_my_path>().cost)
	{
	if(is_44Mag == 0)
	{
		Vector3 spawnPosition = new Vector3(spawnValues.x, 0f, spawnValues.z);
		Instantiate(Mag44, spawnPosition + transform.TransformPoint(0, 0, 0), gameObject.transform.rotation);
		is_44Mag = 100;
		SoldierPoints = SoldierPoints-Mag44.GetComponent<scr_my_path>().cost;
	}
	}
	}
	/// <summary>
	/// Same refill and slider update as the Glock tick, for is_44Mag.
	/// </summary>
	void _Mag()
	{
		if(is_44Mag >= 0)
		{
		is_44Mag = is_44Mag-cd_44Mag*Time.deltaTime*60f;
		}
		if(is_44Mag < 0)
		{
		is_44Mag = 0;
		}
		sl_44Mag.value = 1f-(is_44Mag/100);
		
		
	}
	
	/// <summary>
	/// Same spawn rule, using the AN94 prefab and is_AN94.
	/// </summary>
	public void _AN942()
	{
	if(SoldierPoints >= AN94.GetComponent<scr_my_path>().cost)
	{
	if(is_AN94 == 0)
	{
		Vector3 spawnPosition = new Vector3(spawnValues.x, 0f, spawnValues.z);
		Instantiate(AN94, spawnPosition + transform.TransformPoint(0, 0, 0), gameObject.transform.rotation);
		is_AN94 = 100;
		SoldierPoints = SoldierPoints-AN94.GetComponent<scr_my_path>().cost;
	}
	}
	}
	void _AN94()
	{
		if(is_AN94 >= 0)
		{
		is_AN94 = is_AN94-cd_AN94*Time.deltaTime*60f;
		}
		if(is_AN94 < 0)
		{
		is_AN94 = 0;
		}
		sl_AN94.value = 1f-(is_AN94/100);
		
		
	}
	
	/// <summary>
	/// Same spawn rule, using the AK74U prefab and is_AK74U.
	/// </summary>
	public void _AK74U2()
	{
	if(SoldierPoints >= AK74U.GetComponent<scr_my_path>().cost)
	{
	if(is_AK74U == 0)
	{
		Vector3 spawnPosition = new Vector3(spawnValues.x, 0f, spawnValues.z);
		Instantiate(AK74U, spawnPosition + transform.TransformPoint(0, 0, 0), gameObject.transform.rotation);
		is_AK74U = 100;
		SoldierPoints = SoldierPoints-AK74U.GetComponent<scr_my_path>().cost;
	}
	}
	}
	void _AK74U()
	{
		if(is_AK74U >= 0)
		{
		is_AK74U = is_AK74U-cd_AK74U*Time.deltaTime*60f;
		}
		if(is_AK74U < 0)
		{
		is_AK74U = 0;
		}
		sl_AK74U.value = 1f-(is_AK74U/100);
		
		
	}
	
	/// <summary>
	/// Same spawn rule, using the AK47 prefab and is_AK47.
	/// </summary>
	public void _AK472()
	{
	if(SoldierPoints >= AK47.GetComponent<scr_my_path>().cost)
	{
	if(is_AK47 == 0)
	{
		Vector3 spawnPosition = new Vector3(spawnValues.x, 0f, spawnValues.z);
		Instantiate(AK47, spawnPosition + transform.TransformPoint(0, 0, 0), gameObject.transform.rotation);
		is_AK47 = 100;
		SoldierPoints = SoldierPoints-AK47.GetComponent<scr_my_path>().cost;
	}
	}
	}
	void _AK47()
	{
		if(is_AK47 >= 0)
		{
		is_AK47 = is_AK47-cd_AK47*Time.deltaTime*60f;
		}
		if(is_AK47 < 0)
		{
		is_AK47 = 0;
		}
		sl_AK47.value = 1f-(is_AK47/100);
		
		
	}
	
	
	
	
	/// <summary>
	/// Same spawn rule, using the G3 prefab and is_G3.
	/// </summary>
	public void _G32()
	{
	if(SoldierPoints >= G3.GetComponent<scr_my_path>().cost)
	{
	if(is_G3 == 0)
	{
		Vector3 spawnPosition = new Vector3(spawnValues.x, 0f, spawnValues.z);
		Instantiate(G3, spawnPosition + transform.TransformPoint(0, 0, 0), gameObject.transform.rotation);
		is_G3 = 100;
		SoldierPoints = SoldierPoints-G3.GetComponent<scr_my_path>().cost;
	}
	}
	}
	void _G3()
	{
		if(is_G3 >= 0)
		{
		is_G3 = is_G3-cd_G3*Time.deltaTime*60f;
		}
		if(is_G3 < 0)
		{
		is_G3 = 0;
		}
		sl_G3.value = 1f-(is_G3/100);
		
		
	}
	
	/// <summary>
	/// Same spawn rule, using the Sniper prefab and is_Sniper.
	/// </summary>
	public void _Sniper2()
	{
	if(SoldierPoints >= Sniper.GetComponent<scr_my_path>().cost)
	{
	if(is_Sniper == 0)
	{
		Vector3 spawnPosition = new Vector3(spawnValues.x, 0f, spawnValues.z);
		Instantiate(Sniper, spawnPosition + transform.TransformPoint(0, 0, 0), gameObject.transform.rotation);
		is_Sniper = 100;
		SoldierPoints = SoldierPoints-Sniper.GetComponent<scr_my_path>().cost;
	}
	}
	}
	void _Sniper()
	{
		if(is_Sniper >= 0)
		{
		is_Sniper = is_Sniper-cd_Sniper*Time.deltaTime*60f;
		}
		if(is_Sniper < 0)
		{
		is_Sniper = 0;
		}
		sl_Sniper.value = 1f-(is_Sniper/100);
		
		
	}
	
	/// <summary>
	/// Same spawn rule, using the Shotgun prefab and is_Shotgun.
	/// </summary>
	public void _Shotgun2()
	{
	if(SoldierPoints >= Shotgun.GetComponent<scr_my_path>().cost)
	{
	if(is_Shotgun == 0)
	{
		Vector3 spawnPosition = new Vector3(spawnValues.x, 0f, spawnValues.z);
		Instantiate(Shotgun, spawnPosition + transform.TransformPoint(0, 0, 0), gameObject.transform.rotation);
		is_Shotgun = 100;
		SoldierPoints = SoldierPoints-Shotgun.GetComponent<scr_my_path>().cost;
	}
	}
	}
	void _Shotgun()
	{
		if(is_Shotgun >= 0)
		{
		is_Shotgun = is_Shotgun-cd_Shotgun*Time.deltaTime*60f;
		}
		if(is_Shotgun < 0)
		{
		is_Shotgun = 0;
		}
		sl_Shotgun.value = 1f-(is_Shotgun/100);
		
		
	}
	
	/// <summary>
	/// Same spawn rule, using the RPG prefab and is_RPG.
	/// </summary>
	public void _RPG2()
	{
	if(SoldierPoints >= RPG.GetComponent<scr_my_path>().cost)
	{
	if(is_RPG == 0)
	{
		Vector3 spawnPosition = new Vector3(spawnValues.x, 0f, spawnValues.z);
		Instantiate(RPG, spawnPosition + transform.TransformPoint(0, 0, 0), gameObject.transform.rotation);
		is_RPG = 100;
		SoldierPoints = SoldierPoints-RPG.GetComponent<scr_my_path>().cost;
	}
	}
	}
	void _RPG()
	{
		if(is_RPG >= 0)
		{
		is_RPG = is_RPG-cd_RPG*Time.deltaTime*60f;
		}
		if(is_RPG < 0)
		{
		is_RPG = 0;
		}
		sl_RPG.value = 1f-(is_RPG/100);
		
		
	}
	
	/// <summary>
	/// Same spawn rule, using the Granat prefab and is_Granat.
	/// </summary>
	public void _Granat2()
	{
	if(SoldierPoints >= Granat.GetComponent<scr_my_path>().cost)
	{
	if(is_Granat == 0)
	{
		Vector3 spawnPosition = new Vector3(spawnValues.x, 0f, spawnValues.z);
		Instantiate(Granat, spawnPosition + transform.TransformPoint(0, 0, 0), gameObject.transform.rotation);
		is_Granat = 100;
		SoldierPoints = SoldierPoints-Granat.GetComponent<scr_my_path>().cost;
	}
	}
	}
	/// <summary>
	/// Same refill and slider update as the other ticks, using cd_Granat.
	/// </summary>
	void _Granat()
	{
		if(is_Granat >= 0)
		{
		is_Granat = is_Granat-cd_Granat*Time.deltaTime*60f;
		}
		if(is_Granat < 0)
		{
		is_Granat = 0;
		}
		sl_Granat.value = 1f-(is_Granat/100);
		
		
	}
}
