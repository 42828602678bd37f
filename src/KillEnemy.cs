/*
 * Destroys any object tagged Enemy that enters this trigger.
 */
using UnityEngine;

public class KillEnemy : MonoBehaviour {
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Enemy") {
			Destroy(other.gameObject);
		}
	}
}
