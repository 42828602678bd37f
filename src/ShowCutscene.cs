/*
 * Plays the movie and attached audio full-screen, scaled to fit, and loads Level01 when the movie
 * stops or Jump is pressed.
 */
using UnityEngine;

public class ShowCutscene : MonoBehaviour {
	public MovieTexture movie;
	void Start() {
		movie.Play();
		audio.Play();
	}
	
	
	void Update() {
		if(!movie.isPlaying || Input.GetButtonDown("Jump")) {
			Application.LoadLevel("Level01");
		}
			
	}
	
	void OnGUI() {
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), movie, ScaleMode.ScaleToFit);
	}
	
}
