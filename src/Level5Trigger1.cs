/*
 * Shifts the player 15 units along negative x whenever they enter this trigger.
 */
using UnityEngine;

public class Level5Trigger1 : MonoBehaviour
{	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player") {
			other.gameObject.transform.position -= new Vector3(15, 0, 0);
		}
	}
}
