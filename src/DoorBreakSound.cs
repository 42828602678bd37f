using UnityEngine;

//plays a sound when the door breaks off its joint
public class DoorBreakSound : MonoBehaviour {
	//sound to be played when the door breaks
	public AudioClip sound;
	
	//the source for the sound
	AudioSource audioSource;
	
	//the volume that will be palyed from
	public float volume;
	
	//run when the object is triggered by physics
	void OnJointBreak (){
		//create a new AudioSource component
		audioSource = (AudioSource)gameObject.AddComponent("AudioSource");
		//assign the clip to the audioSource
		audioSource.clip = sound;
		//set the volume
		audioSource.volume = volume;
		//start the clip
		audioSource.Play();
	}
}
