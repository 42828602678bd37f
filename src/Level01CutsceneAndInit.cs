/*
 * Plays the attached audio at level start and caches the player's transform;
 * InitPlayerAndLevelLoadController then puts the player here, turns on the player camera and
 * listener, and removes this object.
 */
using UnityEngine;

public class Level01CutsceneAndInit : MonoBehaviour {
	Transform playerTrans ;
	
	
	// Use this for initialization
	void Start () {
		Debug.Log("Hello world");
		GetComponent<AudioSource>().Play();
		playerTrans = GameObject.Find("Player").GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void InitPlayerAndLevelLoadController() {
		Vector3 temp = transform.position;
		// A fixed height replaces this object's y, and only yaw is copied, so the player stands
		// upright.
		temp.y = 1.049993f;
		playerTrans.position = temp;
		playerTrans.Find("Main Camera").GetComponent<Camera>().enabled = true;
		playerTrans.Find("Main Camera").GetComponent<AudioListener>().enabled = true;
		temp = transform.eulerAngles;
		
		temp.x = 0;
		temp.z = 0;
		playerTrans.eulerAngles = temp;
		Destroy(this.gameObject);
	}
}
