using UnityEngine;

//plays the handle/lever sound when raised
public class raiseHandSound : MonoBehaviour {
	//hold the handle/lever sound
	public AudioClip sound;
	//holds the audiosource component
	private AudioSource audioSource;
	
	//sets the base volume to 1
	public float volume = 1.0f;
	
	//called when an object is triggered
	public void raise(){
		//set the audio source to the object component, so we can play sounds
		audioSource = (AudioSource)gameObject.GetComponent("AudioSource");
		//set minumum distance
		audioSource.minDistance = 1.0f;
		//set a max distance for level clarity
		audioSource.maxDistance = 500.0f;
		//set the clip
		audioSource.clip = sound;
		//set the volume
		audioSource.volume = volume;
		//play that baby
		audioSource.Play();
	}
}
