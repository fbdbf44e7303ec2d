/*
 * Drives one soldier. It walks on a random lane from waypoint_21 toward waypoint_22. When the
 * nearest object tagged enemyTag is within range, it stops, turns to face it and fires.
 * UpdateTarget runs once a second and sets speed, facing and the allowed flag, which Update reads
 * each frame to move along the steps and to gate shooting. TakeDamage calls Die, which credits the
 * kill on the shared scr_gameController and destroys the unit.
 */
using UnityEngine;
using UnityEngine.UI;

public class scr_en_pathBACKUP : MonoBehaviour {
  public int route; //incase script dosent work fix it to 1
  private int step = 0;
  private float trans;
 
  public Transform target;
  public string enemyTag = "my_soldier";

  public string Klasse;
  public GameObject bulletPreFab;
  public Transform firePoint;
  
  private bool allowed;

    public bool my_base;
	public float maxhealth;

	[Header("Attributes")]
	public float fireRate;
	public float speed = 0;
	public float fireCountdown = 0;
	public float range;
	private float speed2;





	public float health;
	public float armor;
	public float acc;
	public float damage;
	public string hitfrom;

    private GameObject GC;
    private scr_gameController GameControllerScript;
	private Animator animator;



	Vector3 waypoint_21;
	Vector3 waypoint_22;
  
	void Start () {
	    if(my_base){
	        waypoint_21 = new Vector3(-30.0f, 0.0f, 0); //my
	    }
	    if(!my_base){
        	// Random.Range with ints never returns its upper bound, so lane is a whole number from
        	// -10 to 9. For example, 4 puts both waypoints at z = 4, so the unit crosses on a
        	// straight lane.
        	float lane = Random.Range(-10,10);
            waypoint_21 = new Vector3(-30.0f, 0.0f,lane); //my
            waypoint_22 = new Vector3(30.0f,0.0f,lane);
			transform.position = waypoint_21;
			route = 1;
			// Targets are polled at once and then every second, not every frame, so reactions to
			// enemies lag by up to a second.
			InvokeRepeating("UpdateTarget", 0f, 1f);
			animator = GetComponent<Animator>();
			// Each unit gets its own range, up to 30 beyond the inspector value.
			range = range + Random.Range(0f,30f);
			// speed2 keeps the walking speed so the else branch of UpdateTarget can restore it
			// after engaging set speed to 0.
			speed2 = speed;
            GC = GameObject.FindWithTag("GC");
            GameControllerScript = GC.GetComponent<scr_gameController>();
			health = health * 1.5f;

        }	    
	}

		void UpdateTarget (){
			GameObject[] enemies = GameObject.FindGameObjectsWithTag(enemyTag);
			float shortestDistance = Mathf.Infinity;
			GameObject nearestEnemy = null;
			foreach (GameObject enemy in enemies){
				float distanceToEnemy = Vector3.Distance(transform.position, enemy.transform.position);
				if (distanceToEnemy < shortestDistance){
					shortestDistance = distanceToEnemy;
					nearestEnemy = enemy;
				}
			}

			if(nearestEnemy != null && shortestDistance <= range){
				target = nearestEnemy.transform;
			   speed = 0;
			   // trans is sent before it changes, then eases toward 0 by 0.01 per call. At one
			   // call per second, blending fully from 1 to 0 takes about 100 seconds of
			   // engagement.
			   animator.SetFloat("SpeedPerc",trans);
			   animator.speed = 0;
			    var vectorToTarget = target.position - transform.position;
				var q = Quaternion.LookRotation(vectorToTarget);                
				Vector3 rot = q.eulerAngles;
				// Only the yaw is kept, so the unit turns toward the target without tilting.
				transform.rotation = Quaternion.Euler(0f, rot.y, 0f);
			   allowed = true;
			   if(trans>0){
			   		trans = trans - 0.01f;
			   }
			} else {
			   target = null;
			   speed = speed2;
			   animator.speed = 1;
			   animator.SetFloat("SpeedPerc",trans);
			    var vectorToTarget = waypoint_22 - transform.position;
				var q = Quaternion.LookRotation(vectorToTarget);                
				Vector3 rot = q.eulerAngles;
				transform.rotation = Quaternion.Euler(0f, rot.y, 0f);
			   allowed = false;
			    if(trans<1){
			   	trans = trans + 0.01f;
			   }
			}
		
		}

	void Update () {

	//dew path

	switch(route){
	 case 1:


	// Steps 0 and 1 both head for waypoint_21, and steps 2 and 3 head for waypoint_22. Start
	// placed the unit on waypoint_21, so the first two steps pass at once. Past step 3 no case
	// matches and the unit stays put.
	switch(step){
	 case 0:
	 transform.position = Vector3.MoveTowards(transform.position, waypoint_21, (Time.deltaTime * speed));
	 float distanceToPoint_21 = Vector3.Distance(waypoint_21, transform.position);
		 // MoveTowards returns the target exactly once it is within one step's reach, so this
		 // exact comparison with 0 does fire on arrival.
		 if (distanceToPoint_21 == 0) {
         step++;
		}
		break;

		 case 1:
	 transform.position = Vector3.MoveTowards(transform.position, waypoint_21, (Time.deltaTime * speed));
	 float distanceToPoint_21b = Vector3.Distance(waypoint_21, transform.position);
		 if (distanceToPoint_21b == 0) {
         step++;
		}
		break;

	 case 2:
	 transform.position = Vector3.MoveTowards(transform.position, waypoint_22, (Time.deltaTime * speed));
	 float distanceToPoint_22 = Vector3.Distance(waypoint_22, transform.position);
		 if (distanceToPoint_22 == 0) {
         step++;
		}
		break;

	 case 3:
	 transform.position = Vector3.MoveTowards(transform.position, waypoint_22, (Time.deltaTime * speed));
	 float distanceToPoint_22b = Vector3.Distance(waypoint_22, transform.position);
		 if (distanceToPoint_22b == 0) {
         step++;
		}
		break;

		

	
	}





	break;

	}

	if(fireCountdown <= 0f && allowed){
	animator.speed = 1;
	Shoot();
	// fireCountdown drops by fireRate * 60 per second. With fireRate 1, shots come every 100 / 60
	// seconds, about 1.7.
	fireCountdown = 100f;	
	}

	
	  fireCountdown -= fireRate*Time.deltaTime*60f;

		// Units not flagged my_base are removed as soon as the controller ends the round.
		if(!my_base && !GameControllerScript.nowround){
            Destroy(gameObject);
        }
	}

	

	void Shoot(){
	GameObject bulletGO = Instantiate(bulletPreFab, firePoint.position, firePoint.rotation);
	Bullet_e bullet = bulletGO.GetComponent<Bullet_e>();
	if(bullet != null){
	bullet.Seek (target);
	bullet.Seek (damage);
	bullet.Seek (Klasse);
	bullet.Seek (transform.forward);
	}
	
	}
	
	public void TakeDamage (float amount, string shooter)
 	{
		health -= amount;
		hitfrom = shooter;
		// The second test holds only on the hit that takes health from above zero to zero or
		// below, so later hits on a dying unit do not call Die again.
		if (health <= 0f && health + amount > 0f){
            Die();
        }
                 
 	}

 	void Die(){
    // The controller is looked up again here because Start caches it only in its !my_base branch.
    GC = GameObject.FindWithTag("GC");
    GameControllerScript = GC.GetComponent<scr_gameController>();
	GameControllerScript.myKills = GameControllerScript.myKills + 1;
	// hitfrom picks a weapon counter by exact string. Shotgun, Sniper and Granadethrower map to
	// the remington, m98b and granatwerfer counters, and any other shooter only raises myKills.
	if(hitfrom == "Magnum"){
	    GameControllerScript.magnumKillRound = GameControllerScript.magnumKillRound + 1;
	}
	if(hitfrom == "Ak47"){
	    GameControllerScript.ak47KillRound = GameControllerScript.ak47KillRound + 1;
	}
	if(hitfrom == "Ak74u"){
	    GameControllerScript.ak74uKillRound = GameControllerScript.ak74uKillRound + 1;
	}
	if(hitfrom == "An94"){
	    GameControllerScript.an94KillRound = GameControllerScript.an94KillRound + 1;
	}
	if(hitfrom == "Granadethrower"){
	    GameControllerScript.granatwerferKillRound = GameControllerScript.granatwerferKillRound + 1;
	}
	if(hitfrom == "G3"){
	    GameControllerScript.g3KillRound = GameControllerScript.g3KillRound + 1;
	}
	if(hitfrom == "Glock"){
	    GameControllerScript.glockKillRound = GameControllerScript.glockKillRound + 1;
	}
	if(hitfrom == "Rpg"){
	    GameControllerScript.rpgKillRound = GameControllerScript.rpgKillRound + 1;
	}
	if(hitfrom == "Shotgun"){
	    GameControllerScript.remingtonKillRound = GameControllerScript.remingtonKillRound + 1;
	}
	if(hitfrom == "Sniper"){
	    GameControllerScript.m98bKillRound = GameControllerScript.m98bKillRound + 1;
	}
    Destroy(gameObject);
 	}



}
