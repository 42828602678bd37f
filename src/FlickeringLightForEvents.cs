using UnityEngine;
using System.Collections;

public class FlickeringLightForEvents : MonoBehaviour {
	public float flickerSpeed;
	public float minAmountOfLight;
	
	void Awake()
	{
		StartCoroutine( FlickeringLight() );
	}
	
	
	IEnumerator FlickeringLight()
	{
		//decrease the Light component's intensity by flickerSpeed every frame, until it drops below minAmountOfLight
		while(true)
		{
			// Intensity drops by flickerSpeed once per step, about once per frame.
			transform.GetComponent<Light>().intensity-=flickerSpeed;
			yield return new WaitForSeconds(Time.deltaTime);
			// Below minAmountOfLight, the intensity snaps back to 1 and this component is
			// destroyed, which ends the flicker.
			if(transform.GetComponent<Light>().intensity < minAmountOfLight)
			{
				transform.GetComponent<Light>().intensity = 1.0f;
				Destroy(this);
				yield break;
			}
		}
	}
}
