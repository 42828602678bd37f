/*
 * Moves this object to jumpPosition once firstJump seconds have passed since Start, then to (1000,
 * 1000, 1000) once lastJump seconds have passed.
 */
using UnityEngine;

public class CutsceneEnemy : MonoBehaviour {
	float startTime;
	public float firstJump;
	public Vector3 jumpPosition;
	public float lastJump;
	
	void Start() {
		startTime = Time.time;
	}
	
	void Update() {
		if(Time.time - startTime > firstJump) {
			transform.position = jumpPosition;
		}
		// This check runs second, so once both times have passed it wins every frame.
		if(Time.time - startTime > lastJump) {
			transform.position = new Vector3(1000, 1000, 1000);
		}
	}
}
