/*
 * Damages the Player-tagged object when it lies within 45 degrees of this object's forward
 * direction and within attackDistance. Hits are spaced by interval seconds: a flag is raised once
 * the interval passes and cleared on each hit.
 */
using UnityEngine;

public class Attack : MonoBehaviour {
	public float damage;
	public float interval;
	public float attackDistance;
	float	lastAttack;
	bool canAttack;
	// Use this for initialization
	void Start () {
		lastAttack = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time - lastAttack > interval)
		{
			canAttack = true;
		}
		RaycastHit hit;
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		Vector3 toOther = GameObject.FindGameObjectWithTag("Player").transform.position - transform.position;
		toOther = toOther.normalized;
		float angle = Vector3.Angle(fwd, toOther);
		if(angle < 45)
		{
		// The ray points at the Player and stops at the first collider within attackDistance, so
		// anything standing in between blocks the attack.
		if(Physics.Raycast(transform.position, toOther, out hit, attackDistance))
		{
			//enemy sees player
			GameObject player = hit.transform.gameObject;
			if(player.tag == "Player" && canAttack)
			{
				lastAttack = Time.time;
				canAttack = !canAttack;
				//attack player
				player.GetComponent<DamageSystem>().takeDamage(damage);  
			}
		}
		}
	}
}
