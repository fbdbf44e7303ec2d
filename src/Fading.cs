/*
 * Lays a black texture over the screen whose alpha moves toward the fade direction with scaled
 * time. A scene opens black and clears; BeginFade(1) turns the screen black, BeginFade(-1) clears
 * it, and both return the seconds that a full fade takes.
 */
using UnityEngine;

public class Fading : MonoBehaviour
{
    public Texture2D fadeOutTexture;
    public float fadeTime = 1f;

    private float alpha = 1f;
    private int fadeDir = -1;

    void OnGUI()
    {
        alpha = Mathf.Clamp01(alpha + fadeDir * Time.deltaTime / fadeTime);
        GUI.color = new Color(0f, 0f, 0f, alpha);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
    }

    public float BeginFade(int direction)
    {
        fadeDir = direction;
        return fadeTime;
    }
}
