/*
 * Runs the battlefield guide with the same stage counter and pauses the game by setting timeScale
 * to 0 on a first run. Update still runs while paused, so the stages keep responding to tutgo
 * calls. Stage 1 and the arrow stages advance themselves in the frame they run. The last stage
 * restores time, shows Fade again, stores firstTut as 1 so both guides are skipped afterwards,
 * and destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial2 : MonoBehaviour {

    public Text tut;
    public RawImage Blackoverlay;
    public int tutStage = 0;
    public int firstTut;
    public Image Arrow1;
    public GameObject tutCanvas;
    public GameObject Fade;



    // Use this for initialization
    void Start () {
        firstTut = PlayerPrefs.GetInt("firstTut");

        if (firstTut == 1)
        {
            gameObject.SetActive(false);
            
        }
        else
        {
            // Only an unfinished guide pauses; a skipped one leaves time running.
            Time.timeScale = 0;
        }
    }
	
	// Update is called once per frame
	void Update () {
        switch (tutStage)
        {
            case 1:
                Fade.gameObject.SetActive(false);
                // Advances itself, so the first tutgo call hides Fade and lands directly on the
                // battlefield text.
                tutStage++;
                Arrow1.transform.position = new Vector3(-2000, -2000, 0);
                break;

            case 2:
                tut.text = "This is the Battlefield. \n \n \n Click to Continue";
                break;

            case 3:
                Arrow1.transform.position = new Vector3(460, 400, 0);
                Arrow1.transform.Rotate(0, 0, 45);
                tutStage++;
                break;

            case 4:
                tut.text = "With the buttons down here you can call in your soldier. \n If you called in your soldier, you need to wait for the cooldown until you can call the next one. \n \n \n \n ";
                break;

            case 5:
                Arrow1.transform.position = new Vector3(1440, 900, 0);
                // Rotation accumulates: 45 from stage 3 plus 90 here gives 135 degrees, which
                // stages 7 and 9 keep since they only move the arrow.
                Arrow1.transform.Rotate(0, 0, 90);
                tutStage++;
                break;

            case 6:
                tut.text = "In the top right corner you can see the SoldierPoints and the DogTags. Soldierpoints are the resources to creat your soldiers. \n Every soldier needs more or less SoldierPoints. The further you get in the game, the more Soldierpoints you get and the more or expensive soldiers you can call in.";
                break;

            case 7:
                Arrow1.transform.position = new Vector3(1500, 400, 0);
                tutStage++;
                break;

            case 8:
                tut.text = "With this button you can controller the camera. \n If pressed, the camera goes either left or rigt to track you soldiers on the Battlefield.";
                break;

            case 9:
                Arrow1.transform.position = new Vector3(1500, 300, 0);
                tutStage++;
                break;

            case 10:
                tut.text = "With the Button beneath, you can control the cameraangle. \n Here you can see your Soldiers in a better view.";
                break;

            case 11:
                // No arrow stage comes before this one, so the arrow stays where stage 9 placed
                // it.
                tut.text = "This is everthing you need to know to play the game. \n \n Click to start the war ";
                break;

            case 12:
                // Undoes the pause set in Start.
                Time.timeScale = 1;
                Fade.gameObject.SetActive(true);
                firstTut = 1;
                // Stores the flag that both this class and Tutorial check in Start to skip their
                // guide.
                PlayerPrefs.SetInt("firstTut", firstTut);
                Destroy(this.gameObject);
                break;

        }

    }

    public void tutgo()
    {
        tutStage = tutStage + 1;
    }

}
