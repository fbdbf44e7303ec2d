/*
 * Runs a first-run guide on the soldier screen as a stage counter that Update reads every frame.
 * Each tutgo call advances the counter by one. Text stages keep showing their message until the
 * next call, while arrow stages move and turn the arrow and step forward on their own in the same
 * frame. The guide is skipped when the stored "firstTut" flag is 1, which this class only reads
 * and the battlefield guide writes; stage 14 hides the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial: MonoBehaviour {

    public Text tut;
    public RawImage Blackoverlay;
    /// <summary>
    /// Stage 0 matches no case, so the guide does nothing until the first tutgo call.
    /// </summary>
    public int tutStage = 0;
    public int firstTut;
    public Image Arrow1;
    public GameObject tutCanvas;


	// Use this for initialization
	void Start () {
        // GetInt returns 0 for a key never set, so a fresh install shows the guide.
        firstTut = PlayerPrefs.GetInt("firstTut");



        if (firstTut == 1)
        {
            gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
        switch (tutStage)
        {
            case 1:
                tut.text = "Hello, welcome to the MiniWar \n \n \n Click to Continue";
                // Parks the arrow far off screen while the welcome text has nothing to point at.
                Arrow1.transform.position = new Vector3(-2000, -2000, 0);
                break;

            case 2:
                tut.text = "This is a war simulation. \n Your goal is to defeat the enemy. \n With each Round the enemy will be harder to fight. \n So you need to unlock all the soldiers and win this war. \n \n Click to Continue ";
                break;

            case 3:
                tut.text = "This is your Soldier Screen. \n Here you can choose your loadout, view the stats of the soldiers and upgrade them. \n \n Click to Continue" ;
                break;

            case 4:
                Arrow1.transform.position = new Vector3(740, 840, 0);
                // Rotate adds to the current angle, so each turn must run exactly once, which
                // advancing the stage here ensures. Turns add up as 270, then +90 at stage 6 back
                // to 0, -45 at stage 8, and +180 at stage 12 for 135 degrees.
                Arrow1.transform.Rotate(0, 0, 270);
                tutStage++;
                break;

            case 5:
                tut.text = "Up here you can see your current soldier \n \n Click to Continue";
                break;

            case 6:
                Arrow1.transform.position = new Vector3(1100, 500, 0);
                Arrow1.transform.Rotate(0,0,90);
                tutStage++;
                break;

            case 7:
                tut.text = "With this button down here, you can choose if this soldier class will go to the next battle or not. \n you can't equip more than 5 soldier classes. \n \n \n \n \n  Click to Continue";
                break;

            case 8:
                Arrow1.transform.position = new Vector3(740, 900, 0);
                Arrow1.transform.Rotate(0, 0, -45);
                tutStage++;
                break;

            case 9:
                tut.text = "On the left side are the stats of the classes. \n Right next is the upgrade button. \n Here you can see the factor and the cost of the upgrade \n \n Click to Continue";
                break;

            case 10:
                Arrow1.transform.position = new Vector3(1250, 825, 0);
                tutStage++;
                break;

            case 11:
                tut.text = "\n \n Here you can see how many kills your current soldier \n has and how many DogTags you have. \n DogTags is the currency of this game. \n For every killed enemy you get DogTags, which can be used to upgrade your soldiers \n \n Click to Continue";
                break;

            case 12:
                Arrow1.transform.position = new Vector3(1680, 825, 0);
                Arrow1.transform.Rotate(0, 0, 180);
                tutStage++;
                break;

            case 13:
                tut.text = "If you are ready to start the war, you have to press this button. \n \n Click to end.";
                break;

            case 14:
                gameObject.SetActive(false);
                break;

        }

}

    public void tutgo()
    {
        tutStage = tutStage + 1;
    }

}
