/*
 * Base class for objects the player can act on; each reports its InteractionType.
 */
using UnityEngine;
public abstract class Interactive : MonoBehaviour
{
	public enum InteractionType{Pickupable, Movable, Pushable, LevelExit, SecurityDoor, NotDefined};
	
	public abstract InteractionType GetInteractionType();
	
}
