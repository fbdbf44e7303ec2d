/*
 * Moves a projectile at speed units per second along the direction passed to the Vector3 Seek and
 * removes it after 101 frames. On entering an "enemy" collider it spawns a one-second impact
 * effect, hands damage and Klasse to the touched enemy's scr_en_path and destroys itself.
 */
using UnityEngine;

public class Bullet_sBACKUP : MonoBehaviour {

    
    private Transform target;
    private float damage;
    public string Klasse;
    public Vector3 myParent;
    public Vector3 dir;
    public int timer;

    public GameObject ImpactEffekt;

    public float speed = 70f;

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

        // Scaling by deltaTime leaves the normalized direction unchanged. When deltaTime is zero
        // it gives a zero vector, so the bullet does not move.
        Vector3 dir = myParent * Time.deltaTime;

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
         if(other.gameObject.tag == "enemy"){
             target = other.transform;
             HitTarget();
         }
     }

    void Damage(Transform enemy) {
        if (enemy != null){
        scr_en_path e = enemy.GetComponent<scr_en_path>();
        e.TakeDamage(damage, Klasse);

        }
    }

}
