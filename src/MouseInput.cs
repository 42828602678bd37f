/*
 * Turns mouse or joystick input into first-person look. Horizontal input yaws this object, and
 * vertical input pitches the child Main Camera within minimumY to maximumY. It pauses while
 * Interaction is locked on, and GetDeltaLookInput hands the raw per-frame axes to other scripts,
 * such as for pushing an object.
 */
using UnityEngine;


[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseInput : MonoBehaviour {
	private float rotationY;
	private float rotationX;
	private Transform cameraTrans;
	private Interaction interactionScript;

	public float sensitivityX = 15f;
	public float sensitivityY = 15f;

	public float minimumX = -360f;
	public float maximumX = 360f;
	
	public float minimumY = -60f;
	public float maximumY = 60f;

	/// <summary>
	/// Static, so the input mode is shared by every instance and can be read through UseJoystick.
	/// </summary>
	private static bool useJoystick = false;

	public static bool UseJoystick{
		get {
			return useJoystick;
		}
	}

	// Use this for initialization
	void Start () {
		cameraTrans = transform.Find ("Main Camera").transform;
		// Reads the camera's starting pitch: DeltaAngle maps 350 degrees to -10, which is negated
		// to 10 to match the sign used when writing -rotationY back.
		rotationY = -Mathf.DeltaAngle(0, cameraTrans.localEulerAngles.x);
		interactionScript = GetComponent<Interaction>();
	}
	
	public Vector2 GetDeltaLookInput()
	{
		float updateX, updateY;
		
		if (useJoystick) 
		{
			updateX = Input.GetAxis ("Joystick Look X");
			updateY = Input.GetAxis ("Joystick Look Y");
		} 
		else 
		{ 
			updateX = Input.GetAxis ("Mouse X");
			updateY = -Input.GetAxis ("Mouse Y");
		}
		
		return new Vector2(updateX, updateY);
	}
	// Update is called once per frame
	void Update ()
	{

		if(interactionScript.LockedOn)
						   {
			return;
				   }
		

		if (Input.GetButton("UseMouse") && useJoystick) 
		{
			useJoystick = false;
			print ("Switched to mouse Input");			
		}

		if (useJoystick) 
		{ 
			rotationX = transform.localEulerAngles.y + Input.GetAxis ("Joystick Look X") * sensitivityX;
		} 
		else 
		{ 
			rotationX = transform.localEulerAngles.y + Input.GetAxis ("Mouse X") * sensitivityX;
		}
		
		if (useJoystick) 
		{ 
			rotationY += -Input.GetAxis ("Joystick Look Y") * sensitivityY;
		} else 
		{
			rotationY += Input.GetAxis ("Mouse Y") * sensitivityY;
		}

		
		// Example: rotationY of 55 plus a mouse step of 1 at sensitivity 15 gives 70, which is
		// clamped to 60.
		rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
		transform.localEulerAngles = new Vector3 (0, rotationX, 0);
		cameraTrans.localEulerAngles = new Vector3 (-rotationY, 0, 0);
		
	}
}
