/*
 * Sets the shared tutorial tip to hintNumber the first time anything enters this trigger.
 */
using UnityEngine;

public class tutAdvance : MonoBehaviour {
    
    public int hintNumber;
    private bool used;

    void OnTriggerEnter()
    {
        if (!used)
        {
            tutorial.nextTip = hintNumber;
            used = true;
        }
    }
}
