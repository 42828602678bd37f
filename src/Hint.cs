using UnityEngine;
/// <summary>
/// This class is for showing specified pictures relative to the current screen size.
/// Specify height of the picture, where it should end on the screen and iniztially
/// if it is active.
/// 
/// The result will be that the picture is visible, is centered horizontally and 
/// maintains its aspect ratio.
/// </summary>
public class Hint : MessageToPlayer {
	
	private bool hintActive; //define if this hint is active
	private bool hasBeenActivated; //define if it has been triggered before
	
	public Texture2D HintTexture; //The Texture for this hint
	
	/// <summary>
	/// Controlles if this hint need to be activated or if another object can do that.
	/// </summary>
	public bool SelfActivate; 
	
	/// <summary>
	/// Controlles if this hint should only be triggered once. If it isn't it will appear repeatedly if triggered.
	/// </summary>
	public bool OnlyTriggerOnce = true;
	
	/// <summary>
	/// The destroy on activate game object. When/If triggered this object will be deactivated.
	/// </summary>
	public GameObject destroyOnActivate;	
	
	/// <summary>
	/// The distance of the draw rect from the bottom.
	/// </summary>
	public float BottomBorder = 0.05f;
	
	/// <summary>
	/// Height of the picture relative to the screen height
	/// </summary>
	public float RelativeHeight = 0.1f; 
	
	/// <summary>
	/// The draw rectangle
	/// </summary>
	private Rect rect;

	void Start ()
	{
		// The rect is computed once from the screen size at start, so a later resolution change
		// leaves the hint at its old size and position.
		rect = HintUtilities.GetCenterRectFromRelativeSize(RelativeHeight, BottomBorder, HintTexture.height, HintTexture.width);
		if(SelfActivate)
		{
			Activate();
		}
	}
	
	/// <summary>
	/// Activates this hint and starts the fade-in.
	/// </summary>
	public void Activate ()
	{
		// With OnlyTriggerOnce a second activation is ignored entirely, including the deactivation
		// of destroyOnActivate.
		if(OnlyTriggerOnce && hasBeenActivated) return;
		// A fade-in starts only on the transition from inactive to active, so repeated trigger
		// entries do not stack coroutines.
		if(!hintActive)
		{
			StartCoroutine(FadeMessageIn());
		}
		hasBeenActivated = true;
		hintActive = true;
		if(destroyOnActivate != null)
		{
			// The object is only deactivated, not destroyed, despite the field name.
			destroyOnActivate.active = false;	
		}
	}
	
	/// <summary>
	/// Deactivates the hint and starts the fade-out
	/// </summary>
	public void Deactivate ()
	{
		// Fading out is only started when the hint is showing; calling this twice starts one fade.
		if(hintActive)
		{
			StartCoroutine(FadeMessageOut());
		}
		hintActive = false;
	}
	
	/// <summary>
	/// Draws the hint every GUI update
	/// </summary>
	void OnGUI ()
	{
		GUI.skin = skin;
		GUI.color = _currentColor;
		// Drawn every frame even when inactive; visibility relies entirely on the alpha held in
		// _currentColor, which is zero until faded in.
		GUI.DrawTexture(rect, HintTexture);
	}
}
