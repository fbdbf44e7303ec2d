/*
 * Mirrors the health of this object's scr_my_path each frame; maxhealth is that health captured at
 * Start.
 */
using UnityEngine;

public class scr_myBaseProp : MonoBehaviour {
    public float health;
    public float maxhealth;
	// Use this for initialization
	void Start () {
	scr_my_path sminfo = GetComponent<scr_my_path>();
	maxhealth = sminfo.health;
	}
	void Update () {
	scr_my_path sminfo2 = GetComponent<scr_my_path>();
	health = sminfo2.health;
	    
	}
}
