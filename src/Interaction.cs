using UnityEngine;

/// <summary>
/// Finds an Interactive in front of the camera and dispatches on its type when the Interaction
/// button is pressed.
/// </summary>
public class Interaction : MonoBehaviour
{
		public float maxDistanceToObject = 0.5f;
		public float RadiusOfSphereCast = 0.5f;

		private Transform trans;
		private Interactive currentInteractiveObject;
		private bool lockedOn;

		private MouseInput mouseInput;

		public bool LockedOn {
				get {
						return lockedOn;
				}
		}

		// Use this for initialization
		void Start () {
				trans = transform.Find ("Main Camera").GetComponent<Transform> ();
				mouseInput = GetComponent<MouseInput>();
		}

		public Interactive.InteractionType GetCurrentInteractiveType ()
		{
				if (currentInteractiveObject) {
						return currentInteractiveObject.GetInteractionType ();
				} else {
						return Interactive.InteractionType.NotDefined;
				}
		}
		// Update is called once per frame
		void Update () { 
				if (Input.GetKey (KeyCode.Escape)) {
						Application.Quit ();
				}	
				// Releasing the button drops the lock and frees walking again.
				if (Input.GetButtonUp ("Interaction")) {
						lockedOn = false;
						SendMessage ("DisableWalkLock");
				}

				RaycastHit hit;
				
				// If a plain ray hits something non-interactive first, the target is cleared.
				// Objects behind walls cannot be used.
				if(Physics.Raycast(trans.position, trans.forward, out hit, maxDistanceToObject) && hit.transform.GetComponent<Interactive>() == null)
				{
						// there is no interactive object, can only be a wall
						currentInteractiveObject = null;
						return;
				}
				if (!lockedOn) {
						RaycastHit[] hits;
						// The sphere cast is wider than a ray, so small objects are easier to
						// target. The first Interactive hit wins.
						hits = Physics.SphereCastAll(trans.position, RadiusOfSphereCast, trans.forward, maxDistanceToObject);
					currentInteractiveObject = null;
	
					RaycastHit currentHit = new RaycastHit();
					foreach (RaycastHit h in hits) {
							//check if there is one interactive, if thats the case you can leave the loop. otherwise if one interactive is found,
							//then the value of currentHit is overwritten with process every time, although the object is always the same
							if(currentInteractiveObject = h.transform.GetComponent<Interactive>())
							{
									currentHit = h;
									// you can leave the loop
									break;
							}

					}	
				
						if (currentInteractiveObject == null) {
								return;
						}
						if (Input.GetButtonDown ("Interaction")) {
								switch (currentInteractiveObject.GetInteractionType ()) {

						case Interactive.InteractionType.Pickupable:
								currentInteractiveObject.SendMessage ("Pickup");
								break;
						case Interactive.InteractionType.Pushable:
								// Pushing locks walking to the object and passes the look delta as
								// the push input.
								SendMessage ("EnableWalkLock", currentInteractiveObject.transform);
								currentInteractiveObject.SendMessage ("PerformInteraction", mouseInput.GetDeltaLookInput());
								break;
						case Interactive.InteractionType.SecurityDoor:
								currentInteractiveObject.SendMessage ("PerformInteraction");
								break;
						case Interactive.InteractionType.LevelExit:
								currentInteractiveObject.SendMessage ("PerformInteraction");
								break;
						case Interactive.InteractionType.NotDefined:
								break;
						default:
								break;
						}

				}
				}
				else {
						// While locked on, a pushable is pushed every frame with the look input,
						// without searching for a new target.
						if (currentInteractiveObject.GetInteractionType () == Interactive.InteractionType.Pushable) {
								currentInteractiveObject.SendMessage ("PerformInteraction", mouseInput.GetDeltaLookInput());
						}
				}
		}
}
