/*
 * On player entry, turns on the player's sanity drain and sets sanity to zero.
 */
using UnityEngine;

public class TriggerInsanity : MonoBehaviour {
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player") {
			other.GetComponent<Sanity>().SanityEnabled = true;
			other.GetComponent<Sanity>().SetSanity(0f);
		}
	}
}
