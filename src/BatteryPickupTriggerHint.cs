/*
 * Locks the linked door until this object is destroyed, which unlocks it and switches the shared
 * tutorial to tip 5.
 */
using UnityEngine;


public class BatteryPickupTriggerHint : MonoBehaviour {
	
	public InteractiveOnHinges doorToOpen;
	
	// Use this for initialization
	void Start () {
		doorToOpen.locked = true;
	}
	
	void OnDestroy() {
		doorToOpen.locked = false;
		tutorial.nextTip = 5;
	}
	
}
