/*
 * Plays a footstep once grounded travel exceeds footStepInterval, and a landing thud on the first
 * grounded frame after being airborne. It uses this object's own CharacterController and its first
 * two AudioSources, steps first and landing second.
 */
using UnityEngine;

public class PlayerSounds : MonoBehaviour {


	private float steplength;


	
	public float footStepInterval = 3;
	public bool running = false;
	private Random random;

	private Vector3 oldPos = Vector3.zero;
	private Vector3 currentPos = Vector3.zero;
	private float walkDistance;
	private AudioSource[] audioSources;
	private AudioSource footSound;
	private AudioSource landingSound;
	public AudioClip[] footSteps;
	public AudioClip landingSoundClip;
	public float landingVolume = 0.50f;
	
	private CharacterController	controller;
	private bool playerJumping;
	// Use this for initialization
	
	void Start () {
		
		audioSources = gameObject.GetComponents<AudioSource>();
		footSound = audioSources[0];
		// Index 1 requires a second AudioSource on this object.
		landingSound = audioSources[1];
		
		
		oldPos = gameObject.transform.position;
		controller = (CharacterController) gameObject.GetComponent("CharacterController");
	}
	
	// Update is called once per frame
	void Update () {
		currentPos = gameObject.transform.position;
		if (walkDistance > footStepInterval)
		{
			footSound.clip = footSteps[Random.Range(0, footSteps.Length)];
			
			footSound.Play();
			footSound.pan = 1.0f;
			walkDistance = 0f;
		}
		if (controller.isGrounded)
		{ 
			walkDistance += Vector3.Distance(currentPos, oldPos);

			if (playerJumping)
			{ // player has jumped and landed again, play landing thud
				
				print("player landed");
				landingSound.clip = landingSoundClip;
				// Landing volume and pitch are set on every landing, so a runtime change to
				// landingVolume takes effect on the next one.
				landingSound.volume = landingVolume;
				landingSound.pitch = 0.8f;
				landingSound.Play();
				playerJumping = false;
			}
		}
		else 
		{
			playerJumping = true;
		}
		// oldPos is updated every frame, so distance moved in the air never counts toward a step.
		oldPos = currentPos;
	}
}
