/*
 * On Pickup, adds a new AudioSource to this object and plays sound through it at volume.
 */
using UnityEngine;

public class SoundWhenPickUp : MonoBehaviour {
	public AudioClip sound;
	private AudioSource audioSource;
	public float volume = 1.0f;
	public void Pickup ()
	{
		audioSource = (AudioSource) gameObject.AddComponent("AudioSource");
		audioSource.clip = sound;
		audioSource.volume = volume;
		audioSource.Play();
		Debug.Log("picked Up");
	}
}
