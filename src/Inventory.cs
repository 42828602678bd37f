/*
 * Holds whether the player has the flashlight and how many batteries they carry, and plays a
 * pickup sound for batteries and keys. It turns the flashlight and battery buttons into calls on
 * the flashLightScript under Main Camera/Hand, which Start must find before any add or reset runs.
 */
using UnityEngine;
using System.Collections;

public class Inventory : MonoBehaviour
{
		public AudioClip sound;
		AudioSource audioSource;
		public int batteryCount;

		flashLightScript flashLight;

		public bool hasFlashLight;

		public float volume = 1.0f;

		public void AddFlashlight ()
		{
				hasFlashLight = true;
				flashLight.Activate();
		}

		public void AddBattery ()
		{
				// The first pickup adds the AudioSource that every later one plays through.
				if (!audioSource)
						audioSource = gameObject.AddComponent<AudioSource> ();
				audioSource.clip = sound;
				audioSource.volume = volume;
				audioSource.Play ();
				batteryCount ++;
		}

		public void AddKey ()
		{
				if (!audioSource)
						audioSource = gameObject.AddComponent<AudioSource> ();
				audioSource.clip = sound;
				audioSource.volume = volume;
				audioSource.Play ();
		}

		public void ResetBattery()
		{
				StartCoroutine(ResetBatteryCoroutine());
		}

		/// <summary>
		/// A battery swap waits for the lowering coroutine, refills the light, spends one battery,
		/// then waits for the raising coroutine. With no batteries nothing happens.
		/// </summary>
		IEnumerator ResetBatteryCoroutine()
		{
				if (batteryCount > 0) {
						yield return StartCoroutine (flashLight.lowerFlashLight ());
						flashLight.ResetBatteryLevel ();
						batteryCount --;
						yield return StartCoroutine (flashLight.raiseFlashLight ());
				}
		}

		// Use this for initialization
		void Start ()
		{
				flashLight = transform.Find ("Main Camera/Hand").GetComponent<flashLightScript> ();
				// A player who starts without the flashlight has it switched off, so it only
				// lights once AddFlashlight activates it.
				if (!hasFlashLight) {
						flashLight.On = false;
				}
		}
	
		// Update is called once per frame
		void Update ()
		{

				if (Input.GetButtonDown ("Flashlight") && hasFlashLight) {
						if (!flashLight.On) {
								flashLight.Activate ();
						} else {
								flashLight.Deactivate ();
						}
				}

				if (Input.GetButtonDown ("UseBattery") && hasFlashLight) {
						ResetBattery ();
				}

		}
}
