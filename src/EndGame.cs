/*
 * Level exit that, on interaction, fades the screen to black over fadeOutTime seconds through the
 * CutsceneCameraBlack on the same object, then loads the game-over level.
 */
using UnityEngine;
using System.Collections;

public class EndGame : Interactive
{
	CutsceneCameraBlack blackScript;
	bool activated = false;
	
	public float fadeOutTime = 2f;
	
	void Start()
	{
		blackScript = GetComponent<CutsceneCameraBlack>();
	}
	
	public override Interactive.InteractionType GetInteractionType() {
		return InteractionType.LevelExit;
	}
	
	public void PerformInteraction()
	{
		// The flag is never reset, so repeated interactions start no second fade.
		if(!activated)
		{
			activated = true;
			StartCoroutine(FadeToBlack());	
		}
	}
	
	IEnumerator FadeToBlack()
	{
		float startTime = Time.time;
		while( startTime + fadeOutTime > Time.time )
		{
			// Example: with fadeOutTime 2, one second in gives blackness 0.5.
			blackScript.amountOfBlackness = (Time.time - startTime)/fadeOutTime;
			yield return 0;
		}
		
		Application.LoadLevel("LevelGameOver");
	}
}
