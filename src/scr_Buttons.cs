/*
 * A UI button calls Glock to set keyForGlock, and nothing here clears it.
 */
using UnityEngine;

public class scr_Buttons : MonoBehaviour
{
    public bool keyForGlock;
    public void Glock() {
        keyForGlock = true;
    }
}
