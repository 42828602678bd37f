using UnityEngine;
/***
 * This script is used to determine the players start position.
 */
public class LevelEntrance : MonoBehaviour {
	
	/// <summary>
	/// Shows a blue sphere in the editor to mark where the player will start.
	/// </summary>
	void OnDrawGizmos()
    {
		Gizmos.color = new Color(0,0,1,.5f);
		Gizmos.DrawSphere(transform.position, 1.0f);
    }
}
