/*
 * Moves a projectile along the direction passed to the Vector3 Seek and removes it after 101
 * frames. On touching a "my_soldier" collider it spawns a one-second impact effect, damages the
 * soldier it touched and destroys itself.
 */
using UnityEngine;


public class Bullet_eBACKUP : MonoBehaviour {
    
    private Transform target;
    private float damage;
    public string Klasse;
    public Vector3 myParent;
    public Vector3 dir;
    public int timer;

    public GameObject ImpactEffekt;

    public float speed = 0.0001f;

    /// <summary>
    /// Each Seek overload fills one field, so a shooter must call all four before the bullet can
    /// fly and deal damage.
    /// </summary>
    public void Seek (Transform _target) {
        target = _target;
    }

    public void Seek (float _damage) {
        damage = _damage;
    }

    public void Seek (string _Klasse) {
        Klasse = _Klasse;
    }

    public void Seek (Vector3 _myParent) {
        myParent = _myParent;
    }




    void Update () {
        timer++;

        if(timer > 100){
            Destroy(gameObject);
            return;
        }

          // Only the direction of myParent counts, because it is normalized below.
          Vector3 dir = myParent;

        float distanceThisFrame = speed * Time.deltaTime;
        
        transform.Translate(dir.normalized * distanceThisFrame, Space.World);
     
    }

    void HitTarget() {
        GameObject impulse = Instantiate(ImpactEffekt, transform.position, transform.rotation);
        Destroy(impulse, 1f);

        Damage(target);

        Destroy(gameObject);
    }

     void OnTriggerEnter(Collider other){
         if(other.gameObject.tag == "my_soldier"){
             target = other.transform;
             HitTarget();
         }
     }

    void Damage(Transform enemy) {
        if (enemy != null){
        scr_my_path e = enemy.GetComponent<scr_my_path>();
        e.TakeDamage(damage, Klasse);

        }
    }

}
