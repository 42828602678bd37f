/*
 * Shows the start screen scaled to fit, and loads the cutscene level when Jump is pressed.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {
	public Texture2D startScreen;


	void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), startScreen, ScaleMode.ScaleToFit);
	}
	
	void Update()	{
		if (Input.GetButtonDown("Jump")) {
					Application.LoadLevel("Level00-cutscene");
				}
	}
}
