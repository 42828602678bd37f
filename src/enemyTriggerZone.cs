/*
 * When the Player enters, activates the EnemyScript on WhatEnemy and gives it WhatWaypoint as its
 * ordered waypoint. If TriggerRoaming is set, it also sets the enemy roaming.
 */
using UnityEngine;

public class enemyTriggerZone : MonoBehaviour {
	
	public GameObject WhatEnemy;
	public GameObject WhatWaypoint;
	public bool TriggerRoaming;

	void OnDrawGizmos()
	{
		Gizmos.DrawIcon(transform.position, "icon.png");
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other){
	
	if (other.tag == "Player" && WhatEnemy!=null){
		if(TriggerRoaming)WhatEnemy.GetComponent<EnemyScript>().roam = true;
		WhatEnemy.GetComponent<EnemyScript>().Activated = true;
		WhatEnemy.GetComponent<EnemyScript>().orderWaypoint = WhatWaypoint;
			
		}
	}
}
