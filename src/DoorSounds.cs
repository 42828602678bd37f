using UnityEngine;
using System.Collections;

//deals with door opening and closing, player trigger sounds (non-enemy), and other door sounds
public class DoorSounds : MonoBehaviour {
	
	//holds the audioobjects - since a door actually has more than one audio clip playing at some points, we can't always decide by index and need to have them both, this holds those both
	private AudioSource[] audioSources;
	
	//sound source for the open and close and hit sounds
	private AudioSource openCloseAudio;
	
	//sound source for the creaking sounds
	private AudioSource creakingSound;
	
	//the clips that will be used for the open and close sounds
	public AudioClip[] audioClips;	

	//the clip that will be used for the creaking sounds	
	public AudioClip creakingClip;	

	//bool to show whether the door is open or closed
	private bool dooropen;
	
	//door velocity var
	public float doorVel;						
	
	//the hingejointObj class instance
	public InteractiveOnHinges hinges;

	//lastVelocity variable
	private float lastVel;
	
	
	////inspector variables used to tweak things
	//volume for creaking sounds
	public float creakingVol = 1.0f;

	//used to figure out a volume for our sound
	public float minDoorVel = 0.12f;			

	//used to figure out a volume for our sound	
	public float maxDoorVel = 0.23f;	

	//volume for doors and hits
	public float closeVol = 0.8f;		

	//volume for the open sound
	public float openVol = 0.4f;	
	
	//max pitch for doors - 2 is also used to double, which is how it works with pitch (negative values just invert the clip
	public float maxPitch = 2.0f;					

	// Use this for initialization
	//used a combination of the init method from the UnityAPI and custom calls to things within the method
	void Start () {
		//destructures the array of AudioSources and assigns to the ones we named
		audioSources = GetComponents<AudioSource>();
		//the first one will always be our open/close/hit sound
		openCloseAudio = audioSources[0];
		//the second one will always be the creaking sound
		creakingSound = audioSources[1];
		//sets the clip we want to the sound with the creaking sound, since we don't need to do anything else but play it, similar to background sounds, we will set the properties of the AudioSource instance
		creakingSound.clip = creakingClip;
		
		//assigning one of this class's instance variables to be the component
		hinges = (InteractiveOnHinges)GetComponent("InteractiveOnHinges");

	}
	
	//runs at rutime
	void Update () {
		//sets the door velocity so we can play with some volumes, and other sounds
		//if the rigidbody velocity is going downward, we don't want that, in openCloseAudio.volume math below we'll end with a negative number = no sound
		if (rigidbody.angularVelocity.y > 0.0f) {
			//set the doorVel to the velocity of the door, in the y axis.
			doorVel = rigidbody.angularVelocity.y;
		}
		
		//if the door has an attached component hingeJoint
		if (hingeJoint) {
			//if the hingejoint angle is almost closed 
			if (hingeJoint.angle > -1.0f && hingeJoint.angle < 1.0f) {
				//dooropen bool is true, play close sound
				if (dooropen) {
					//set the audio clip to the open/close clip
					openCloseAudio.clip = audioClips[0];
					//set the open close sound
					//figure out what the volume should be
					//the formula here is ((doorvel - mindoorvel)/(maxdoorvel-mindoorvel)) * closevol
					openCloseAudio.volume = (doorVel - minDoorVel) / (maxDoorVel - minDoorVel) * closeVol;
					//if for some reason we're closed and the velocity is negative doorVel - mindoorvel = -x, no sound will be played, if it is too slow, no sound will be played
					if (openCloseAudio.volume == 0) {
						//simple rule bending, just set a small value
						openCloseAudio.volume = 0.3f;
					}
					//if not playing already, play
					if (!openCloseAudio.isPlaying) {
						//start playback
						openCloseAudio.Play();
			
					}
					//the door is closed
					dooropen = false;
				}
			} else {
				//else if the open bool is false not playing - we were closed before
				if (!dooropen) {
					//set the audio clip to the open/close clip
					openCloseAudio.clip = audioClips[1];
					//set the open close sound - note here we use the open vol not the close vol since it is a sound that is the same no matter what
					//set the volume to the openvol
					openCloseAudio.volume = openVol ;	
					
					//if not playing already, play
					if (!openCloseAudio.isPlaying) {
						//start playback
						openCloseAudio.Play();
			
					}
					//the door is now open
					dooropen = true ;
					
					//start the coroutine
					//references: http://unity3d.com/support/documentation/ScriptReference/WaitForSeconds.html
					//and http://unity3d.com/support/documentation/ScriptReference/MonoBehaviour.StartCoroutine.html
					StartCoroutine(WaitForOpenIsDone(creakingClip, 0.10f));
			
				} 
				
			}
		}
	}
	
	//coroutine to sync the door opening and the sound effect
	IEnumerator WaitForOpenIsDone(AudioClip audioclip, float time) {
		//wait the amount added on to the function call
		yield return new WaitForSeconds(time);
		
		//set the volume to the creaking volume
		creakingSound.volume = creakingVol;

		//playback the sound
		creakingSound.Play();
	}
}
