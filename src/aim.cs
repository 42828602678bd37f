/*
 * Draws the crosshair texture at its own size, centred on screen.
 */
using UnityEngine;

public class aim : MonoBehaviour {
	public Texture2D aimTex;

	void OnGUI(){
		GUI.DrawTexture(new Rect ((Screen.width/2) - (aimTex.width/2), (Screen.height/2) - (aimTex.height/2), aimTex.width, aimTex.height), aimTex);
	}
}
