using UnityEngine;

//plays sound assigned to soundObject
//if there is no soundObject assigned it will find the one on the MainEnemy (in this version of the game assets) which should be the Bassoon
public class EnemySound : MonoBehaviour {
	//the source of sound
	public AudioSource audioSource;
	
	//good code practice is to segregate data and logic - for this reason we need an array of clips to choose from (which contain the data for the sounds to be played, as well as the script to play a random clip
	public AudioClip[] audioClips;

	//this is used to stop the squeak sound
	private bool playSound;

	//can be used, for example, to turn off sounds in the room you're in
	public bool triggerEnabled = true;
	
	
	//draws an icon to show where the object is - rendering
	void OnDrawGizmos (){
		//draws a blue flag at point of interest for proper level composition
		Gizmos.DrawIcon (transform.position,"soundicon.png");  	 
	}

	//runs once at the start of the game, will assign the sound object to the one attached to the MainEnemy
	void Start (){
		//in case the object is not set
		if (audioSource == null){
			//try to set it from a search
			audioSource = (AudioSource)GameObject.Find("MainEnemy").GetComponent("AudioSource");
		}
	}
	
	//runs once per frame
	void Update (){		
		//if an audioSource assigned
		if(audioSource != null){			
			//if it is not playing, and the playsound bool is true...
			if(!audioSource.isPlaying && playSound){
				//select an audio clip randomly, this is for variation in sound farts, squeaks, animal sounds
				//the index number for the AudioClip array is drawn from 0 up to, not including, the length of the array
				audioSource.clip = audioClips[Random.Range(0, audioClips.Length)];
				//play the sound
				audioSource.Play();
			}
			
			//if it is playing but the playsound bool is false...
			if(audioSource.isPlaying && !playSound){
				//stop playing the sound
				audioSource.Stop();
			}
		}
	}
	
	//this runs at runtime
	void OnTriggerEnter(Collider collider){
		//if the triggerEnabled bool is true and we are hit with the Enemy
		if(triggerEnabled && collider.tag == "Enemy"){
			//if the the playsound bool is true, make it false
			if(playSound) {
				// Each Enemy trigger entry flips the flag, so the first entry starts playback and
				// the second one stops it.
				playSound = false;
			//else make it true
			} else {
				// Update then picks a random clip, for example 0.99 * 3 clips gives index 2. If
				// the clip array is empty, this throws when indexing.
				playSound = true;
			}
		}
		
			
	}
}
