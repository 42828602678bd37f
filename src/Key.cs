/*
 * Pickupable key; picking it up unlocks the LevelExit on the Finish-tagged object, adds a key to
 * the Player's Inventory and destroys this object.
 */
using UnityEngine;

public class Key : Interactive {
	public override InteractionType GetInteractionType()
	{
		return InteractionType.Pickupable;
	}
	public void Pickup ()
	{
		GameObject.FindGameObjectWithTag("Finish").GetComponent<LevelExit>().locked = false;
		GameObject.Find("Player").GetComponent<Inventory>().AddKey();
		Destroy(gameObject);
	}
}
