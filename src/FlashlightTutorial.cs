/*
 * Scripted lights-out sequence: the player's first entry shuts a door for good and starts a
 * coroutine that takes each light in turn, plays its sound, brightens and widens it, holds, then
 * dims it to zero while lowering player sanity. The total sanity loss is split evenly over the
 * lights, and sanity drain is switched on after each light. OnGUI separately fades hint textures
 * in and out, switching to showHint only after the current hint has faded out.
 */
using System.Collections;

using UnityEngine;

public class FlashlightTutorial : MonoBehaviour {
	
	public float AddedBrightLightIntensity = 0.3f;
	public float AddedRange = 2f;
	public float LightIncreaseTime = 0.2f;
	public float LightBrightTime = 0.2f;
	public float LightDimTime = 0.1f;
	public float SanityDecreament = 8f;
	
	public Light[] lights;
	public AudioClip[] LightInceaseSounds;
	
	private int lightIndex = 0;
	
	private float sanityDecrementPerLight;
	
	private Sanity playerSanity;
	public InteractiveOnHinges doorToShut;
	
	public float timeBeforeHint1 = 2f;
	public float timeBetweenHint1and2 = 1f;
	private Hint hint1;
	private Hint hint2;
	
	private bool hasTriggered;
	
	private bool canTrigger;
    /// <summary>
    /// Index into hints; -1 shows nothing.
    /// </summary>
    public int showHint = -1;
    private int currentHint = -1;
    public Texture2D[] hints;
    private float alpha = 0f;

    void OnGUI() {
        GUI.color = new Color(1, 1, 1, alpha);
        if (currentHint != -1) {
            // Centred horizontally, 20 pixels above the bottom edge, fading in at one alpha unit
            // per second.
            GUI.DrawTexture(new Rect(Screen.width/2 - hints[currentHint].width/2, Screen.height-20-hints[currentHint].height, hints[currentHint].width, hints[currentHint].height), hints[currentHint]); 
            if(alpha < 1) {
                alpha += Time.deltaTime;
            }
        }
             
        
        // A new showHint first fades the current hint out at twice the fade-in rate; the switch
        // happens once alpha reaches zero or below.
        if (currentHint != showHint) {
            if (alpha > 0)
                alpha -= Time.deltaTime * 2;
            else {
                currentHint = showHint;
            }
        }
        GUI.color = new Color(1,1,1,1);
    }

	
	// Use this for initialization
	void Start () {
		// Example: a SanityDecreament of 8 over 4 lights takes 2 sanity per light.
		sanityDecrementPerLight = SanityDecreament / lights.Length;
		
		// Needs sibling objects named Hint1 and Hint2, each with a Hint component, under the same
		// parent.
		hint1 = transform.parent.Find("Hint1").GetComponent<Hint>();
		hint2 = transform.parent.Find("Hint2").GetComponent<Hint>();
		
		canTrigger = true;
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player" && !hasTriggered && canTrigger) {
			hasTriggered = true;
			playerSanity = GameObject.Find("Player").GetComponent<Sanity>();
			doorToShut.shutForever();
			
			StartCoroutine(KillLights());
		}
	}
	
	IEnumerator KillLights() {
		foreach(Light light in lights) {
			// LightInceaseSounds needs at least one clip per light, since clip i goes to light i.
			light.audio.clip = LightInceaseSounds[lightIndex];
			light.audio.Play();
			lightIndex++;
			
			float endTime = Time.time + LightIncreaseTime;
			while(endTime > Time.time) {
				// Intensity and range grow by their added amounts per second while the light flares.
				light.intensity += AddedBrightLightIntensity * Time.deltaTime;
				
				light.range += AddedRange * Time.deltaTime;
				
				yield return 0;
			}
			
			yield return new WaitForSeconds(LightBrightTime);
			
			float startTime = Time.time;
			endTime = Time.time + LightDimTime;
			
			// The reached intensity and the sanity at this moment are captured, so the dim phase
			// runs linearly from them.
			float endIntensity = light.intensity;
			
			float currentSanity = playerSanity.sanity;
			
			while(endTime > Time.time) {
				
				float fraction = 1 - (Time.time - startTime)/LightDimTime;
				
				light.intensity = endIntensity *  fraction;
				// The loop stops on a frame boundary, so the line after it sets the exact end
				// value of sanity.
				playerSanity.sanity = currentSanity - sanityDecrementPerLight * (Time.time - startTime) / LightDimTime;
				yield return 0;
			}
			playerSanity.sanity = currentSanity - sanityDecrementPerLight;
			
			playerSanity.SanityEnabled = true;
			
			light.intensity = 0;
		}
	}
}
