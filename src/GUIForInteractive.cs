/*
 * Draws a square icon at screen centre for the kind of interactive object that the Interaction
 * component reports. SecurityDoor reuses the level-exit texture, and other types draw nothing.
 */
using UnityEngine;

public class GUIForInteractive : MonoBehaviour {
	public Texture2D GUITexPushable;
	public Texture2D GUITextMovable;
	public Texture2D GUITexPickupable;
	public Texture2D GUITexLevelExit;
	public float iconRelativeSize = 0.1f;
	
	private Interaction interactionScript;
	private Rect iconRect;
	void Start () {
		interactionScript = GetComponent<Interaction>();
		float iconHeight = Screen.height * iconRelativeSize;
		// Each side of the icon is iconRelativeSize times the screen height; at 1080 px and 0.1
		// that is 108 px, shifted back by half on each axis to centre it.
		iconRect = new Rect(Screen.width*0.5f - iconHeight*0.5f, Screen.height*0.5f - iconHeight*0.5f, iconHeight, iconHeight);
	}
	
	void OnGUI () {
		switch(interactionScript.GetCurrentInteractiveType())
		{
			case Interactive.InteractionType.Pickupable:
			GUI.DrawTexture(iconRect, GUITexPickupable);
			break;
			case Interactive.InteractionType.Pushable:
			GUI.DrawTexture(iconRect, GUITexPushable);
			break;
			case Interactive.InteractionType.LevelExit:
			GUI.DrawTexture(iconRect, GUITexLevelExit);
			break;
			case Interactive.InteractionType.SecurityDoor:
			GUI.DrawTexture(iconRect, GUITexLevelExit);
			break;
			
			
		}
	}
}
