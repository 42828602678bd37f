/*
 * Draws a full-screen overlay whose opacity follows amountOfBlackness, from clear at 0 to opaque
 * black at 1, for example while EndGame fades the level out.
 */
using UnityEngine;

public class CutsceneCameraBlack : MonoBehaviour {
	public float amountOfBlackness;
	private Texture2D blackStuff;
	private int texSize = 16;
	// Use this for initialization
	void Start () {
		blackStuff = new Texture2D(texSize, texSize, TextureFormat.RGBA32, false);
		for(int i = 0; i < texSize; i++) {
			for(int j = 0; j < texSize; j++) {
				blackStuff.SetPixel(i, j, Color.black);
			}
		}
		blackStuff.Apply();
	}
	
	void OnGUI() {
		// Every pixel is rewritten each GUI call, so a change to amountOfBlackness shows on the
		// next frame, and Lerp clamps, so values above 1 stay fully black.
		Color temp = Color.Lerp(Color.clear, Color.black, amountOfBlackness);
		for(int i = 0; i < texSize; i++) {
			for(int j = 0; j < texSize; j++) {
				blackStuff.SetPixel(i, j, temp);
			}
		}
		blackStuff.Apply();
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackStuff);
	}
}
