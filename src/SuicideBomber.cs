using UnityEngine;

//suicide bomber will run towards the house at high speed, and then explode within range (used for killing the house door)
public class SuicideBomber : MonoBehaviour {

	//internal states of the bomb
	enum BombStates {
		/// <summary>
		/// Inactive waits for the GUI button, Chase closes in on the target and arms the bomb within
		/// range, and Armed detonates it once armedTime has passed.
		/// </summary>
		Inactive,
		Chase,
		Armed,
		Detonating,
	};

	//bomb speed, bigger number = faster
	public float speed;

	//bomb explodes after this number of seconds
	public float armedTime;

	//target to destroy
	public Transform targetToDestroy;

	//internal state of the bomb
	private BombStates state;

	//used to turn chasing on/off. Off by default.
	private bool activated;

	//the time when the bomb will explode 
	private float timeForDetonation;

	//bool to show the bomb is now armed
	private bool isArmed;

	// Use this for initialization
	void Start () {
		//set the bomb to a known initial state
		SetNewState(BombStates.Inactive);
		
		//some rule bendering because often folks do not define a speed in the Inspector
		if (speed <= 0f) {
			//throw up a high profile error, with a stop for good measures
			Debug.LogError("You need to set a speed on the suicide bomber");
			// Debug.Break pauses the editor, but play goes on if resumed, and the bomb then stands
			// still or moves away from the target.
			Debug.Break();
		}

		//some rule bendering because often folks do not define an armedTime in the Inspector
		if(armedTime < 0) {
			//throw up a high profile error, with a stop for good measures
			Debug.LogError("You need to set a armedTime on the suicide bomber");
			// Only negative values are caught here; zero passes this check.
			Debug.Break();
		}

		//some rule bendering because often folks do not define a targetToDestroy
		if(targetToDestroy == null) {
			//throw up a high profile error, with a stop for good measures
			Debug.LogError("You need to specify the target (i.e. the house)");
			// Resuming from here leaves a null target, so the Chase case would throw once the bomb
			// is activated.
			Debug.Break();
		}
	}
	
	// Update is called once per frame
	void Update () {
		//state machine code
		//reference: http://http://wiki.unity3d.com/index.php?title=SimpleStateMachine
		switch(state) {
			case BombStates.Inactive:
				//if actived set the bomb to chase
				if(activated) {
					SetNewState(BombStates.Chase);
				}
				break;

			// Within 3.5 units the bomb stops chasing and arms itself.
			case BombStates.Chase:
				//very simple finite state machine
				//while chasing, if the distance between the bomb and target is 3.5 meters, stop chasing
				if(Vector3.Distance(transform.position, targetToDestroy.position) > 3.5f) {
					//look at our target
					transform.LookAt(targetToDestroy.position);
					//move the bomb along the forward axis acording to speed
					transform.Translate(Vector3.forward * speed * Time.deltaTime);
				}
				else {
					SetNewState(BombStates.Armed);
				}
				break;

			// The isArmed flag makes the detonation time get set only once, on the first frame in
			// this state, and never again after that.
			case BombStates.Armed:
				//if we are not armed, go this route
				if(!isArmed) {
					//this shows the bomb is now armed
					isArmed = true ;
					//set the time for detonation to be now + the time of how long the bomb should remain in armed state 
					timeForDetonation = Time.time + armedTime ;
				}
				//once the time for detonation has passed, detonate
				if(Time.time > timeForDetonation) {
					SetNewState(BombStates.Detonating);
				}
				break;

			// Destroy takes effect at the end of the frame, so the log line prints only once.
			case BombStates.Detonating:
				//debug print to console
				Debug.Log("BOOOOOM");
				//destroy self
				Destroy(this.gameObject);
				break;
			//nothing by default yet
			default:
				break;
		}
	}
	
	/// <summary>
	/// The button is drawn only until it is first pressed; after that the bomb cannot be switched
	/// off again.
	/// </summary>
	void OnGUI() {
		//simple way to activate the bomb, click a button in the gui
		//if not activated
		if (!activated) {
			//and button pressed
			if (GUILayout.Button("Activate Suicide Bomber")) {
				//activate the bomb 
				//this will step it out of the init sstate and set it to chase
				activated = true ;
			}
		}
	}

	//this function sets the new state
	void SetNewState(BombStates newState) {
		// There are no entry or exit actions, so changing state just takes effect on the next
		// Update.
		state = newState;
	}
}
