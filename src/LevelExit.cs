/*
 * Interactive exit that loads LevelToLoad when used while unlocked. When used while locked, it
 * records the time so OnGUI shows lockedText centred for five seconds. The default name
 * "undefined" marks an unset target, which is reported as an error instead of loaded.
 */
using UnityEngine;

public class LevelExit : Interactive {
	public Texture2D lockedText;
	public string LevelToLoad = "undefined";
	public bool locked;
	private float showLock = -1000;
	void Start()
	{
		if(LevelToLoad=="undefined") Debug.LogWarning("LevelExit "+gameObject.name+ " do not know which level it should lead to");
	}
	public override InteractionType GetInteractionType()
	{
		return InteractionType.LevelExit;	
	}
	void OnGUI()
	{
		if(Time.time-showLock<5)GUI.DrawTexture(new Rect(Screen.width/2-lockedText.width/2, Screen.height/2-lockedText.height/2, lockedText.width, lockedText.height), lockedText);
	}
	public void PerformInteraction()
	{
		if(!locked)
		{
			if(LevelToLoad=="undefined") {
				Debug.LogError("LevelExit "+gameObject.name+"still don't know which level it should lead to");
			}
			else {
				Application.LoadLevel(LevelToLoad);
			}
		}
		else
		{
			showLock = Time.time;
		}
	}
}
