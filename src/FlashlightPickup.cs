/*
 * Pickupable flashlight that keeps doorToOpen locked until it is picked up. Picking it up unlocks
 * the door, gives the Player a flashlight and refills Sanity to its maximum. It also sets
 * tutorial.nextTip to 4, hides this object and removes its parts, then destroys it after a
 * zero-second wait.
 */
using UnityEngine;
using System.Collections;
public class FlashlightPickup : Interactive {
	public InteractiveOnHinges doorToOpen;
	private Hint hint3;
	private Hint hint4;
	void Start () {
		doorToOpen.locked = true;
		}
	public override InteractionType GetInteractionType()
	{
		return InteractionType.Pickupable;	
	}
	public void Pickup()
	{
		StartCoroutine(PickupCoroutine());
	}
	IEnumerator PickupCoroutine () {
		doorToOpen.locked = false;
		GameObject.Find("Player").GetComponent<Inventory>().AddFlashlight();
		Sanity playerSanity = GameObject.Find("Player").GetComponent<Sanity>();
		playerSanity.SetSanity(playerSanity.MaxSanity);
		renderer.enabled = false;
		Destroy(collider);
		foreach(Transform child in transform)
		{
			Destroy(child.gameObject);	
		}
		tutorial.nextTip = 4;
		yield return new WaitForSeconds(0);
		Destroy(gameObject);	
	}
}
