/*
 * When the Player enters, this trigger zone sends it a ChangePlayerSpeed message with
 * newMoveSpeed. If ChangeReverb is set, it also applies reverbPreset to the reverb filter on the
 * Player's FeetSound child.
 */
using UnityEngine;

public class ChangePlayerSpeed : MonoBehaviour {
	public float newMoveSpeed = 1.0f;
	public bool ChangeReverb = true;
	public AudioReverbPreset reverbPreset;
	GameObject player;
	AudioReverbFilter feetReverb;
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			player = GameObject.Find("Player");
			feetReverb = player.transform.FindChild("FeetSound").GetComponent<AudioReverbFilter>();
			player.SendMessage("ChangePlayerSpeed", newMoveSpeed);
			if(ChangeReverb)
				feetReverb.reverbPreset = reverbPreset;
		}
	}
}
