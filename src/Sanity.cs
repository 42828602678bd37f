/*
 * Drives a sanity value that falls while DetectLight reports darkness and recovers otherwise. How
 * far sanity is below its starting maximum sets the strength of the camera's vignette, vortex and
 * field-of-view distortion. Start reads the effect maxima as configured on the camera, and Update
 * changes sanity and redraws the effects every frame. SetSanity takes over for a timed linear
 * change, and the scripted flag pauses light-based changes until it ends.
 */
using UnityEngine;
using System.Collections;

public class Sanity : MonoBehaviour {

	private Transform cameraTrans;
	private VortexEffect effectVortex;
	private Vignetting effectVignetting;
	public float vortexSpinSpeed;
	private float maxVortexAngle;
	public float sanity = 10;
	public float SetSanityIncreaseTime = 2.0f;
	public float fovChangeValue = 8;
	public float normalFOV = 60.0f;
	private float maxSanity;
	private float maxVignetteIntensity;
	private float maxVignetteBlur;
	public float sanityReductionPerSec = 2.0f;
	public float sanityIncrementPerSec = 3.0f;
	private DetectLight lightDetectScript;
	private bool sanityEnabled;
	private bool sanityCurrentlyScripted = false;

	public float MaxSanity{
		get {
			return maxSanity;
		}
	}

	public bool SanityEnabled {
		get {
			return sanityEnabled;
		}
		set {
			sanityEnabled = value;
		}
	}

	public bool SanityCurrentlyScripted {
		get {
			return sanityCurrentlyScripted;
		}
		set {
			sanityCurrentlyScripted = value;
		}
	}
	// Use this for initialization
	void Start () {
		maxSanity = sanity;

		cameraTrans = transform.Find ("Main Camera");
		effectVortex = cameraTrans.GetComponent<VortexEffect> ();
		maxVortexAngle = effectVortex.angle;
		effectVignetting = cameraTrans.GetComponent<Vignetting> ();
		maxVignetteIntensity = effectVignetting.vignetteIntensity;
		maxVignetteBlur = effectVignetting.blurVignette;
		lightDetectScript = transform.Find ("LightDetection").GetComponent<DetectLight>();

	}
	
	// Update is called once per frame
	// sanity will be reduced if in dark, otherwise constantly increased
	void Update () {
		if (!sanityCurrentlyScripted && sanityEnabled) {
			if(lightDetectScript.IsInDarkness && (sanity > 0)){
				sanity -= sanityReductionPerSec * Time.deltaTime;
			} else {
				if(sanity < maxSanity - 0.5f){
					sanity += sanityIncrementPerSec * Time.deltaTime;
				}
			}
		}

		
		// This runs even while scripted or disabled, pulling sanity back down whenever it sits
		// above maxSanity - 0.5.
		if(sanity > maxSanity - 0.5f) {
			sanity -= sanityReductionPerSec * Time.deltaTime;
		}


		// This is 0 at full sanity and rises as sanity drops: maxSanity 10 and sanity 4 give 0.6.
		float sanityPercent = (maxSanity - sanity) / maxSanity;

		effectVignetting.vignetteIntensity = maxVignetteIntensity * sanityPercent;
		effectVignetting.blurVignette = maxVignetteBlur * sanityPercent;

		// PingPong over 0 to 2 makes this swing between 1 and -1, so the vortex twists back and
		// forth at a rate set by vortexSpinSpeed.
		float fastSpin = 1.0f - Mathf.PingPong(Time.time/vortexSpinSpeed, 2.0f);

		effectVortex.angle = maxVortexAngle * sanityPercent * fastSpin;

		float animsation = Mathf.PingPong (Time.time, 1.0f);
		// Example: a sanityPercent of 0.6 with the defaults swings the field of view between 60
		// and 64.8.
		cameraTrans.camera.fieldOfView = normalFOV + fovChangeValue * sanityPercent * animsation;
	}

	public void SetScriptedTime(float newSetSanityIncreaseTime){
		SetSanityIncreaseTime = newSetSanityIncreaseTime;
	}

	public void SetSanity(float newSanityLevel){
		StartCoroutine(SetSanityCoroutine(newSanityLevel));
	}
	
	IEnumerator SetSanityCoroutine(float newSanityLevel){
		sanityCurrentlyScripted = true;
		// The duration is read here, so SetScriptedTime only affects later calls. With a duration
		// of 0 the loop never runs and sanity jumps straight to the target.
		float endTime = Time.time + SetSanityIncreaseTime;
		float startTime = Time.time;
		float deltaSanity = newSanityLevel - sanity;
		float startSanity = sanity;
		while (endTime > Time.time) {
			float fraction = (Time.time -startTime)/ SetSanityIncreaseTime;
			sanity = startSanity + deltaSanity * fraction;
			yield return 0;
		}
		sanity = newSanityLevel;
		sanityCurrentlyScripted = false;
	}

}
