using UnityEngine;

/// <summary>
/// On player entry, pushes the wheelchair along positive z by force and removes this trigger.
/// </summary>
public class Level5Trigger3 : MonoBehaviour
{
	public GameObject wheelChair;
	
	public float force = 1f;
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player") {
			wheelChair.rigidbody.AddForce(new Vector3(0, 0, force));
			Destroy(this.gameObject);
		}
	}
}
