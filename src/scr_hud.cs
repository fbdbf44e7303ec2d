/*
 * Positions a weapon slider at a fixed base point plus offsetX, which scr_gameController sets in
 * its Start, and moves it 250 to the right on its first 2D trigger contact.
 */
using UnityEngine;


public class scr_hud : MonoBehaviour {

    private RectTransform m_RectTransform;

    public float m_XAxis;
    public float m_YAxis;
    private bool gemacht;

    public int offsetX;
    // Use this for initialization
    void Start()
    {
        m_RectTransform = GetComponent<RectTransform>();
        m_XAxis = -750f;
        m_YAxis = -370f;
        gemacht = false;
    }

    void OnGUI()
    {
        m_RectTransform.anchoredPosition = new Vector2(m_XAxis + offsetX, m_YAxis);

    }

    void OnTriggerEnter2D(Collider2D other){
        if(!gemacht){
            Debug.Log("Triggered");
            m_XAxis = m_XAxis + 250;
            gemacht = true;
        }
    }
}
