/*
 * Gives the same first-person look as MouseInput, but with a per-instance input mode, no pause
 * during interaction lock-on, and printing of values each frame.
 */
using UnityEngine;

[AddComponentMenu ("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour {
	private float rotationY;
	private float rotationX;
	private bool useJoystick;
	private Transform cameraTrans;

	public  float sensitivityX = 15f;
	public  float sensitivityY = 15f;

	public  float minimumX = -360f;
	public  float maximumX = 360f;
	
	public  float minimumY = -60f;
	public  float maximumY = 60f;

	// Use this for initialization
	void Start () {
		cameraTrans = transform.Find ("Main Camera").transform;
		// Pitch starts from the camera's current angle, with DeltaAngle turning 0 to 360 into -180
		// to 180 so the clamp below works.
		rotationY = -Mathf.DeltaAngle(0, cameraTrans.localEulerAngles.x);
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetButton("UseMouse") && useJoystick) 
		{
			useJoystick = false;
			print ("Switched to mouse Input");	//print is like debug.log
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
			print ("Hello");
		} 
		else
		{ 
			rotationY += Input.GetAxis ("Mouse Y") * sensitivityY;
			print ("Fisse");
		}
		

		rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
		// Yaw is rebuilt each frame from the current angle plus input, while pitch builds up in
		// rotationY and is clamped first, so by default the camera never tips past 60 degrees.
		transform.localEulerAngles = new Vector3 (0, rotationX, 0);
		cameraTrans.localEulerAngles = new Vector3 (-rotationY, 0, 0);
		
		print ( rotationY);

		}
}
