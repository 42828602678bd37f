using UnityEngine;

//this script will spin a door backwards or forwards (aka open or close it) based on the original spawn value of the spawned object (aka our door component InteractiveOnHinges)
public class closeDoor : MonoBehaviour {
	
	//used in the Update routine inthis class
	public bool startOnStart;
	
	//the door which we want to manipulate
	public InteractiveOnHinges door;
	
	//the rigidbody of the situation
	private Rigidbody body;
	
	// Use this for initialization
	void Start () {
		//hold the body
		body = door.gameObject.GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
		//this will only run once - 
		if (startOnStart) {
			//if the door is closed...
			if (door.closed) {
				//set the angularvelocity to spin the door one way
				body.angularVelocity = new Vector3(0, door.fixForMirrorness * 10.0f, 0);
			} else {
				//vice versa
				body.angularVelocity = new Vector3(0, -door.fixForMirrorness * 10.0f, 0) ;
			}
			//the start method will only be called once now, and not called again
			startOnStart = false ;
		}
	}
		
	//trigger collision detected
	void OnTriggerEnter(Collider other){
		//check if the collider was the Player
		if(other.tag == "Player"){
			//check if the door is closed
			if (door.closed) {
				//set the angularvelocity to spin the door one way
				body.angularVelocity = new Vector3(0, door.fixForMirrorness * 10.0f, 0);
			} else {
				//vice versa
				body.angularVelocity = new Vector3(0, -door.fixForMirrorness * 10.0f, 0) ;
			}
		}
	}
}
