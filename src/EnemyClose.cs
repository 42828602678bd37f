/*
 * Ends an enemy encounter when this enemy comes within 2 units of the player. Both enemies are
 * moved far away and deactivated, and the main camera's grayscale and glow effects are turned on,
 * with the grayscale ramp fading over about two seconds.
 */
using UnityEngine;

public class EnemyClose : MonoBehaviour {

	public Transform playerTrans;
	public Transform otherEnemy;
	GameObject camera;
	float levelStart;

	void Start() {
		levelStart =Time.time;
	}

	// Update is called once per frame
	void Update () 
	{
		// The lookups wait until a frame after Start and then run once, because setting levelStart
		// to -1 stops them repeating.
		if(Time.time!=levelStart && levelStart != -1){
			camera=GameObject.FindGameObjectWithTag("MainCamera");
			playerTrans = GameObject.FindGameObjectWithTag("Player").transform;
			levelStart = -1;
		}

		if(playerTrans != null && camera != null)
		{

						if(Vector3.Distance(transform.position, playerTrans.position) < 2) 
						{
								transform.position = new Vector3(10000,10000,10000);
								GetComponent<EnemyScript>().Activated = false;
								otherEnemy.position = new Vector3(10000,1000,10000);
								otherEnemy.GetComponent<EnemyScript>().Activated = false;
								camera.GetComponent<GrayscaleEffect>().enabled = true;
								camera.GetComponent<GlowEffect>().enabled = true ;
								camera.GetComponent<GrayscaleEffect>().rampOffset = 1F; 
						}
						if(camera.GetComponent<GrayscaleEffect>().enabled && camera.GetComponent<GrayscaleEffect>().rampOffset  > 0.01f)
						{
							camera.GetComponent<GrayscaleEffect>().rampOffset -= Time.deltaTime/2;
						}

				}
	}
}
