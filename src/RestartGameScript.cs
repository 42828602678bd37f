/*
 * Shows the end screen. Pressing Jump destroys the Player and LevelLoadController objects, shows
 * the cursor and loads the intro scene.
 */
using UnityEngine;

public class RestartGameScript : MonoBehaviour {

	
	public Texture2D endTex;

	void Update() 
	{
		if (Input.GetButtonDown("Jump")) 
		{
			Destroy(GameObject.Find("Player"));
			Destroy(GameObject.Find("LevelLoadController"));
			Screen.showCursor= true;
			Application.LoadLevel("intro");
		}
	}
	void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), endTex, ScaleMode.ScaleToFit);
	}
}
