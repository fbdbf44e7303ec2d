/*
 * Drives one enemy soldier, or the enemy base when my_base is set. A soldier spawns at x -30 in a
 * random lane and pays its cost from the en_spawner points, or removes itself if it cannot. It
 * walks toward x 30 and every two seconds picks the nearest "my_soldier"; when that one is in
 * range it stops, aims and fires pooled Bullet_e objects. TakeDamage leads to Die, which credits
 * kills, money, spawner points and per-weapon counts.
 */
using System.Collections.Generic;
using UnityEngine;

public class scr_en_path : MonoBehaviour
{

    public int route;

    /// <summary>
    /// Start and end of the walk. Both share the random lane z, so the soldier marches straight
    /// along x.
    /// </summary>
    private Vector3 waypoint_21;
    private Vector3 waypoint_22;
    private int step;
    public Transform target;
    public string enemyTag = "my_soldier";
    public string Klasse;
    public GameObject bulletPreFab;
    public Transform firePoint;
    /// <summary>
    /// UpdateTarget sets this and Update reads it, so shooting happens only while a target was in
    /// range at the last check and still lives.
    /// </summary>
    private bool allowed;
    public bool my_base;

    /// <summary>
    /// Pool of 30 bullets created in Start and reused by Shoot; Die, the round end and a spawn the
    /// points cannot pay for destroy them all.
    /// </summary>
    List<GameObject> bulletList;
    GameObject GC;

    public float maxhealth;

    [Header("Attributes")]
    public float fireRate;
    public float speed;
    /// <summary>
    /// Starting at 0 lets the first shot go as soon as a target is in range.
    /// </summary>
    public float fireCountdown = 0f;
    public float range;
    /// <summary>
    /// Walking speed saved in Start, so speed can be restored after UpdateTarget sets it to 0 for
    /// shooting.
    /// </summary>
    float speed2;
    
    public float health;
    public float armor;
    public float acc;
    public float damage;
    public int cost;

    private scr_gameController GameControllerScript;
    /// <summary>
    /// Klasse of the last bullet that hit, which Die uses to pick the per-weapon counter.
    /// </summary>
    public string hitfrom;
    private Animator animator;

    // Start is called before the first frame update
    void Start() {
        // The base skips everything below, and its Update does nothing. It only gains 10 health
        // per round: round 3 and health 100 give 130.
        if(my_base){
            int round = PlayerPrefs.GetInt("round");
            waypoint_21 = new Vector3(-30f,0,0);
            health = round*10 + health;
        }

        if(!my_base){
        // Both arguments are ints, so the int overload runs and the lane is a whole number from
        // -10 to 9.
        float lane = Random.Range(-10,10);
        waypoint_21 = new Vector3(-30f,0,lane);
        waypoint_22 = new Vector3(30f,0,lane);
        transform.position = waypoint_21;
        route = 1;
        // Targeting runs now and then every 2 seconds, not every frame, so a soldier keeps its
        // last decision between checks.
        InvokeRepeating("UpdateTarget", 0f, 2f);
        animator = GetComponent<Animator>();
        range = range + Random.Range(0,5);
        speed2 = speed;
        health = health*1.5f;

        //object pooling
        bulletList = new List<GameObject>();
        for (int i=0; i<6*5;i++){
            GameObject bullet = Instantiate(bulletPreFab);
            bullet.SetActive(false);
            bulletList.Add(bullet);
        }


        GC = GameObject.Find("GameController");
        // The soldier stays only if the points strictly exceed its cost: with 20 points, a cost of
        // 20 removes it and nothing is paid.
        if(GameObject.Find("en_spawner").GetComponent<scr_en_spawner>().SoldierPoints > cost ){
          GameObject.Find("en_spawner").GetComponent<scr_en_spawner>().SoldierPoints = GameObject.Find("en_spawner").GetComponent<scr_en_spawner>().SoldierPoints - cost ;
        }

        else {
            for (int i=0; i<bulletList.Count;i++){
                Destroy(bulletList[i].gameObject);
            }
            Destroy(gameObject);}
        }
    }

    /// <summary>
    /// Scans every object tagged enemyTag for the nearest one. It locks on when that one lies
    /// within range, and otherwise resumes walking toward waypoint_22.
    /// </summary>
    void UpdateTarget() {
        GameObject[] enemies = GameObject.FindGameObjectsWithTag(enemyTag);

        float shortestDistance = Mathf.Infinity;
        GameObject nearestEnemy = null;

        foreach (GameObject enemy in enemies) {
            float distanceToEnemy = Vector3.Distance(transform.position, enemy.transform.position);

            if(distanceToEnemy < shortestDistance) {
                shortestDistance = distanceToEnemy;
                nearestEnemy = enemy;
            }
        }

        if (nearestEnemy != null && shortestDistance <= range) {
            target = nearestEnemy.transform;
            // With speed at 0, MoveTowards in Update holds the soldier in place.
            speed = 0;
            animator.SetFloat("SpeedPerc", 0f);
            animator.speed = 0f;


            Vector3 dir = target.position - transform.position;
            Quaternion lookRotation = Quaternion.LookRotation(dir);
            Vector3 rotation = lookRotation.eulerAngles;
            // The yaw gets a random offset between -acc and acc degrees; with acc 5 it turns up to
            // 5 degrees off target. Bullets fly along transform.forward, so this offset is the
            // shot spread.
            transform.rotation = Quaternion.Euler(0f, rotation.y + Random.Range(acc,-acc), 0f);

            allowed = true;
        }

        else {
            target = null;
            speed = speed2;
            animator.speed = 1f;
            animator.SetFloat("SpeedPerc", 1f);

            Vector3 dir = waypoint_22 - transform.position;
            Quaternion lookRotation = Quaternion.LookRotation(dir);
            Vector3 rotation = lookRotation.eulerAngles;
            transform.rotation = Quaternion.Euler(0f, rotation.y, 0f);
            allowed = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(!my_base){

        // Runs every frame, also while shooting, but nothing moves while speed is 0.
        transform.position = Vector3.MoveTowards(transform.position, waypoint_22, Time.deltaTime*speed);
        // fireRate is subtracted per 1/60 s of game time: with fireRate 2 the countdown falls
        // from 100 to 0 in 50/60 s, one shot every 50 frames at 60 fps, and holds while paused.
        if (fireCountdown <= 0f && allowed && target != null) {
            animator.speed = 1f;
            Shoot();

            fireCountdown = 100f;
        }

        // The countdown keeps falling while no target is in range, so the first shot after locking
        // on can come at once.
        fireCountdown -= fireRate*Time.deltaTime*60f;

        // At round end the pool and the soldier are destroyed without Die, so no kill or money is
        // counted.
        if(!GC.GetComponent<scr_gameController>().nowround){
            for (int i=0; i<bulletList.Count;i++){
                Destroy(bulletList[i].gameObject);
            }
            Destroy(gameObject);
        }

        }
    }

    /// <summary>
    /// Plays "Shot", then fires the first inactive pooled bullet from firePoint. If every bullet is
    /// active, the sound still plays but no bullet goes out.
    /// </summary>
    void Shoot() {
        FindObjectOfType<AudioManager>().Play("Shot");


        for (int i=0; i<bulletList.Count;i++){
            if (!bulletList[i].activeInHierarchy){
                bulletList[i].transform.position = firePoint.position;
                bulletList[i].transform.rotation = firePoint.rotation;
                bulletList[i].SetActive(true);
                bulletList[i].GetComponent<Bullet_e>().Seek(target);
                bulletList[i].GetComponent<Bullet_e>().Seek(damage);
                bulletList[i].GetComponent<Bullet_e>().Seek(Klasse);
                bulletList[i].GetComponent<Bullet_e>().Seek(transform.forward);

                // For an object named enShotgun, the bullets at i+1, i+2, i+4 and i+5 are fired as
                // well. The soldier is re-aimed with a fresh random yaw before each one, so the
                // pellets spread. They are taken by their offset from i, going on from the start of
                // the pool past its end, whatever their active state.
                if(gameObject.name == "enShotgun"){
                            Vector3 dir = target.position - transform.position;
                            Quaternion lookRotation = Quaternion.LookRotation(dir);
                            Vector3 rotation = lookRotation.eulerAngles;
                            transform.rotation = Quaternion.Euler(0f, rotation.y + Random.Range(acc,-acc), 0f);

                bulletList[(i+1) % bulletList.Count].transform.position = firePoint.position;
                bulletList[(i+1) % bulletList.Count].transform.rotation = firePoint.rotation;
                bulletList[(i+1) % bulletList.Count].SetActive(true);
                bulletList[(i+1) % bulletList.Count].GetComponent<Bullet_e>().Seek(target);
                bulletList[(i+1) % bulletList.Count].GetComponent<Bullet_e>().Seek(damage);
                bulletList[(i+1) % bulletList.Count].GetComponent<Bullet_e>().Seek(Klasse);
                bulletList[(i+1) % bulletList.Count].GetComponent<Bullet_e>().Seek(transform.forward);

                    dir = target.position - transform.position;
                     lookRotation = Quaternion.LookRotation(dir);
                     rotation = lookRotation.eulerAngles;
                    transform.rotation = Quaternion.Euler(0f, rotation.y + Random.Range(acc,-acc), 0f);

                bulletList[(i+2) % bulletList.Count].transform.position = firePoint.position;
                bulletList[(i+2) % bulletList.Count].transform.rotation = firePoint.rotation;
                bulletList[(i+2) % bulletList.Count].SetActive(true);
                bulletList[(i+2) % bulletList.Count].GetComponent<Bullet_e>().Seek(target);
                bulletList[(i+2) % bulletList.Count].GetComponent<Bullet_e>().Seek(damage);
                bulletList[(i+2) % bulletList.Count].GetComponent<Bullet_e>().Seek(Klasse);
                bulletList[(i+2) % bulletList.Count].GetComponent<Bullet_e>().Seek(transform.forward);

                     dir = target.position - transform.position;
                     lookRotation = Quaternion.LookRotation(dir);
                     rotation = lookRotation.eulerAngles;
                    transform.rotation = Quaternion.Euler(0f, rotation.y + Random.Range(acc,-acc), 0f);

                bulletList[(i+4) % bulletList.Count].transform.position = firePoint.position;
                bulletList[(i+4) % bulletList.Count].transform.rotation = firePoint.rotation;
                bulletList[(i+4) % bulletList.Count].SetActive(true);
                bulletList[(i+4) % bulletList.Count].GetComponent<Bullet_e>().Seek(target);
                bulletList[(i+4) % bulletList.Count].GetComponent<Bullet_e>().Seek(damage);
                bulletList[(i+4) % bulletList.Count].GetComponent<Bullet_e>().Seek(Klasse);
                bulletList[(i+4) % bulletList.Count].GetComponent<Bullet_e>().Seek(transform.forward);

                     dir = target.position - transform.position;
                     lookRotation = Quaternion.LookRotation(dir);
                     rotation = lookRotation.eulerAngles;
                    transform.rotation = Quaternion.Euler(0f, rotation.y + Random.Range(acc,-acc), 0f);

                bulletList[(i+5) % bulletList.Count].transform.position = firePoint.position;
                bulletList[(i+5) % bulletList.Count].transform.rotation = firePoint.rotation;
                bulletList[(i+5) % bulletList.Count].SetActive(true);
                bulletList[(i+5) % bulletList.Count].GetComponent<Bullet_e>().Seek(target);
                bulletList[(i+5) % bulletList.Count].GetComponent<Bullet_e>().Seek(damage);
                bulletList[(i+5) % bulletList.Count].GetComponent<Bullet_e>().Seek(Klasse);
                bulletList[(i+5) % bulletList.Count].GetComponent<Bullet_e>().Seek(transform.forward);
                }

                // Stopping at the first free bullet keeps each call to one shot, or one shotgun
                // volley.
                break;
            }
        }
    }

    public void TakeDamage (float amount, string shooter) {
        health -= amount;
        hitfrom = shooter;

        if (health <= 0 && health + amount > 0) {
            Die();
        }
    }

    void Die() 
    {
        // The controller is found here by the tag "GC". The base also dies through this path, so
        // destroying it counts as a kill.
        GC = GameObject.FindWithTag("GC");
        GameControllerScript = GC.GetComponent<scr_gameController>();
        GameControllerScript.myKills = GameControllerScript.myKills + 1;
        // cost/2 is integer division: a cost of 15 gives 7 money here and 7 points to my_spawner
        // below.
        GameControllerScript.Money = GameControllerScript.Money + cost/2;

        if(!my_base){
        // Bullets still in flight belong to the pool, so they vanish together with the soldier.
        for (int i=0; i<bulletList.Count;i++){
            Destroy(bulletList[i].gameObject);
            }
        }

        GameObject sp = GameObject.Find("my_spawner");
        sp.GetComponent<scr_my_spawner>().SoldierPoints = sp.GetComponent<scr_my_spawner>().SoldierPoints + cost/2;

        // The shooter's Klasse picks one weapon counter. Some names differ from their counter, for
        // example "Shotgun" counts toward remington and "Sniper" toward m98b. An unmatched name
        // adds only to myKills.
        if(hitfrom == "Magnum") {
            GC.GetComponent<scr_gameController>().magnumKillRound = GC.GetComponent<scr_gameController>().magnumKillRound+1;
        }

        if(hitfrom == "Ak47") {
            GC.GetComponent<scr_gameController>().ak47KillRound = GC.GetComponent<scr_gameController>().ak47KillRound+1;
        }

        if(hitfrom == "Ak74u") {
            GC.GetComponent<scr_gameController>().ak74uKillRound = GC.GetComponent<scr_gameController>().ak74uKillRound+1;
        }

        if(hitfrom == "An94") {
            GC.GetComponent<scr_gameController>().an94KillRound = GC.GetComponent<scr_gameController>().an94KillRound+1;
        }

        if(hitfrom == "Granadethrower") {
            GC.GetComponent<scr_gameController>().granatwerferKillRound = GC.GetComponent<scr_gameController>().granatwerferKillRound+1;
        }

        if(hitfrom == "G3") {
            GC.GetComponent<scr_gameController>().g3KillRound = GC.GetComponent<scr_gameController>().g3KillRound+1;
        }

        if(hitfrom == "Glock") {
            GC.GetComponent<scr_gameController>().glockKillRound = GC.GetComponent<scr_gameController>().glockKillRound+1;
        }

        if(hitfrom == "Rpg") {
            GC.GetComponent<scr_gameController>().rpgKillRound = GC.GetComponent<scr_gameController>().rpgKillRound+1;
        }

        if(hitfrom == "Shotgun") {
            GC.GetComponent<scr_gameController>().remingtonKillRound = GC.GetComponent<scr_gameController>().remingtonKillRound+1;
        }

        if(hitfrom == "Sniper") {
            GC.GetComponent<scr_gameController>().m98bKillRound = GC.GetComponent<scr_gameController>().m98bKillRound+1;
        }

        Destroy(gameObject);
    }
}
