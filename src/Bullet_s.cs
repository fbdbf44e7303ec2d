/*
 * Moves a pooled soldier projectile along a fixed direction and damages objects tagged enemy
 * through their scr_en_path component. Seek overloads set target, damage, class label and
 * direction before activation, and OnEnable resets the frame counter and schedules hiding after
 * six seconds. Contact, or the 30th frame for explosive rounds, leads to HitTarget, which plays
 * effects, deals single or area damage and deactivates the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bullet_s : MonoBehaviour
{
    private Transform target;
    private float damage;
    public string Klasse;

    public Vector3 myParent;

    public float speed = 70f;
    public Vector3 dir;
    public int timer;
    public float explosionradius;

    public GameObject ImpactEffekt;


    public void Seek(Transform _target)
    {
        target = _target;
    }

    public void Seek(float _damage)
    {
        damage = _damage;
    }


    public void Seek(string _Klasse)
    {
        Klasse = _Klasse;
    }


    public void Seek(Vector3 _myParent)
    {
        myParent = _myParent;
    }



    void Update()
    {
        timer = timer + 1;
        if (timer > 30 && explosionradius > 0)
        { HitTarget(); }

        if (timer > 100) this.gameObject.SetActive(false);

        
        // With the default speed of 70 at 60 fps the bullet moves about 1.17 units per frame;
        // scaling by deltaTime keeps the distance per second constant.
        transform.Translate(myParent.normalized * speed * Time.deltaTime, Space.World);


        transform.LookAt(target);
    }

    void HitTarget()
    {
        GameObject effektOnDamage = Instantiate(ImpactEffekt, transform.position, transform.rotation);

        Destroy(effektOnDamage, 1f);



        if (explosionradius > 0)
        {

            FindObjectOfType<AudioManager>().Play("Explosion");
            Explode(); }
        else
        {
            Damage(target);
            FindObjectOfType<AudioManager>().Play("Shot");
        }

        this.gameObject.SetActive(false);
    }




    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "enemy")
        {
            target = other.transform;
            HitTarget();
        }
    }





    void Explode()
    {

        // Area hits apply the same damage and class label as a direct hit, with no falloff over
        // distance.
        Collider[] colliders = Physics.OverlapSphere(transform.position, explosionradius);
        foreach (Collider collider in colliders)
        {
            if (collider.tag == "enemy")
            { Damage(collider.transform); }
        }


    }

    void Damage(Transform enemy)
    {
        if (enemy != null)
        {

            scr_en_path e = enemy.GetComponent<scr_en_path>();
            e.TakeDamage(damage, Klasse);
        }
    }


    void OnEnable()
    {

        GetComponent<Rigidbody>().WakeUp();
        Invoke("hideBullet", 6f);

        timer = 0;
    }

    void hideBullet()
    {
        this.gameObject.SetActive(false);
    }

    void OnDisable()
    {

        GetComponent<Rigidbody>().WakeUp();
        CancelInvoke();
    }
}
