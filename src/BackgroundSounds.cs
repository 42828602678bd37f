using UnityEngine;

//this code plays spooky sounds when triggered
//creepiness!!!!!
public class BackgroundSounds : MonoBehaviour {
	//this holds the audio components
	private AudioSource[] audioSources;
	
	//background sound
	private AudioSource bgSound;

	//background sweep
	private AudioSource bgSweepSound;
	
	//background boom
	private AudioSource bgBoomSound;
	
	//array of sweep sounds - they are creaks, clangs, screeches, scratches, anything! just has to be audio added to this array
	public AudioClip[] sweepSounds;	

	//boom sound - has to be a boom!!
	public AudioClip boomSound;	

	//ambient background noise, scary dark noise
	public AudioClip darkAmbientClip;	

	//bools to let us know if we want sweeps or boom sounds to be played - default is false
	public bool sweepsEnabled;
	/// <summary>
	/// Both flags are checked on every frame, so switching one on at runtime takes effect straight
	/// away.
	/// </summary>
	public bool boomsEnabled;

	//how long to wait between sweeps
	public float timeBetweenSweeps = 10.0f;

	//how long to wait between booms
	public float timeBetweenBooms = 1.0f;	

	//volume level of boom
	public float boomVolume = 1.0f;	

	//volume level of sweep sounds
	public float sweepVolume = 1.0f;
	
	//timer variable - just keeps track of time that has passed and interva - time between sweeps
	private float sweepTimer;
	
	//timer variable - just keeps track of time that has passed and interval - time between booms
	private float boomTimer;
	
	/// <summary>
	/// This object needs at least three AudioSources, in the order ambient, sweep, boom; with
	/// fewer, the indexing below throws.
	/// </summary>
	void Start () {
		//collect the audio sources attached to this object
		audioSources = GetComponents<AudioSource>();
		
		//setting background sound to the AudioSource which has one audio clip - ambient sound
		bgSound = audioSources[0];	
		
		//setting background sweep sound to the next AudioSource which will contain the sweep sounds
		bgSweepSound = audioSources[1];	
		
		//setting the volume of the sweep - since all are different we want to restict with a client side uniform volume
		bgSweepSound.volume = sweepVolume;	
		
		//setting background boom sound  to the AudioSource which has a boom sound
		bgBoomSound = audioSources[2];	
		
		//setting the volume of the boom
		bgBoomSound.volume = boomVolume;
			
		//this block functions a bit differently from the sections above
		//here we are setting the properties of the instance of the AudioSource
		
		//for the bg ambience, we want it to loop, set the clip and start playing
		bgSound.loop = true;	
		// The ambient clip is set and played only here, so changing darkAmbientClip later has no
		// effect.
		bgSound.clip = darkAmbientClip;	
		bgSound.Play();	

		//not going to loop the following sounds, so we set it to false
		bgSweepSound.loop = false;
		
		// Looping is off so that isPlaying turns false when a clip ends, which Update relies on to
		// schedule the next sound.
		bgBoomSound.loop = false;

	}


	/// <summary>
	/// Both timers start at zero, so the first sweep and the first boom play on the first enabled
	/// frame. After that, the gap counts from when a clip starts, not when it ends; for example,
	/// with a 12 s clip and 10 s spacing, the next sweep plays right after the current one ends.
	/// </summary>
	void Update () {	
		//if the sweepEnabled bool is true...
		if(sweepsEnabled) {
			//if the bgSweepSound is not playing any clip...
			if(!bgSweepSound.isPlaying) {
				//debug call to let us know this got executed for this instance
				print("sweepEnabled");

				//if the time passed is more than the sweeptimer + the timer which is set to timeBetweenSweeps (which is the same as saying I want sweep sounds every x seconds)
				if(Time.time > sweepTimer) {
					//debug call to let us know this got executed for this instance
					print("playing sweep sound");
					
					//randomly choose a sweepsound from the the array
					//the integer Random.Range, http://unity3d.com/support/documentation/ScriptReference/Random.html,
					//excludes its max, so the index stays below sweepSounds.Length
					bgSweepSound.clip = sweepSounds[Random.Range(0, sweepSounds.Length)];
					
					//now that we've selected the clip, play it
					bgSweepSound.Play();	
									
					//reset the timer variable sweeptimer with the current time, plus some for the next set of sweeps
					sweepTimer = Time.time + timeBetweenSweeps;	
				}
			}
		}
		
		//if the boomsEnabled bool is true...
		if(boomsEnabled) {
			//if the bgBoomSound is not playing any clip...
			if(!bgBoomSound.isPlaying) {
			
				//if the time passed is more than the boomtimer (which is the same as saying I want a boom sound every x seconds)
				if(Time.time > boomTimer) {
					//select a boom sound
					bgBoomSound.clip = boomSound;	
					
					//now that we've selected the clip, play it
					bgBoomSound.Play();	
					
					//reset the timer variable boomtimer with the current time, plus some for the next boom
					boomTimer = Time.time + timeBetweenBooms;
					
				}
			}
		
		}
	}
}
