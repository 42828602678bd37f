using UnityEngine;

/// <summary>
/// Currently holds no behaviour.
/// </summary>
public class LockPlayerMovement : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
