/*
 * Pickupable item; picking it up adds a battery to the Player's Inventory and destroys it.
 */
using UnityEngine;

public class Battery : Interactive {
	public void Pickup ()
	{
		GameObject.Find("Player").GetComponent<Inventory>().AddBattery();
		Destroy(gameObject);
	}
	
	public override InteractionType GetInteractionType()
	{
		return InteractionType.Pickupable;
	}
}
