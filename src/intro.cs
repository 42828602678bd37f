/*
 * Main menu where Quit always exits. Play sets loading, so a later GUI pass hides Play, shows a
 * LOADING box, hides the cursor and loads Level01.
 */
using UnityEngine;

public class intro : MonoBehaviour {

	public Texture2D back;

	public bool loading = false;
	void OnGUI (){
		// stylizes menu
		GUI.DrawTexture(new Rect (Screen.width/2-250,Screen.height/2-250,500,500), back);
		// quit button
		if (GUI.Button(new Rect (Screen.width/2+2,Screen.height/2-200,100,50), "Quit")) 
		{
			Application.Quit();
		}
		
		if(loading == false)
		{

		// play button
		if (GUI.Button(new Rect (Screen.width/2-102,Screen.height/2-200,100,50), "Play")) 
		{
			loading = true;
		}
		}
		else 
		{
			Debug.Log("Starting game");
			Screen.showCursor = false;

			// plays a "load" box while calling next lvl
			GUI.Box(new Rect (Screen.width/2-102,Screen.height/2-200,100,50), "LOADING");
			Application.LoadLevel("Level01");



		}
	}
}
