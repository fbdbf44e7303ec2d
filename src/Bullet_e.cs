/*
 * Moves a pooled enemy projectile in a fixed direction and damages objects tagged my_soldier,
 * either the one it touches or every one inside an explosion sphere. The spawner sets target,
 * damage, class label and direction through the Seek overloads, then activates the object.
 * OnEnable restarts the frame counter and a six-second hide timer. HitTarget plays the effect and
 * sound, applies damage and deactivates the bullet for reuse.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bullet_e : MonoBehaviour
{
    private Transform target;
    private float damage;
    public string Klasse;

    /// <summary>
    /// Used as the flight direction: Update normalizes it, so only its heading matters, not its
    /// length.
    /// </summary>
    public Vector3 myParent;

    public float speed = 0.0001f;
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



    /// <summary>
    /// timer counts frames, not seconds, so at 60 fps an explosive round detonates after about half
    /// a second and any round is hidden after about 1.7 seconds.
    /// </summary>
    void Update()
    {
        timer = timer + 1;
        if (timer > 30 && explosionradius > 0)
        { HitTarget(); }

        if (timer > 100) this.gameObject.SetActive(false);
        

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
        if (other.gameObject.tag == "my_soldier")
        {
            target = other.transform;
            HitTarget();
        }
    }
    







    void Explode()
    {
        FindObjectOfType<AudioManager>().Play("Explosion");


        Collider[] colliders = Physics.OverlapSphere(transform.position, explosionradius);
        foreach (Collider collider in colliders)
        {
            if (collider.tag == "my_soldier")
            { Damage(collider.transform); }
        }


    }

    void Damage(Transform enemy)
    {
        if (enemy != null)
        {

            scr_my_path e = enemy.GetComponent<scr_my_path>();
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
        // Clears the pending hideBullet call so that a timer from an earlier flight cannot hide
        // the bullet after it is reused.
        CancelInvoke();
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, explosionradius);
    }
}
