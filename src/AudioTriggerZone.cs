/*
 * Starts or stops an assigned AudioSource when a collider with a chosen tag enters this trigger
 * zone. Each entering object's tag is matched against triggerGameObj. On a match,
 * triggerSoundSource sets the volume, then plays (StartSound) or stops (StopSound) the source,
 * unless a cooldown of triggerDisableTime seconds is still running. A door sounds once per stay:
 * hittingWall is set when it enters and cleared when it leaves.
 */
using UnityEngine;

public class AudioTriggerZone : MonoBehaviour {
	public enum WhoShouldTrigger { Player, Enemy, PlayerAndEnemy, Door , WheelChair, All }
	public enum TriggerType { StartSound, StopSound }
	public WhoShouldTrigger triggerGameObj;
	public TriggerType trigger;
	public AudioSource audioSource;
	public bool triggerEnabled = true;
	public AudioClip audioClip;
	public float triggerSoundVolume = 1.0f;
	public float triggerDisableTime;
	public bool TriggerOnlyOnce;
	private float timer;
	private BackgroundSounds bgSoundScript;
	private bool hittingWall;
	void OnDrawGizmos()
	{
		Gizmos.DrawIcon(transform.position, "soundicon.png");	
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider collider)
	{	
		if(triggerEnabled)
		{
		// Each branch fires only for its own tag, when the zone is set to that tag, to
		// PlayerAndEnemy (players and enemies) or to All.
		if(collider.tag == "Player" && (triggerGameObj == WhoShouldTrigger.Player || triggerGameObj == WhoShouldTrigger.PlayerAndEnemy || triggerGameObj == WhoShouldTrigger.All)){
			if(audioSource)
				triggerSoundSource();
		}
		if(collider.tag == "Enemy" && (triggerGameObj == WhoShouldTrigger.Enemy || triggerGameObj == WhoShouldTrigger.PlayerAndEnemy || triggerGameObj == WhoShouldTrigger.All)){
			if(audioSource)
				triggerSoundSource();
		}
		if(collider.tag == "WheelChair" && (triggerGameObj == WhoShouldTrigger.WheelChair || triggerGameObj == WhoShouldTrigger.All)){
			if(audioSource)
				triggerSoundSource();
		}
		if(collider.tag == "door" && (triggerGameObj == WhoShouldTrigger.Door || triggerGameObj == WhoShouldTrigger.All)){
			if(!hittingWall)
			{
				if(audioSource)
				triggerSoundSource();
				hittingWall = true;
			}
		}
		}
		
	}
	
	void OnTriggerExit(Collider collider)
	{
		// A door leaving the zone re-arms its sound, in Door mode as in All.
		if(collider.tag == "door" && (triggerGameObj == WhoShouldTrigger.Door || triggerGameObj == WhoShouldTrigger.All) && hittingWall){
			hittingWall = false;
		}
		
	}
	
	void triggerSoundSource(){
		audioSource.volume = triggerSoundVolume;
		// timer starts at 0, so the first trigger passes; with triggerDisableTime 2, a trigger at
		// time 10 blocks further ones until after time 12.
		if(Time.time>timer)
		{
			if(trigger == TriggerType.StartSound && !audioSource.isPlaying){
			audioSource.Play ();
			}
			if(trigger == TriggerType.StopSound && audioSource.isPlaying){
				audioSource.Stop ();	
			}
			// Only a trigger that gets past the cooldown counts here, so a TriggerOnlyOnce zone
			// shuts off after its first effective firing.
			if(TriggerOnlyOnce)
			{
				triggerEnabled = false;
			}
			timer = Time.time+triggerDisableTime;
		}
	}

}
