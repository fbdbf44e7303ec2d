/*
 * Drives one soldier unit in a lane battle. Non-base units spawn at a random lane on x = 30, walk
 * toward x = -30, and every two seconds look for the nearest object tagged enemyTag. When one is
 * within range, they stop, turn to face it with a random aim error, and fire from a pool of 30
 * bullets at a pace set by fireCountdown. Their stats are scaled in Start by per-weapon percentage
 * upgrades that whatami reads from PlayerPrefs, so whatami must run before that scaling. Other
 * scripts lower health through TakeDamage; the fatal hit runs Die, which credits the game
 * controller and the enemy spawner. When the controller's nowround turns false, each non-base unit
 * destroys its bullets and itself, while base units only get a round-based health bonus at start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
public class scr_my_path : MonoBehaviour
{
    public int route;
    int step;
    public Transform target;
    public int totkills;
    public string enemyTag = "enemy";
    public string Klasse;
    public GameObject bulletPreFab;
    public Transform firePoint;
    /// <summary>
    /// Set only in UpdateTarget: true while a target is in range, and Update requires it before
    /// firing.
    /// </summary>
    bool allowed;
    public bool my_base;
    /// <summary>
    /// Reset to 100 after each shot and lowered every frame in Update; a shot is possible once it
    /// is at or below zero.
    /// </summary>
    public float fireCountdown;
    public float maxhealth;

    [Header("Attributes")]
    public float fireRate;
    public float speed;
    public float range;
    /// <summary>
    /// Walking speed with the Percspeed bonus applied. It is kept apart because UpdateTarget sets
    /// speed to 0 while engaging and restores it from this value.
    /// </summary>
    float speed2;
    public float health;
    public float armor;
    public float acc;
    public float damage;
    public float cooldown;

    /// <summary>
    /// Filled by whatami from PlayerPrefs. Where used, each one is applied as value * (1 + Perc /
    /// 100), so 25 means 25% more and 0 leaves the base value.
    /// </summary>
    public float PercfireRate;
    public float Percspeed;
    public float Percrange;
    public float Perchealth;
    public float Percarmor;
    public float Percacc;
    public float Percdamage;
    public float Perccooldown;

    /// <summary>
    /// Half of this, by integer division, goes to the spawner's SoldierPoints when the unit dies,
    /// so a cost of 15 yields 7.
    /// </summary>
    public int cost;
    GameObject GC;
    scr_gameController GameControllerScript;
    Animator animator;
    /// <summary>
    /// Lane end points: non-base units are placed at waypoint_21 and Update moves them toward
    /// waypoint_22.
    /// </summary>
    Vector3 waypoint_21;
    Vector3 waypoint_22;
    /// <summary>
    /// Bullets are created with Instantiate and no parent, so they are not children of this unit;
    /// both the round-end check in Update and Die destroy them explicitly.
    /// </summary>
    List<GameObject> bulletList;

    // Start is called before the first frame update
    void Start()
    {
        // Base units only get extra health, 10 per round stored in PlayerPrefs; for example, round
        // 3 turns 50 health into 80.
        if (my_base)
        {
            waypoint_21 = new Vector3(30, 0, 0);
            int round = PlayerPrefs.GetInt("round");
            health = (round * 10) + health;
        }

        if (!my_base)
        {
            // The integer overload of Random.Range excludes the upper bound, so the lane is a
            // whole number from -10 to 9. Both waypoints share it, so the unit walks straight
            // along x.
            float lane = Random.Range(-10, 10);
            waypoint_21 = new Vector3(30, 0, lane);
            waypoint_22 = new Vector3(-30, 0, lane);
            transform.position = waypoint_21;
            route = 1;
            // Targeting runs at once and then every 2 seconds rather than every frame, so a unit
            // can take up to 2 seconds to notice an enemy or to start walking again.
            InvokeRepeating("UpdateTarget", 0f, 2f);
            animator = GetComponent<Animator>();
            // The random extra is added before the Percrange scaling below, so it is scaled too:
            // range 20, extra 3 and Percrange 10 give 25.3.
            range = range + Random.Range(0f, 5f);

            GC = GameObject.FindWithTag("GC");
            GameControllerScript = GC.GetComponent<scr_gameController>();
            // This must run after GameControllerScript is set, since it reads kill counts from it,
            // and before the lines below, which use the Perc values it loads.
            whatami();
            speed2 = speed * (1 + (Percspeed / 100));
            cooldown = cooldown * (1 + (Perccooldown / 100));
            range = range * (1 + (Percrange / 100));
            // Armor is added flat after the percentage: health 100, Perchealth 20 and armor 5 give
            // 125.
            health = (health * (1 + (Perchealth / 100))) + armor;

            bulletList = new List<GameObject>();

            // The pool is filled inactive; Shoot activates a free bullet instead of creating a new
            // one.
            for (int i = 0; i < 30; i++)
            {
                GameObject obj = Instantiate(bulletPreFab);
                obj.SetActive(false);
                bulletList.Add(obj);
            }
        }
    }

    void UpdateTarget()
    {

        // With no tagged objects, nearestEnemy stays null and the unit takes the walking branch
        // below.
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

        // The range check is inclusive and uses full 3D distance to the nearest enemy only.
        if (nearestEnemy != null && shortestDistance <= range)
        {
            target = nearestEnemy.transform;
            // Stops movement and freezes the animation; Update sets animator.speed back to 1 when
            // it fires.
            speed = 0;
            animator.SetFloat("SpeedPerc", 0f);
            animator.speed = 0;

            Vector3 dir = target.position - transform.position;
            Quaternion lookRotation = Quaternion.LookRotation(dir);
            Vector3 rotation = lookRotation.eulerAngles;
            // Only the yaw is kept, offset by a random error between -acc and acc degrees. Bullets
            // receive transform.forward, so the error carries into their direction.
            transform.rotation = Quaternion.Euler(0f, rotation.y + Random.Range(-acc, acc), 0f);
            allowed = true;
        }
        else
        {
            target = null;
            // Restores the scaled walking speed from speed2 and faces the lane end, so a unit
            // whose target died or left range walks on.
            speed = speed2;
            animator.speed = 1;
            animator.SetFloat("SpeedPerc", 1.0f);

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
        // Moves at speed units per second, so with speed 0 the unit holds position; MoveTowards
        // stops exactly at waypoint_22 without overshooting.
        transform.position = Vector3.MoveTowards(transform.position, waypoint_22, Time.deltaTime * speed);

        // target is checked again because the enemy may have been destroyed since the last
        // UpdateTarget, and a destroyed Unity object compares equal to null.
        if (fireCountdown <= 0 && allowed && target != null)
        {
            animator.speed = 1;
            Shoot();
            fireCountdown = 100f;
        }
        // The countdown drops by fireRate * (1 + PercfireRate / 100) * 60 per second. For example,
        // fireRate 2 and PercfireRate 50 give 180 per second, about 0.56 s between shots. The
        // countdown also keeps falling while no target is in range, so the first shot after
        // reaching range comes at once.
        fireCountdown -= fireRate * (1 + (PercfireRate / 100)) * Time.deltaTime * 60;

        // At round end, non-base units remove their unparented bullets first and then themselves.
        if (!my_base && !GameControllerScript.nowround)
        {
            for (int i = 0; i < bulletList.Count; i++)
            {
                Destroy(bulletList[i].gameObject);
            }
            Destroy(this.gameObject);
        }


    }

    void Shoot()
    {
        // The sound plays even when no pooled bullet is free.
        FindObjectOfType<AudioManager>().Play("Shot");
        // Takes the first inactive bullet; if all 30 are active, no bullet is fired this time.
        for (int i = 0; i < bulletList.Count; i++)
        {
            if (!bulletList[i].activeInHierarchy)
            {

                bulletList[i].transform.position = firePoint.position;
                bulletList[i].transform.rotation = firePoint.rotation;
                bulletList[i].SetActive(true);
                // Passes the bullet its target, the bonus-scaled damage, the shooter's Klasse and
                // the current facing through Seek overloads; damage 10 with Percdamage 20 gives
                // 12.
                bulletList[i].GetComponent<Bullet_s>().Seek(target);
                bulletList[i].GetComponent<Bullet_s>().Seek(damage * (1 + (Percdamage / 100)));
                bulletList[i].GetComponent<Bullet_s>().Seek(Klasse);
                bulletList[i].GetComponent<Bullet_s>().Seek(transform.forward);

                // Units named myShotgun also fire four extra pellets from slots i+1, i+2, i+4 and
                // i+5. The modulo wraps them around the 30-slot pool, and they are reused whether
                // or not they are already active.
                if (gameObject.name == "myShotgun")
                {
                    // Before each pellet, the unit turns toward the target again with a fresh
                    // random yaw error, so each pellet gets its own transform.forward.
                    Vector3 dir = target.position - transform.position;
                    Quaternion lookRotation = Quaternion.LookRotation(dir);
                    Vector3 rotation = lookRotation.eulerAngles;

                    transform.rotation = Quaternion.Euler(0f, rotation.y + Random.Range(acc, -acc), 0f);
                    bulletList[(i + 1) % bulletList.Count].transform.position = firePoint.position;
                    bulletList[(i + 1) % bulletList.Count].transform.rotation = firePoint.rotation;
                    bulletList[(i + 1) % bulletList.Count].SetActive(true);
                    bulletList[(i + 1) % bulletList.Count].GetComponent<Bullet_s>().Seek(target);
                    bulletList[(i + 1) % bulletList.Count].GetComponent<Bullet_s>().Seek(damage * (1 + (Percdamage / 100)));
                    bulletList[(i + 1) % bulletList.Count].GetComponent<Bullet_s>().Seek(Klasse);
                    bulletList[(i + 1) % bulletList.Count].GetComponent<Bullet_s>().Seek(transform.forward);

                    dir = target.position - transform.position;
                    lookRotation = Quaternion.LookRotation(dir);
                    rotation = lookRotation.eulerAngles;
                    transform.rotation = Quaternion.Euler(0f, rotation.y + Random.Range(acc, -acc), 0f);
                    bulletList[(i + 2) % bulletList.Count].transform.position = firePoint.position;
                    bulletList[(i + 2) % bulletList.Count].transform.rotation = firePoint.rotation;
                    bulletList[(i + 2) % bulletList.Count].SetActive(true);
                    bulletList[(i + 2) % bulletList.Count].GetComponent<Bullet_s>().Seek(target);
                    bulletList[(i + 2) % bulletList.Count].GetComponent<Bullet_s>().Seek(damage * (1 + (Percdamage / 100)));
                    bulletList[(i + 2) % bulletList.Count].GetComponent<Bullet_s>().Seek(Klasse);
                    bulletList[(i + 2) % bulletList.Count].GetComponent<Bullet_s>().Seek(transform.forward);

                    dir = target.position - transform.position;
                    lookRotation = Quaternion.LookRotation(dir);
                    rotation = lookRotation.eulerAngles;
                    transform.rotation = Quaternion.Euler(0f, rotation.y + Random.Range(acc, -acc), 0f);
                    bulletList[(i + 4) % bulletList.Count].transform.position = firePoint.position;
                    bulletList[(i + 4) % bulletList.Count].transform.rotation = firePoint.rotation;
                    bulletList[(i + 4) % bulletList.Count].SetActive(true);
                    bulletList[(i + 4) % bulletList.Count].GetComponent<Bullet_s>().Seek(target);
                    bulletList[(i + 4) % bulletList.Count].GetComponent<Bullet_s>().Seek(damage * (1 + (Percdamage / 100)));
                    bulletList[(i + 4) % bulletList.Count].GetComponent<Bullet_s>().Seek(Klasse);
                    bulletList[(i + 4) % bulletList.Count].GetComponent<Bullet_s>().Seek(transform.forward);

                    dir = target.position - transform.position;
                    lookRotation = Quaternion.LookRotation(dir);
                    rotation = lookRotation.eulerAngles;
                    transform.rotation = Quaternion.Euler(0f, rotation.y + Random.Range(acc, -acc), 0f);
                    bulletList[(i + 5) % bulletList.Count].transform.position = firePoint.position;
                    bulletList[(i + 5) % bulletList.Count].transform.rotation = firePoint.rotation;
                    bulletList[(i + 5) % bulletList.Count].SetActive(true);
                    bulletList[(i + 5) % bulletList.Count].GetComponent<Bullet_s>().Seek(target);
                    bulletList[(i + 5) % bulletList.Count].GetComponent<Bullet_s>().Seek(damage * (1 + (Percdamage / 100)));
                    bulletList[(i + 5) % bulletList.Count].GetComponent<Bullet_s>().Seek(Klasse);
                    bulletList[(i + 5) % bulletList.Count].GetComponent<Bullet_s>().Seek(transform.forward);
                }




                // Only one free slot is used per call; the shotgun pellets reuse slots counted
                // from it.
                break;
            }
        }
    }

    public void TakeDamage(float amount, string shooter)
    {

        // Die runs only on the hit that takes health from above zero to zero or below. For
        // example, health 5 hit for 8 becomes -3 and dies; a later hit for 2 gives -5, and since
        // -3 is not above zero, Die is not called again.
        health -= amount;
        if (health <= 0 && health + amount > 0)
        {
            Die();
        }
    }

    void Die()
    {
        // Looked up again here because base units skip this lookup in Start.
        GC = GameObject.FindWithTag("GC");
        GameControllerScript = GC.GetComponent<scr_gameController>();
        GameControllerScript.enKills = GameControllerScript.enKills + 1;

        GameObject.Find("en_spawner").GetComponent<scr_en_spawner>().SoldierPoints += cost / 2;
        // Base units never create a bullet pool, so only other units clean one up.
        if (!my_base)
        {
            for (int i = 0; i < bulletList.Count; i++)
            {
                Destroy(bulletList[i].gameObject);
            }
        }
        Destroy(this.gameObject);

    }

    void whatami()
    {
        // For each class, copies the lifetime kill count from the controller and loads its saved
        // percentage upgrades. PlayerPrefs.GetInt returns 0 for a missing key, which means no
        // bonus. A Klasse that matches none of these names leaves the inspector values unchanged.
        if (Klasse == "Magnum")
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

        if (Klasse == "Ak47")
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

        if (Klasse == "Ak74u")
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

        if (Klasse == "An94")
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

        // The PlayerPrefs keys here use the prefix Granat rather than the Klasse value, and the
        // kill count comes from granatwerferKill4Ever.
        if (Klasse == "Granadethrower")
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

        if (Klasse == "G3")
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

        if (Klasse == "Glock")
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

        // These keys use the capitalised prefix RPG, which differs from the Klasse value Rpg.
        if (Klasse == "Rpg")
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

        // Here the shotgun is matched by Klasse, while the extra pellets in Shoot depend on the
        // GameObject name instead.
        if (Klasse == "Shotgun")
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

        if (Klasse == "Sniper")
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
