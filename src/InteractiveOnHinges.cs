using UnityEngine;
using System.Collections;
public class InteractiveOnHinges : Interactive {
		
	/// <summary>
	/// Scales only the debug line below; the angular velocity set does not use it.
	/// </summary>
	public float PushForce = 2.0f; //Magic number for affecting the amount of force you need to push with to get an effect... 
	public Vector3 currentForce = Vector3.zero;
	/// <summary>
	/// Flips rotation direction for doors hinged on the other side.
	/// </summary>
	public float fixForMirrorness = 1; //1 for right hand - -1 for left hand
		
	private float directionToPull;
	public bool closed;
	private bool shutingForever;
	public bool locked;

	void OnTriggerEnter(Collider other)
	{
		// Being inside the ClosedTrigger collider is what marks the door as closed.
		if(other.name == "ClosedTrigger")
		{
			closed = true;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.name == "ClosedTrigger")
		{
			closed = false;
		}
	}
	
	void OnJointBreak( float force )
	{
		// Once the hinge joint breaks, the door moves to the Default layer.
		gameObject.layer = LayerMask.NameToLayer("Default");
	}
	
	public void shutForever()
	{
		// The flag prevents a second shut coroutine; it is never reset because the component
		// removes itself.
		if(!shutingForever)
			StartCoroutine(shutForeverCoroutine());
	}
	
	IEnumerator shutForeverCoroutine()
	{
		shutingForever = true;

		// A closed door is held where it is; an open one spins shut.
		if(closed)
		{
			rigidbody.angularVelocity = Vector3.zero;
		}
		else
		{
			rigidbody.angularVelocity = new Vector3(0, -10*fixForMirrorness, 0);
		}
		// Spins until the door is closed, then removes this script so the door can no longer
		// be pushed.
		while(!closed)
		{
			yield return 0;
		}
		Destroy(this);
	}
	
	public override InteractionType GetInteractionType()
	{
		if(!locked)
			return InteractionType.Pushable;
		else
			return InteractionType.NotDefined;
	}
		
	public void GetDirectionToPull(RaycastHit hitInfo)
	{
		// Sign gives +1 or -1 depending on which side of the door was hit.
		directionToPull = Mathf.Sign(Vector3.Dot(transform.right,hitInfo.normal));
	}
	
	public void PerformInteraction(Vector2 deltaMouseMovement)
	{
		
		if(!locked)
		{
			Debug.DrawLine(transform.position, transform.position + -directionToPull*transform.right*deltaMouseMovement.y*PushForce);
		
			// Swings open when closed and back when open, at a fixed 10 radians per second
			// regardless of mouse movement.
			if(closed)
			{
				rigidbody.angularVelocity = new Vector3(0, 10*fixForMirrorness, 0);
			}
			else
			{
				rigidbody.angularVelocity = new Vector3(0, -10*fixForMirrorness, 0);
			}
		}
	}
}
