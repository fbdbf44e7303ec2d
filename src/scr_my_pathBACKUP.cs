/*
 * Runs one spawned soldier unit: it marches along a lane, stops to face and shoot the nearest
 * object tagged enemyTag within range, and destroys itself when the round ends. Start sets the
 * lane and, for non-base units, starts UpdateTarget once a second. whatami must run after
 * GameControllerScript is found and before the stats are scaled, because it fills the percentage
 * fields the scaling reads. UpdateTarget switches the shared fields speed, allowed and target,
 * which Update then uses to move the unit and to fire. Die adds one to the controller's enKills.
 */
using UnityEngine;

public class scr_my_pathBACKUP : MonoBehaviour
{

 
	/// <summary>
	/// Picks the movement branch in Update; only value 1 has a case, and Start sets it to 1 for
	/// non-base units.
	/// </summary>
	public int route;
	/// <summary>
	/// Waypoint stage for route 1. Steps 0 and 1 head for waypoint_21 and steps 2 and 3 for
	/// waypoint_22; from step 4 no case matches, so the unit stops moving.
	/// </summary>
	private int step = 0;
	public Transform target;
	public int totkills;
	public string Klasse;
	public GameObject bulletPreFab;
	public Transform firePoint;
	/// <summary>
	/// Set by UpdateTarget while an enemy is in range; Update fires only while it is true.
	/// </summary>
	private bool allowed = false;
	public bool my_base = false;
	/// <summary>
	/// Set to 100 after each shot; the next shot waits until it falls to zero or below.
	/// </summary>
	public float fireCountdown = 0f;
	public float maxhealth;

    public string enemyTag = "enemy";

	[Header("Attributes")]
	public float fireRate;
	public float speed;
	public float range;
	/// <summary>
	/// Marching speed after the Percspeed bonus. UpdateTarget zeroes speed while engaging and
	/// restores it from this value.
	/// </summary>
	private float speed2;
	public float health; 
	public float armor;
	public float acc;
	public float damage;
	public float cooldown;
	/// <summary>
	/// Percentage bonuses that whatami loads for Klasse; a value of 20 scales the matching stat by
	/// 1.2.
	/// </summary>
	public float PercfireRate;
	public float Percspeed;
    public float Percrange;
    public float Perchealth;
    public float Percarmor;
    public float Percacc;
    public float Percdamage;
    public float Perccooldown;
	private GameObject GC;
	private scr_gameController GameControllerScript;
    private Animator animator;
	/// <summary>
	/// Lane endpoints, filled in by Start.
	/// </summary>
	private Vector3 waypoint_21 = new Vector3(0, 0, 0);
	private Vector3 waypoint_22 = new Vector3(0, 0, 0);

	// Use this for initialization
	void Start ()
	
	{

		// Base units only get a fixed first waypoint and skip the rest of setup, so they never
		// schedule UpdateTarget or fetch the animator and controller.
		if(my_base == true)
		{
			
			waypoint_21 = new Vector3(30f, 0f, 0f);
		}
		
		
		if(my_base == false)
		{
			
   
            float spawnPositionZ;
			// The int overload of Random.Range excludes its maximum, so the lane Z is a whole
			// number from -10 to 9. Both waypoints share it, so the unit marches straight along X
			// from +30 to -30.
			spawnPositionZ = Random.Range(-10, 10);
			waypoint_21 = new Vector3(30f, 0f, spawnPositionZ);
			waypoint_22 = new Vector3(-30f, 0f, spawnPositionZ);
		
			transform.position = waypoint_21;
			route = 1;
			// Starts at once and repeats every second, so target choice can trail movement by up
			// to a second.
			InvokeRepeating("UpdateTarget", 0f, 1f);
			animator = GetComponent<Animator>(); //Rufen Sie den Animator, der in dieses Objekt geholt wurde.
			// The random extra range is added before the Percrange scaling, so the bonus
			// multiplies it too.
			range = range + Random.Range(0f, 30f);
			
			GC = GameObject.FindWithTag("GC");
			GameControllerScript = GC.GetComponent<scr_gameController>();
			whatami();
			// Example: speed 5 with Percspeed 20 gives 5 * 1.2 = 6.
			speed2 = speed * ((100f+Percspeed)/100f);
			
			cooldown = cooldown*(1f+(Perccooldown/100f));
			
			range = range * (1f+(Percrange/100f));
			// Armor is added after scaling: health 100, Perchealth 50 and armor 10 give 160.
			health = (health*(1f+(Perchealth/100f)) + armor);
		
		}
	}
	
	void UpdateTarget ()
    {

        // Linear scan over all tagged objects. Because the comparison is strict, the first of
        // several equally near enemies wins; with none found, nearestEnemy stays null.
        GameObject[] enemies = GameObject.FindGameObjectsWithTag(enemyTag);
        float shortestDistance = Mathf.Infinity;
        GameObject nearestEnemy = null;
        foreach (GameObject enemy in enemies)
        {
            float distanceToEnemy = Vector3.Distance(transform.position, enemy.transform.position);
            if (distanceToEnemy < shortestDistance)
            {
                shortestDistance = distanceToEnemy;
                nearestEnemy = enemy;
            }
        }

        if (nearestEnemy != null && shortestDistance <= range)
        {
            target = nearestEnemy.transform;
	
			// Zero speed makes MoveTowards in Update a no-op, and the animator speed of 0 freezes
			// the walk.
			speed = 0f;
		
			animator.SetFloat("SpeedPerc", 0f);
            animator.speed = 0f;
			
            //Let unit turn around
			
			 Vector3 dir = target.position - transform.position;
     
			//convert the Quaternion rotation to an Euler
			Quaternion lookRotation = Quaternion.LookRotation(dir);
			// Only the yaw is kept, so the unit turns in place and stays upright.
			Vector3 rotation = lookRotation.eulerAngles;
			//rotate the unit 2D to face the target using its up axis
			transform.rotation = Quaternion.Euler(0, rotation.y, 0);
			
			
			
            allowed = true;
			
        }
        else
        {
            target = null;
			speed = speed2;
			animator.speed = 1f;
			animator.SetFloat("SpeedPerc", 1f);
			
			//Let unit Turn around to march again
			
			Vector3 dir = waypoint_22 - transform.position;
     
			//convert the Quaternion rotation to an Euler
			Quaternion lookRotation = Quaternion.LookRotation(dir);
			Vector3 rotation = lookRotation.eulerAngles;
			//rotate the unit 2D to face the target using its up axis
			transform.rotation = Quaternion.Euler(0, rotation.y, 0);
			
			allowed = false;
        }

    }
	// Update is called once per frame
	void Update () {
	
		
		switch(route)
		{
			case(1):
			switch(step)
			{
				
			case(0):
			// MoveTowards lands exactly on the target once the remaining distance fits in one
			// frame's step, so the exact zero test below does fire.
			transform.position = Vector3.MoveTowards(transform.position, waypoint_21, Time.deltaTime*speed);
			float dist_to_waypoint_21;
			dist_to_waypoint_21 = Vector3.Distance(waypoint_21, transform.position);
			if(dist_to_waypoint_21 == 0)
			{
				step++;
			}
			break;
 
			// Same target as step 0, so a unit already at waypoint_21 moves on to step 2 on the
			// next frame.
			case(1):
			transform.position = Vector3.MoveTowards(transform.position, waypoint_21, Time.deltaTime*speed);
			float dist_to_waypoint_21b;
			dist_to_waypoint_21b = Vector3.Distance(waypoint_21, transform.position);
			if(dist_to_waypoint_21b == 0)
			{
				step++;
			}
			break;
 
			case(2):
			transform.position = Vector3.MoveTowards(transform.position, waypoint_22, Time.deltaTime*speed);
			float dist_to_waypoint_22;
			dist_to_waypoint_22 = Vector3.Distance(waypoint_22, transform.position);
			if(dist_to_waypoint_22 == 0)
			{
				step++;
			}
			break;
			
			case(3):
			transform.position = Vector3.MoveTowards(transform.position, waypoint_22, Time.deltaTime*speed);
			float dist_to_waypoint_22b;
			dist_to_waypoint_22b = Vector3.Distance(waypoint_22, transform.position);
			if(dist_to_waypoint_22b == 0)
			{
				step++;
			}
			break;
			}
	
		break;
		}
		
		//SHOOT LOGIC
		if(fireCountdown <= 0f && allowed == true)
        {
			
			animator.speed = 1f;
            Shoot();
			// Resetting to 100 sets the shot interval.
			fireCountdown = 100f;
        }

		// Runs every frame, even without a target, so the value goes negative and the next
		// engagement fires at once. Example: fireRate 2 and PercfireRate 50 subtract 3 per frame
		// at 60 fps, so 100 lasts 34 frames.
		fireCountdown -= fireRate*(1f+(PercfireRate/100f))*Time.deltaTime*60f;
		if(my_base == false)
		{
		// Non-base units remove themselves as soon as the controller reports that no round is
		// running.
		if(GameControllerScript.nowround == false)
		{
			Destroy(gameObject);
		}
		}
		
		

   }
	
	
	 void Shoot()
    {
		
        // The bullet spawns at firePoint with its rotation.
        GameObject bulletGO = Instantiate(bulletPreFab, firePoint.position, firePoint.rotation);
        Bullet_s bullet = bulletGO.GetComponent<Bullet_s>();

        if (bullet != null)
		{
		
            bullet.Seek(target);
			// Damage carries the class bonus: 10 with Percdamage 25 sends 12.5.
			bullet.Seek(damage*(1f+(Percdamage/100f)));
			bullet.Seek(Klasse);
			bullet.Seek(transform.forward);
		}
    }


	//ENEMY RECEIVE BULLET
	 public void TakeDamage(float amount, string shooter)
    {
        health -= amount;
        // The second condition holds only for the hit that takes health from above zero to zero or
        // below, so Die runs once even if more hits land first.
        if (health <= 0 && health + amount > 0)
        {
            Die();
        }
		
    }
	
	void Die ()
	{
		
		
		// The controller is looked up again because base units skip that lookup in Start.
		GC= GameObject.FindWithTag("GC");
		GameControllerScript = GC.GetComponent<scr_gameController>();
		GameControllerScript.enKills = GameControllerScript.enKills+1;
		Destroy(gameObject);
		
		
	}
	 void whatami()  
	{ 
		
		
		// Each block compares Klasse with one name, copies that class's lifetime kill count from
		// the controller and reads eight percentages under a class prefix. Keys missing from
		// PlayerPrefs read as 0, and an unmatched Klasse leaves every field at its inspector
		// value.
		if(Klasse == "Magnum")
		{
			totkills = GameControllerScript.magnumKill4Ever;
			PercfireRate = PlayerPrefs.GetInt("MagnumPercfireRate");
            Percspeed = PlayerPrefs.GetInt("MagnumPercspeed");
            Percrange = PlayerPrefs.GetInt("MagnumPercrange");
            Perchealth = PlayerPrefs.GetInt("MagnumPerchealth");
            Percarmor = PlayerPrefs.GetInt("MagnumPercarmor");
            Percacc = PlayerPrefs.GetInt("MagnumPercacc");
            Percdamage = PlayerPrefs.GetInt("MagnumPercdamage");
            Perccooldown = PlayerPrefs.GetInt("MagnumPerccooldown");
			
		}
		if(Klasse == "Ak47")
		{
			totkills = GameControllerScript.ak47Kill4Ever;
			PercfireRate = PlayerPrefs.GetInt("Ak47PercfireRate");
            Percspeed = PlayerPrefs.GetInt("Ak47Percspeed");
            Percrange = PlayerPrefs.GetInt("Ak47Percrange");
            Perchealth = PlayerPrefs.GetInt("Ak47Perchealth");
            Percarmor = PlayerPrefs.GetInt("Ak47Percarmor");
            Percacc = PlayerPrefs.GetInt("Ak47Percacc");
            Percdamage = PlayerPrefs.GetInt("Ak47Percdamage");
            Perccooldown = PlayerPrefs.GetInt("Ak47Perccooldown");
			
		}
		if(Klasse == "Ak74u")
		{
			totkills = GameControllerScript.ak74uKill4Ever;
			PercfireRate = PlayerPrefs.GetInt("Ak74uPercfireRate");
            Percspeed = PlayerPrefs.GetInt("Ak74uPercspeed");
            Percrange = PlayerPrefs.GetInt("Ak74uPercrange");
            Perchealth = PlayerPrefs.GetInt("Ak74uPerchealth");
            Percarmor = PlayerPrefs.GetInt("Ak74uPercarmor");
            Percacc = PlayerPrefs.GetInt("Ak74uPercacc");
            Percdamage = PlayerPrefs.GetInt("Ak74uPercdamage");
            Perccooldown = PlayerPrefs.GetInt("Ak74uPerccooldown");
			
		}
		if(Klasse == "An94")
		{
			totkills = GameControllerScript.an94Kill4Ever;
			PercfireRate = PlayerPrefs.GetInt("An94PercfireRate");
            Percspeed = PlayerPrefs.GetInt("An94Percspeed");
            Percrange = PlayerPrefs.GetInt("An94Percrange");
            Perchealth = PlayerPrefs.GetInt("An94Perchealth");
            Percarmor = PlayerPrefs.GetInt("An94Percarmor");
            Percacc = PlayerPrefs.GetInt("An94Percacc");
            Percdamage = PlayerPrefs.GetInt("An94Percdamage");
            Perccooldown = PlayerPrefs.GetInt("An94Perccooldown");
			
		}
		// The PlayerPrefs prefix here is Granat, not the Klasse text.
		if(Klasse == "Granadethrower")
		{
			totkills = GameControllerScript.granatwerferKill4Ever;
			PercfireRate = PlayerPrefs.GetInt("GranatPercfireRate");
            Percspeed = PlayerPrefs.GetInt("GranatPercspeed");
            Percrange = PlayerPrefs.GetInt("GranatPercrange");
            Perchealth = PlayerPrefs.GetInt("GranatPerchealth");
            Percarmor = PlayerPrefs.GetInt("GranatPercarmor");
            Percacc = PlayerPrefs.GetInt("GranatPercacc");
            Percdamage = PlayerPrefs.GetInt("GranatPercdamage");
            Perccooldown = PlayerPrefs.GetInt("GranatPerccooldown");
			
		}
		if(Klasse == "G3")
		{
			totkills = GameControllerScript.g3Kill4Ever;
			PercfireRate = PlayerPrefs.GetInt("G3PercfireRate");
            Percspeed = PlayerPrefs.GetInt("G3Percspeed");
            Percrange = PlayerPrefs.GetInt("G3Percrange");
            Perchealth = PlayerPrefs.GetInt("G3Perchealth");
            Percarmor = PlayerPrefs.GetInt("G3Percarmor");
            Percacc = PlayerPrefs.GetInt("G3Percacc");
            Percdamage = PlayerPrefs.GetInt("G3Percdamage");
            Perccooldown = PlayerPrefs.GetInt("G3Perccooldown");
			
			
		}
		if(Klasse == "Glock")
		{
			totkills = GameControllerScript.glockKill4Ever;
			PercfireRate = PlayerPrefs.GetInt("GlockPercfireRate");
            Percspeed = PlayerPrefs.GetInt("GlockPercspeed");
            Percrange = PlayerPrefs.GetInt("GlockPercrange");
            Perchealth = PlayerPrefs.GetInt("GlockPerchealth");
            Percarmor = PlayerPrefs.GetInt("GlockPercarmor");
            Percacc = PlayerPrefs.GetInt("GlockPercacc");
            Percdamage = PlayerPrefs.GetInt("GlockPercdamage");
            Perccooldown = PlayerPrefs.GetInt("GlockPerccooldown");
			
		}
		// The PlayerPrefs prefix here is RPG.
		if(Klasse == "Rpg")
		{
			totkills = GameControllerScript.rpgill4Ever;
			PercfireRate = PlayerPrefs.GetInt("RPGPercfireRate");
            Percspeed = PlayerPrefs.GetInt("RPGPercspeed");
            Percrange = PlayerPrefs.GetInt("RPGPercrange");
            Perchealth = PlayerPrefs.GetInt("RPGPerchealth");
            Percarmor = PlayerPrefs.GetInt("RPGPercarmor");
            Percacc = PlayerPrefs.GetInt("RPGPercacc");
            Percdamage = PlayerPrefs.GetInt("RPGPercdamage");
            Perccooldown = PlayerPrefs.GetInt("RPGPerccooldown");
			
		}
		if(Klasse == "Shotgun")
		{
			totkills = GameControllerScript.remingtonKill4Ever;
			PercfireRate = PlayerPrefs.GetInt("ShotgunPercfireRate");
            Percspeed = PlayerPrefs.GetInt("ShotgunPercspeed");
            Percrange = PlayerPrefs.GetInt("ShotgunPercrange");
            Perchealth = PlayerPrefs.GetInt("ShotgunPerchealth");
            Percarmor = PlayerPrefs.GetInt("ShotgunPercarmor");
            Percacc = PlayerPrefs.GetInt("ShotgunPercacc");
            Percdamage = PlayerPrefs.GetInt("ShotgunPercdamage");
            Perccooldown = PlayerPrefs.GetInt("ShotgunPerccooldown");
			
		}
		if(Klasse == "Sniper")
		{
			totkills = GameControllerScript.m98bKill4Ever;
			PercfireRate = PlayerPrefs.GetInt("SniperPercfireRate");
            Percspeed = PlayerPrefs.GetInt("SniperPercspeed");
            Percrange = PlayerPrefs.GetInt("SniperPercrange");
            Perchealth = PlayerPrefs.GetInt("SniperPerchealth");
            Percarmor = PlayerPrefs.GetInt("SniperPercarmor");
            Percacc = PlayerPrefs.GetInt("SniperPercacc");
            Percdamage = PlayerPrefs.GetInt("SniperPercdamage");
            Perccooldown = PlayerPrefs.GetInt("SniperPerccooldown");
			
		}
	}
	
}
