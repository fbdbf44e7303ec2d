/*
 * Copies the health of the scr_en_path on the same object every frame and keeps its Start value as
 * maxhealth.
 */
using UnityEngine.UI;
using UnityEngine;

public class scr_enBaseProp : MonoBehaviour
{
    public float health;
    public float maxhealth;

    private void Start() {
        scr_en_path s = GetComponent<scr_en_path>();
        maxhealth = s.health;  
    }

    void Update()
    {
        scr_en_path s = GetComponent<scr_en_path>();
        health = s.health;
    }
}
