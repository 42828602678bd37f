/*
 * Keeps itself and the Player alive across scene loads. After each load other than Level01, it
 * removes extra Player-tagged objects and moves the kept player to the position and rotation of
 * the entrance-tagged object.
 */
using UnityEngine;
public class LevelLoadController : MonoBehaviour {
	private string lastLoadedLevel;
	private Transform playerTrans;
	private int playerID;
	// Use this for initialization
	void Start () {
		lastLoadedLevel = Application.loadedLevelName;
		playerTrans = GameObject.Find("Player").transform;
		playerID     = playerTrans.gameObject.GetInstanceID();
		DontDestroyOnLoad(gameObject);
		DontDestroyOnLoad(GameObject.Find("Player"));
	}
	void OnLevelWasLoaded()
	{
		if(Application.loadedLevelName=="Level01") return;
		
		var allPlayers = GameObject.FindGameObjectsWithTag("Player");
		
		// A newly loaded scene may bring its own Player; only the one recorded in Start, matched
		// by instance ID, survives.
		if(allPlayers.Length > 1)
		{
			foreach(var player in allPlayers)
			{
				if(playerID != player.GetInstanceID())
				{
					Destroy(player);
				}
			}
		}
		
		var playerTransGameObject = GameObject.FindGameObjectWithTag("entrance");
		Transform startPosition = null;
		if(playerTransGameObject!=null)
		{
			startPosition = playerTransGameObject.transform;
		}
		
        if (playerTrans != null && startPosition != null)
        {
            playerTrans.position = startPosition.position;
            playerTrans.rotation = startPosition.rotation;
        }
		lastLoadedLevel = Application.loadedLevelName;
	}

}
