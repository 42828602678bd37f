using UnityEngine;

public class TriggerHint : MonoBehaviour {
/// <summary>
/// This class is for triggering Activate and/or Deactivate for a Hint script when a
/// object with tag Player hits a box collider with this script attached.
/// </summary>
/// <param name='ActivateHint'>
/// Activate Hint.
/// </param>
/// <param name='DeactivateHint'>
/// Deactivate Hint.
/// </param>
	
	private Hint hint;
	
    public bool ActivateHint = true;
    public bool DeactivateHint = true;

    void Start () {
        // Requires a Hint on the same object; without one the trigger callbacks throw.
        hint = GetComponent<Hint>();
    }

    void OnTriggerEnter( Collider other )
    {
        // Only objects tagged Player react; enemies and props passing through are ignored.
        if ( ActivateHint && other.tag == "Player")
        {
            hint.Activate();
        }
    }

    void OnTriggerExit( Collider other )
    {
        if ( DeactivateHint && other.tag == "Player" )
        {
            hint.Deactivate();
        }
    }
}
