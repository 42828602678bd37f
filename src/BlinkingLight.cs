/*
 * Toggles this object's Light on and off forever, each phase lasting blinkIntervalSec plus one
 * frame's time plus a random 0 to 1 seconds.
 */
using UnityEngine;
using System.Collections;

public class BlinkingLight : MonoBehaviour {
	public float blinkIntervalSec = 0.5f;
	
	void Start()
	{
		StartCoroutine( BlinkingLightTop() );
		}
		
	IEnumerator BlinkingLightTop()
	{
		while(true)
		{
			light.enabled = true;
			yield return new WaitForSeconds( Time.deltaTime + blinkIntervalSec + Random.value);
			light.enabled = false;
			yield return new WaitForSeconds( Time.deltaTime + blinkIntervalSec + Random.value);
		}
	}
	
	
	
}
