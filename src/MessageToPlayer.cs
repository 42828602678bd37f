using UnityEngine;
using System.Collections;
/***
 * This class fades in a message to the user, which can contain one or several of:
 *   Text
 *   Image
 *   Sound
 *   
 *   Two common way to show the message, manually or automatic
 *   
 *   Show automatically:
 *   StartCoroutine(FadeMessageInAndOut());
 *   
 *   Functions for showing manually are otherwise:
 *   StartCoroutine(FadeMessageIn());
 *   StartCoroutine(FadeMessageOut());
 */
public class MessageToPlayer : MonoBehaviour {
	public Color MessageColor = Color.white; //The maximum opacity of the message
	public float FadeInTime = 1.0f; //The time it takes for the message to fade in
	public float StayTime = 1.0f; //The time the message stays after it has faded in
	public float FadeOutTime = 1.0f; //The time it takes to fade out the message
	
	protected Color _currentColor; //the current opacity of the message
	
	public GUISkin skin; 
	
	private float fadedInAt; //time at which the fade-in started
	private bool isFading; //are we already performing the fading

	// Use this for initialization
	void Awake ()
	{
		_currentColor = MessageColor;
		// Messages start fully transparent but keep the colour's RGB; only alpha is animated.
		_currentColor.a = 0;
	}
	/// <summary>
	/// Shows the message for an automatic sequense of fadein, wait and fadeout.
	/// For more specific actions use the other Coroutines provided.
	/// </summary>
	/// <returns>
	/// The int is for the IEnumerator to return correctly
	/// </returns>
	public IEnumerator FadeMessageInAndOut()
	{
		// Guards against overlapping automatic sequences; a call while one runs does nothing and
		// finishes after one frame.
		if(!isFading)
		{
			isFading = true;
			yield return StartCoroutine(FadeMessageIn());
			yield return new WaitForSeconds(StayTime);
			yield return StartCoroutine(FadeMessageOut());
			isFading = false;
		}
		else
		{
			yield return 0;
		}
	}
	/// <summary>
	/// Fades in the message over FadeInTime seconds.
	/// The int is only for the IEnumerator to work right
	/// </summary>
	/// <returns>
	/// The message as an IEnumerator
	/// </returns>
	public IEnumerator FadeMessageIn()
	{
		var startTime = Time.time;
		// Recorded so FadeMessageOut can hold the message for its full stay time after an early
		// removal.
		fadedInAt = Time.time;
		// A FadeInTime of zero skips the loop and jumps straight to full alpha, avoiding division
		// by zero.
		while(startTime + FadeInTime>Time.time)
		{
			// Linear ramp, e.g. halfway through a 1 second fade with max alpha 0.8 gives 0.4.
			_currentColor.a = MessageColor.a * (Time.time - startTime)/FadeInTime;
			yield return 0;
		}
		// Snaps to the exact target because the last frame inside the loop is usually short of it.
		_currentColor.a = MessageColor.a;
	}
	/// <summary>
	/// Fades the message out.
	/// </summary>
	/// <returns>
	/// The out as an IEnumerator.
	/// </returns>
	public IEnumerator FadeMessageOut()
	{
		//if the message is removed too early, we need to wait
		if(Time.time - fadedInAt < StayTime+FadeInTime)
			yield return new WaitForSeconds(StayTime+FadeInTime-(Time.time - fadedInAt));
		// With FadeOutTime of zero the loop is skipped and alpha goes straight to zero below.
		var startTime = Time.time;
		while(startTime + FadeOutTime>Time.time)
		{
			// Mirror of the fade-in: alpha falls linearly from its maximum to zero.
			_currentColor.a = MessageColor.a * (1-(Time.time - startTime)/FadeOutTime);
			yield return 0;
		}
		_currentColor.a = 0;
	}
}
