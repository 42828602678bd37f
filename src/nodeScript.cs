/*
 * Builds and draws a waypoint graph in the scene view. While AutoConnect is on, each gizmo pass
 * links this node to every other waypoint-tagged object it has an unblocked line to. Start turns
 * AutoConnect off, so links stop being recomputed in play mode.
 */
using UnityEngine;

public class nodeScript : MonoBehaviour {
	public GameObject[] connectedNodes;
	public bool AutoConnect = true;

	// Use this for initialization
	void Start () {
		AutoConnect = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnDrawGizmos()
	{
				if (AutoConnect) 
				{
						// 3 << 9 sets bits 9 and 10, so the inverted mask makes the linecasts
						// ignore those two layers.
						int layerMask = ~(3 << 9);	//make it so it ignors the waypoints	
						GameObject[] connectablePoints = GameObject.FindGameObjectsWithTag("waypoint");
						
						int connectableCount = 0;
						foreach(GameObject point in connectablePoints) 
						{										//counts connectable waypoints
								if(point != this.gameObject) if(!Physics.Linecast(transform.position, point.transform.position, layerMask))
								{connectableCount++;}
						connectedNodes = new GameObject[connectableCount]; 
						}
						
						// The first pass counts the matches and the second fills the array in the
						// same order using the same test.
						connectableCount = 0;
						foreach(GameObject point in connectablePoints) 					//finds connectable waypoints
						{
								if(point != this.gameObject) if(!Physics.Linecast(transform.position, point.transform.position, layerMask))
								{
										connectedNodes[connectableCount] = point;
										connectableCount++;
						}
			}
		}
		Gizmos.DrawIcon(transform.position, "waypoint.png");
		foreach(GameObject point in connectedNodes)
		{
				Gizmos.DrawLine(transform.position, point.transform.position);
		}
	}
}
