using UnityEngine;

/// <summary>
/// Walks the Player along its own right and forward with the Horizontal and Vertical axes through its
/// CharacterController. Pushing an object locks walking until the Interaction button is released.
/// </summary>
public class PlayerWalking : MonoBehaviour {
	public float moveSpeed = 3.0f;
	private bool walkLocked;
	private CharacterController controller;

	// Use this for initialization
	void Start () {
		controller = GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () {
		if(walkLocked)
		{
			return;
		}
		Vector3 direction = (transform.right * Input.GetAxis("Horizontal") + transform.forward * Input.GetAxis("Vertical")) * moveSpeed * Time.deltaTime;
		// Constant downward pull every frame as gravity, as the enemies have.
		direction.y -= Time.deltaTime;
		controller.Move(direction);
	}
	
	public void ChangePlayerSpeed(float newMoveSpeed)
	{
		moveSpeed = newMoveSpeed;
	}
	
	public void EnableWalkLock(Transform pushedObject)
	{
		walkLocked = true;
	}
	
	public void DisableWalkLock()
	{
		walkLocked = false;
	}
}
