/*
 * Spawns a random soldier prefab at its own position and rotation every few frames. The pool of
 * prefabs widens as the saved round number rises.
 */
using UnityEngine;

public class scr_en_spawner : MonoBehaviour {
	public GameObject[] spawnselector;
	public GameObject spawn1;
	public GameObject spawn2;
	public GameObject spawn3;
	public GameObject spawn4;
	public GameObject spawn5;
	public GameObject[] AllSoldiers;
	public GameObject gameController;
	public float q;
	public float difficulty;
	public int ttimer;
	public int round;
	public int round_to_soldier;
	public int SoldierPoints;
	void Start () {
	    round = PlayerPrefs.GetInt ("round");
	    SoldierPoints = 20 + 2 * round;
	    // The chain works out to round / 10 + 1, capped at 10. For example, round 25 gives 3, so
	    // Random.Range picks from AllSoldiers[0..2].
	    if(round < 10){
	        round_to_soldier = 1;
	    }
	    if(10 <= round && round < 20){
	        round_to_soldier = 2;
	    }
	    if(20 <= round && round < 30){
	        round_to_soldier = 3;
	    }
	    if(30 <= round && round < 40){
	        round_to_soldier = 4;
	    }
		if(40 <= round && round < 50){
	        round_to_soldier = 5;
	    }
		if(50 <= round && round < 60){
	        round_to_soldier = 6;
	    }
		if(60 <= round && round < 70){
	        round_to_soldier = 7;
	    }
		if(70 <= round && round < 80){
	        round_to_soldier = 8;
	    }
		if(80 <= round && round < 90){
	        round_to_soldier = 9;
	    }
		if(90 <= round){
	        round_to_soldier = 10;
	    }
	}

	void Update () {
	ttimer++;

	int my = gameController.GetComponent<scr_gameController>().myKills;
	int en = gameController.GetComponent<scr_gameController>().enKills;
	// Adding 1 to both counts keeps the ratio defined at zero kills. For example, 3 kills and 1
	// death give 2.
	q = (my+1f) / (en+1);
		// ttimer counts frames, so the spawn interval in seconds depends on the frame rate.
		if(ttimer > difficulty){
	ttimer = 0;
	Instantiate(AllSoldiers[Random.Range(0,round_to_soldier)], transform.TransformPoint(0,0,0), gameObject.transform.rotation);		
		}
	}
}
