/*
 * Declares a MessageToPlayer subtype with no members of its own.
 */
using UnityEngine;

public class Tutorial01_movement : MessageToPlayer {
}
