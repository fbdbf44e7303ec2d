/*
 * Handles menu buttons. Each plays the "Button" sound, starts a fade through the Fade object's
 * Fading, waits the time BeginFade returns and loads a scene by build index. The soldier menu also
 * shows a video ad on every third visit, keeping the visit count in PlayerPrefs so it survives
 * restarts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Audio;
using UnityEngine;
using UnityEngine.SceneManagement;

public class scr_Levelswitch : MonoBehaviour
{
    
    private int Interstitialcount;

    // Start is called before the first frame update
    void Start()
    {
        // GetInt returns 0 when the key has never been saved.
        Interstitialcount = PlayerPrefs.GetInt("Interstitialcount");
    }

    public void PlayGame() {
        FindObjectOfType<AudioManager>().Play("Button");
        StartCoroutine (GamePlay());
    }

    public void MainMenu() {
        FindObjectOfType<AudioManager>().Play("Button");
        StartCoroutine (MenuMain());
    }

    public void SoldierMenu() {
        Interstitialcount++;
        PlayerPrefs.SetInt("Interstitialcount", Interstitialcount);
        // With a stored 0, the first and second calls show nothing; the third raises the count to
        // 3, shows the ad and saves 0.
        if (Interstitialcount > 2) {
            AdManager.Instance.ShowVideo();
            Interstitialcount = 0;
            PlayerPrefs.SetInt("Interstitialcount", Interstitialcount);
        }


        FindObjectOfType<AudioManager>().Play("Button");
        StartCoroutine (MenuSoldier());
    }

    IEnumerator GamePlay() {
        float fadeTime = GameObject.Find("Fade").GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds (fadeTime);
        SceneManager.LoadScene(1);
    }
    IEnumerator MenuMain() {
        float fadeTime = GameObject.Find("Fade").GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds (fadeTime);
        SceneManager.LoadScene(0);
    }
    IEnumerator MenuSoldier(){
        float fadeTime = GameObject.Find("Fade").GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds (fadeTime);
        SceneManager.LoadScene(2);
    }
}
