/*
 * Interactive door that loads levelToLoad once Unlock has been called; until then, using it fades
 * the Hint on the same object in and out.
 */
using UnityEngine;

public class SecurityDoor : Interactive {
	
	private bool locked = true;
	public string levelToLoad;
	private Hint keyHint;
	// Use this for initialization
	void Start () {
		keyHint = GetComponent<Hint>();
	}
	
	
	public void Unlock()
	{
		locked = false;
	}
	
	public override InteractionType GetInteractionType()
	{
		return InteractionType.SecurityDoor;	
	}
	public void PerformInteraction()
	{
		if(locked)
		{
			StartCoroutine(keyHint.FadeMessageInAndOut());
		}
		else
		{
			Application.LoadLevel(levelToLoad);	
		}

	}
}
