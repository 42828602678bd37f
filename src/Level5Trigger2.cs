/*
 * On player entry, checks whether the player faces roughly along this trigger's forward: if so it
 * moves another trigger and a sign and removes itself, otherwise it counts a miss.
 */
using UnityEngine;

public class Level5Trigger2 : MonoBehaviour
{
	public GameObject triggerToMove;
	public GameObject signToMove;
	private int counter = 0;
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player") {
			// Roughly aligned means under 70 degrees between the two forward vectors.
			if(Vector3.Angle(other.gameObject.transform.rotation * Vector3.forward, transform.rotation * Vector3.forward) < 70) {
				triggerToMove.transform.position -= new Vector3(7.5f, 0, 0);
				signToMove.transform.position += new Vector3(0, 0, 10);
				Destroy(this.gameObject);
			}
			else {
				counter++;
				// Only the third miss moves the sign, one unit along negative z.
				if(counter == 3) {
					signToMove.transform.position -= new Vector3(0, 0, 1);
				}
			}
		}
	}
}
