/*
 * When the Player enters, this trigger zone retunes the reverb filter on the FeetSound object.
 * dryLevel is always applied, but reverbPreset only when usePreset is set. With playOnlyOnce, the
 * zone disables itself after its first use.
 */
using UnityEngine;

public class ChangeReverb : MonoBehaviour {
	public AudioReverbFilter reverbFilter;
	public AudioReverbPreset preset;
	public bool usePreset;
	public float dryLevel;
	public bool triggerEnabled = true;
	public bool playOnlyOnce = true;
	void OnDrawGizmos()
	{
		Gizmos.DrawIcon(transform.position, "reverbzone.png");	
	}
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if(collider.tag == "Player"&& triggerEnabled){
			reverbFilter = (AudioReverbFilter) GameObject.Find("FeetSound").GetComponent("AudioReverbFilter");
			if(usePreset){
			reverbFilter.reverbPreset = preset;
			reverbFilter.dryLevel = dryLevel;
			}
			else{
				reverbFilter.dryLevel = dryLevel;
			}
			if(playOnlyOnce)
			{
				triggerEnabled = false;
			}
		}
		
	}
}
