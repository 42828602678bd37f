/*
 * Flashlight held in the player's hand: Activate and Deactivate run the raiseHand animation
 * forward or backward, turning the light on as raising starts and off after lowering ends. While
 * it is on, Update drains BatteryLevel and cuts the light when it is empty; below 50 it flickers
 * at random with a sound, more often as the battery falls. A warning texture shows whenever the
 * battery is below 30.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (AudioSource))] 

public class flashLightScript : MonoBehaviour {

    public float BatteryLevel;
	public float maxBatteryLevel;
	public float decreaseSpeed = 5;

    public Texture2D warning;

    private bool on = false;

	bool blinking = false;
	
	public AudioClip[] sound;
	private AudioSource audioSource;
	
	public float volume = 1f;
	
	private float maxLightLevel;
	
	private Light flashLight;
	
	public bool On {
    	get { return on; }
    	set { on = value;
			
        	// Any exception from the light, such as before Start has found it, is swallowed, so
        	// the flag still changes.
        	try {
            	flashLight.enabled = value;
        	} catch {}
    	}
	}

    public void Activate() {
        StartCoroutine(raiseFlashLight());
    }
    public void Deactivate() {
        StartCoroutine(lowerFlashLight());
    }
        	
	public IEnumerator raiseFlashLight() {
         	On = true;
        animation["raiseHand"].speed = 1.0f;
        animation.CrossFade("raiseHand");
        yield return new WaitForSeconds(animation["raiseHand"].length);
	}
    
	public IEnumerator lowerFlashLight() {
        animation["raiseHand"].speed = -1.0f;
        // Starting at the clip's end at speed -1 plays the raise animation backward.
        animation["raiseHand"].time = animation["raiseHand"].length;
        animation.CrossFade("raiseHand");
        yield return new WaitForSeconds(animation["raiseHand"].length);
        On = false;
        }
	
	public void ResetBatteryLevel()
	{
		BatteryLevel = maxBatteryLevel;
	}
	
	
	void Start(){
		flashLight = transform.Find("light").GetComponent<Light>();
		maxLightLevel = flashLight.intensity;
		
		// Example: decreaseSpeed 5 with a light intensity of 2 becomes 10, which Update drains at
		// a tenth, 1 battery unit per second.
		decreaseSpeed *= maxLightLevel;
		
		animation["raiseHand"].time = 0.0f;
        animation["raiseHand"].speed = -1.0f;

        animation.Play();
	}
	
	void Update () {
	if (on) {
		
		if (!blinking) flashLight.intensity = maxLightLevel;
		else flashLight.intensity = 0;
		
		if (BatteryLevel < 50 && BatteryLevel > 0 && !blinking)
		{
			// The chance per frame is about 1 in 280·BatteryLevel/50: 1 in 140 at 25, and at about
			// 0.18 or below a flicker starts every frame.
			if(Random.Range(0.0f, 280.0f*(BatteryLevel/50.0f)) <= 1.0f)
				StartCoroutine(blinkFlashLight());
		}
		
		
		// Intensity was set above, so an empty battery overrides it to zero here.
		if (BatteryLevel > 0)
			BatteryLevel -= decreaseSpeed * Time.deltaTime * 0.1f;
		else
			flashLight.intensity = 0;
		
	} else if (flashLight != null) {
		flashLight.intensity = 0;
	}
	} 
	
	/// <summary>
	/// Plays a random clip from sound and holds the light at zero for 0.1 to 0.9 seconds, since the
	/// integer range gives 1 to 9.
	/// </summary>
	public IEnumerator blinkFlashLight() {
		audioSource = (AudioSource)gameObject.GetComponent("AudioSource"); 
			
		audioSource.clip = sound[Random.Range(0, sound.Length)];
		audioSource.volume = volume;
		audioSource.minDistance = 1;
		audioSource.maxDistance = 500;
		audioSource.Play (); 
		
		blinking = true;
			
		yield return new WaitForSeconds(Random.Range(1,10)/10.0f);
		
		blinking = false;
		
	}
	void OnGUI()
	{
		if (BatteryLevel < 30)
		{
		GUI.DrawTexture(
		new Rect(0,0,warning.width,warning.height), warning);
		}
    }
}
