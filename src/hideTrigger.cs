using UnityEngine;

public class hideTrigger : MonoBehaviour {
	public GameObject enemy;
	public GameObject waypointToCheck;
	public bool Active = true;
	public bool oneTime = true;

	/// <summary>
	/// Only while Active, and only for an activated enemy, does the player entering send that enemy
	/// to investigate the waypoint.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
				// if active - if true this function is currently in use
				if(Active)
						if (other.tag == "Player")
								if (enemy.GetComponent<EnemyScript> ().Activated) {
										enemy.GetComponent<EnemyScript> ().investigate = waypointToCheck.transform.position;
				}
	}
}
