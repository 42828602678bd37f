using UnityEngine;

public class MovingWheelChairScript : MonoBehaviour
{
	public float speed;
	
	// Use this for initialization
	void Start ()
	{
		GameObject.Find("Player").GetComponent<Sanity>().SetScriptedTime(10.0f);
		GameObject.Find("Player").GetComponent<Sanity>().SetSanity(0.0f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.position -= new Vector3(0, 0, Time.deltaTime * speed);
		// Once past z = 0 the chair speeds up to a fixed 15 units per second.
		if(transform.position.z < 0) {
			speed = 15;	
		}
	}
}
