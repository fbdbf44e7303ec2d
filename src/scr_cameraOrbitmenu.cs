/*
 * Circles this object around target's position about the world up axis at 10 degrees per second.
 */
using UnityEngine;

public class scr_cameraOrbitmenu : MonoBehaviour
{
    public GameObject target;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.RotateAround(target.transform.position,Vector3.up,Time.deltaTime*10);
    }
}
