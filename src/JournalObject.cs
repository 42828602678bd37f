/*
 * Pickupable journal; picking it up passes title and the text asset's contents to the Player's
 * JournalInventory and destroys this object.
 */
using UnityEngine;

public class JournalObject : Interactive {
	
	public TextAsset textFile;
	public string title = "Missing key";

	public void Pickup ()
	{
	
		GameObject.Find("Player").GetComponent<JournalInventory>().addJournal(title, textFile.text);
		Destroy(gameObject);	
	}
	
	public override InteractionType GetInteractionType()
	{
		return InteractionType.Pickupable;
	}
}
