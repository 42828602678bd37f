/*
 * On the player's first entry, plays the attached sound and activates enemy1, then drains player
 * sanity by 2 per second until it is 1 or below; a second later it activates enemy2 at a fixed
 * spot.
 */
using UnityEngine;

public class EndTrigger : MonoBehaviour
{
	public EnemyScript enemy1;
	public EnemyScript enemy2;
	public Sanity playerSanity;
	
	/// <summary>
	/// 0 means not triggered, a positive value is the trigger time, and -1 means enemy2 has been
	/// released; the drain runs in both nonzero states.
	/// </summary>
	private float endActivated = 0;
	
	void Start ()
	{
		playerSanity = GameObject.FindGameObjectWithTag("Player").GetComponent<Sanity>();
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player" && endActivated == 0) {
			GetComponent<AudioSource>().Play();
			endActivated = Time.time;
			enemy1.Activated = true;
		}
	}
	
	void Update()
	{
		if(endActivated != 0)
		{
			if(playerSanity.sanity > 1) {
				playerSanity.sanity -= Time.deltaTime * 2;
			}
		}
		if(endActivated > 0 && Time.time - endActivated > 1) {
			endActivated = -1;
			enemy2.Activated = true;
			enemy2.transform.position = new Vector3(20, 5.5f, 11);
		}
	}
}
