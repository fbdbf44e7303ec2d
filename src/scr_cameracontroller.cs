/*
 * Switches among seven camera objects by the number pers, which add and sub step within 1 to 7. It
 * also pans Camera1 sideways while a left or right flag is set, and shows the Buttons object only
 * with camera 1.
 */
using UnityEngine;

public class scr_cameracontroller : MonoBehaviour
{
    public GameObject Camera1;
    public GameObject Camera2;
    public GameObject Camera3;
    public GameObject Camera4;
    public GameObject Camera5;
    public GameObject Camera6;
    public GameObject Camera7;
    public GameObject GC;
    public GameObject Buttons;
    public int pers;
    public bool moveleft;
    public bool moveright;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Every frame the selected camera is switched on and all others off, so a camera switched
        // on elsewhere goes off again on the next frame. A pers outside 1 to 7 leaves every camera
        // off.
        switch (pers) {
        case 1:
        Camera1.SetActive(true);
        Buttons.SetActive(true);
        break;
        case 2:
        Camera2.SetActive(true);
        break;
        case 3:
        Camera3.SetActive(true);
        break;
        case 4:
        Camera4.SetActive(true);
        break;
        case 5:
        Camera5.SetActive(true);
        break;
        case 6:
        Camera6.SetActive(true);
        break;
        case 7:
        Camera7.SetActive(true);
        break;

        }



        if (pers!=1){
        Camera1.SetActive(false);
        Buttons.SetActive(false);
        }

        if (pers!=2){
        Camera2.SetActive(false);
        }

        if (pers!=3){
        Camera3.SetActive(false);
        }

        if (pers!=4){
        Camera4.SetActive(false);
        }

        if (pers!=5){
        Camera5.SetActive(false);
        }

        if (pers!=6){
        Camera6.SetActive(false);
        }

        if (pers!=7){
        Camera7.SetActive(false);
        }

        if(moveleft){
            // The bound is tested before the move, so Camera1 can end up one frame's step past -26
            // or 20. Translate moves it along its own local x axis.
            if(Camera1.transform.position.x >= -26){
            Camera1.transform.Translate(new Vector3(-6* Time.deltaTime,0,0));
            }
        }

        if(moveright){
            if(Camera1.transform.position.x <= 20){
            Camera1.transform.Translate(new Vector3(6* Time.deltaTime,0,0));
            }
        }

    }

    public void add(){
        if (pers < 7){
            pers++;
        }
    }

    public void sub(){
        if (pers >1){
            pers--;
        }
    }

    /// <summary>
    /// These four set and clear the pan flags; with both flags set, the two moves cancel each
    /// other.
    /// </summary>
    public void left(){
        moveleft = true;
    }
    public void left2(){
        moveleft = false;
    }
    public void right(){
        moveright = true;
    }
    public void right2(){
        moveright = false;
    }
}
