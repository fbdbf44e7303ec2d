/*
 * Shows a smoothed frame time and frame rate in the top-left corner, with the text height at 4% of
 * the screen height.
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
    float deltaTime = 0.0f;
 
    void Update()
    {
        // Moves the average 10% toward each new frame time: an average of 0.010 and a frame of
        // 0.020 give 0.011.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }
 
    void OnGUI()
    {
        int w = Screen.width, h = Screen.height;
 
        GUIStyle style = new GUIStyle();
 
        Rect rect = new Rect(0, 0, w, h * 2 / 50);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = h * 2 / 50;
        style.normal.textColor = new Color (0.0f, 0.0f, 0.5f, 1.0f);
        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        GUI.Label(rect, text, style);
    }
}
