/*
 * Drives an enemy that roams waypoints, chases the player on sight and walks to investigation
 * points, pathing over a waypoint graph built in Start. Each frame Update picks a target: a seen
 * player or an investigate point becomes secondaryOrder, otherwise mainOrder, otherwise a random
 * waypoint while roaming. moveTo maps a target to its nearest graph node, reruns findPath only
 * when that node changes, and steers node by node through moveTowards, which turns, steps and
 * lifts the CharacterController. The vector (9999, 9999, 9999) stands for no order throughout.
 */
using UnityEngine;
using System.Collections;

public class EnemyScript : MonoBehaviour {
	
	public float turnSpeed = 3.0f;
	public float speed = 30.0f;
	public bool roam = true;
	public float strength = 1;
	public bool canJump = true;
	
	public GameObject orderWaypoint;
	GameObject findPathTo;
	public GameObject[] waypoints;
	public node[] nodes;
	public node thisNode;
	
	/// <summary>
	/// ~1536 clears bits 9 and 10, so layers 9 and 10 are ignored by the sight, step and
	/// line-of-sight casts.
	/// </summary>
	int layerMask = ~1536;
	
	private float actualSpeed;
	/// <summary>
	/// Current push strength: each rigidbody hit adds twice strength, and Update takes one strength
	/// away per frame while it is above strength.
	/// </summary>
	public float acStrength;
	
	/// <summary>
	/// Open set for findPath, re-sorted by cost on every pass.
	/// </summary>
	public System.Collections.ArrayList queue;
	public node currentNode;
	/// <summary>
	/// Nodes from just after the start node up to the goal, in walking order; moveTo consumes it
	/// from the front.
	/// </summary>
	public System.Collections.ArrayList path;
	
	public Vector3 mainOrder = new Vector3(9999, 9999, 9999);
	public Vector3 secondaryOrder = new Vector3(9999, 9999, 9999);
	Vector3 currentOrder = new Vector3(9999, 9999, 9999);
	public Vector3 investigate = new Vector3(9999, 9999, 9999);
	
	public bool Activated;
	
	public float StartCooldown;
	/// <summary>
	/// Counts down at five times real time once the player is lost and no investigation is pending;
	/// while it is above zero the last secondaryOrder is kept and the sight cone widens.
	/// </summary>
	public float coolDown;
	
	/// <summary>
	/// Search state per waypoint: cost is the distance from the start node, prevNode the back link
	/// used to rebuild the path, and visited marks nodes already expanded.
	/// </summary>
	public class node
	{
		public GameObject waypoint;
		public node[] connectedNodes;
		public node prevNode;
		public float cost;
		public bool visited;
	}
	
	void Update ()
	{
		GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
		
		
		// A waypoint handed in from outside becomes the main order once and is cleared, so it is
		// read a single time.
		if (orderWaypoint != null)
		{
			mainOrder = orderWaypoint.transform.position;
			orderWaypoint = null;
		}
		
		if (Activated) 
		{
			// Up to 100 degrees off forward is visible normally, and 180 (all around) while the
			// cooldown runs.
			float lookAngle = 100.0f;
			if (coolDown > 0.0f)
				lookAngle = 180.0f;
			
			if (canSeePlayer(lookAngle)) {
				coolDown = StartCooldown;
				secondaryOrder = playerObject.transform.position;
			} else if (investigate != new Vector3(9999, 9999, 9999)) {
				coolDown = StartCooldown;
				secondaryOrder = investigate;
				// The investigate point is dropped within 5 units, and from the next frame without
				// sight the cooldown starts draining.
				if(Vector3.Distance (this.transform.position, investigate) < 5.0f) {
					investigate = new Vector3(9999, 9999, 9999);
				}
			} else {
				// Example: with StartCooldown 2 and a drain of 5 per second, the chase target is
				// kept for 0.4 s after the player is lost.
				coolDown -= Time.deltaTime * 5.0f;
				if (coolDown < 0.0f)
				{
					secondaryOrder = new Vector3(9999, 9999, 9999);
				}
			}
			
			if (secondaryOrder != new Vector3(9999, 9999, 9999)) {
				
				// With the player in sight the enemy steers straight at them and skips path
				// finding; otherwise it walks the graph to the last known position.
				if (canSeePlayer(180.0f)) {
					moveTowards(playerObject.transform.position);
				} else {
					moveTo (secondaryOrder);
				}
			} else if (mainOrder != new Vector3(9999, 9999, 9999)) {
				moveTo(mainOrder);
				// The main order counts as reached within 2 units, and while roaming a new random
				// waypoint is picked next frame.
				if (Vector3.Distance(transform.position, mainOrder) < 2.0f)
				{
					mainOrder = new Vector3(9999, 9999, 9999);
				}
			}
			else { 
				if (roam) {
					// waypoints must be non-empty here.
					mainOrder = waypoints[Random.Range(0, waypoints.Length)].transform.position;
				}
			}
			
		}
		
		// Decays collision-built push strength back toward its base by one strength per frame.
		if (acStrength > strength) {
			acStrength -= strength;
		}
	}
	
	/// <summary>
	/// The path is rebuilt only when the target's nearest waypoint changes, so a moving target
	/// costs a search only when it crosses into another waypoint's area.
	/// </summary>
	void moveTo(Vector3 pos)
	{
		GameObject nearNodeWaypoint = nearNode(pos).waypoint;
		if (closestWaypointToOrder != nearNodeWaypoint)
		{
			closestWaypointToOrder = nearNodeWaypoint;
			findPath(nearNodeWaypoint);
		}
		
		if (path.Count != 0)
		{
			node[] nodes = new node[path.Count];
			path.CopyTo(nodes);
			
			GameObject thisWaypoint = nodes[0].waypoint;
			
			moveTowards(thisWaypoint.transform.position);
			
			Vector3 fromPos;
			// Looks one node ahead, or at the final target when only one node is left.
			if (path.Count > 1)
				fromPos = nodes[1].waypoint.transform.position;
			else
				fromPos = pos;
			
			// The front node is dropped once there is a clear line from just behind the enemy to
			// the point after it, or the enemy is within 0.5 units of it, so visible corners get
			// cut.
			if (!Physics.Linecast(transform.position - transform.forward,
									fromPos , layerMask) || Vector3.Distance(thisWaypoint.transform.position, transform.position) < 0.5f)
			{
				path.RemoveAt(0);
			}
		}
		else 
		{
			// An empty path, when the enemy is already at the goal's node or no route was found,
			// falls back to a straight move.
			moveTowards(pos);
		}
	}
	
	void moveTowards(Vector3 pos)
	{
		// Height is flattened so the enemy only yaws, easing toward the target at turnSpeed per
		// second.
		Vector3 relativePos = pos - transform.position;
		relativePos.y = 0;
		Quaternion rotation = Quaternion.LookRotation(relativePos);
		transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * turnSpeed);
		
		
		Vector3 direction = transform.TransformDirection(Vector3.forward) * speed * Time.deltaTime;
		
		Debug.DrawLine(transform.position, transform.position + transform.forward);
		Debug.DrawLine(transform.position + new Vector3(0, -0.7f, 0), transform.position + transform.forward + new Vector3(0, -0.7f, 0));
		
		// Lift is set only when the chest-height ray finds nothing within 1 unit, the lower ray
		// angled forward and down hits something within 1 unit, and canJump is set.
		if (!Physics.Raycast(
					transform.position, 
					transform.forward, 
					1, layerMask) &&
			Physics.Raycast(
					transform.position + new Vector3(0, -0.7f, 0), 
					transform.forward + new Vector3(0, -0.5f, 0), 
					1, 
					layerMask) &&
			canJump)
		{
			direction.y = Time.deltaTime * 2;
		}
		
		// Example: with lift the net vertical step is 2·dt − dt = +dt per frame; without it the
		// controller moves down by dt.
		direction.y -= Time.deltaTime;
		
		GetComponent<CharacterController>().Move(direction);
	}
	
	/// <summary>
	/// Pushes non-kinematic rigidbodies the controller walks into, but skips hits made while moving
	/// mostly downward.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		Rigidbody body = hit.collider.attachedRigidbody;
		if (body == null || body.isKinematic)
			return;
		
		if (hit.moveDirection.y < -0.3f)
			return;
		
		// Example: with strength 1 and acStrength 1 the first hit pushes at 3, and Update brings
		// it back to 1 over the next two frames.
		acStrength += strength * 2;
		
		Vector3 pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);
		
		body.velocity = pushDir * acStrength;
	}
	
	/// <summary>
	/// Within 5 units any direction counts; otherwise the player must lie inside the cone.
	/// </summary>
	bool canSeePlayer(float lookangle)
	{
		GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
		RaycastHit hit;
		Vector3 direction = playerObject.transform.position - transform.position;
		float currentLook = lookangle;
		if (Vector3.Distance(playerObject.transform.position, transform.position) < 5.0f) 
		{
			currentLook = 180.0f;
		}
		// The first thing the 30-unit ray hits must be tagged Player, so walls on masked-in layers
		// block sight.
		if (Vector3.Angle(transform.forward, direction) <= currentLook && Physics.Raycast(transform.position, direction, out hit, 30.0f, layerMask) && hit.transform.tag == "Player")
		{
			return true;
		}
		return false;
	} 
	
	public void setInvestigate(Vector3 pos){
		investigate = pos;
	}
	
	/// <summary>
	/// Linear search from a waypoint object to its node, returning null when it is not in nodes.
	/// </summary>
	node findNode(GameObject waypoint)
	{
		foreach (node x in nodes)
		{
			if (x.waypoint == waypoint) return x;
		}
		return null;
	}
	
	// Use this for initialization
	void Start () {
		acStrength = strength;
		findWaypoints();
		
		// Nodes are created in a first pass and linked in a second, because a link can point to a
		// node made later in the array.
		nodes = new node[waypoints.Length];
		
		int i = 0;
		foreach (GameObject waypoint in waypoints)
		{
			nodes[i] = new node();
			nodes[i].waypoint = waypoint;
			
			// Each tagged waypoint must carry a nodeScript, whose connectedNodes list sizes the
			// link array.
			nodes[i].connectedNodes = new node[waypoint.GetComponent<nodeScript>().connectedNodes.Length];
			
			nodes[i].visited = false;
			nodes[i].cost = 0;
			nodes[i].prevNode = null;
			
			i++;
		}
		
		i = 0;
		foreach (node x in nodes)
		{
			foreach (GameObject y in x.waypoint.GetComponent<nodeScript>().connectedNodes)
			{
				// A linked object that is not a tagged waypoint becomes a null entry.
				x.connectedNodes[i] = findNode(y);
				i++;
			}
			i = 0;
		}
		
		
		
		currentNode = nearNode(transform.position);
		
		path = new System.Collections.ArrayList();
		queue = new System.Collections.ArrayList();
	}
	
	/// <summary>
	/// Goal waypoint of the current path, compared in moveTo to decide whether findPath must run
	/// again.
	/// </summary>
	GameObject closestWaypointToOrder;
	

	
	/// <summary>
	/// Uniform-cost search from the waypoint nearest the enemy to endWaypoint; path stays empty
	/// when start and goal coincide or the goal cannot be reached.
	/// </summary>
	public void findPath(GameObject endWaypoint)
	{
		currentNode = nearNode(this.transform.position);
		
		// Search state lives on the shared node objects, so it is reset before every run.
		foreach (node x in nodes)
		{
			x.cost = 0;
			x.visited = false;
			x.prevNode = null;
		}
		
		path.Clear();
		queue.Clear();
		
		queue.Add(currentNode);
		
		node previousNode = currentNode;
		
		node endNode = findNode(endWaypoint);
		
		while (queue.Count > 0) // Whilst there are nodes to process
		{
			// Sorting by cost on each pass puts the cheapest open node at index 0.
			queue.Sort(new nodeComparer()); // USING PRIORITY QUEUE
			
			node[] queueArray = new node[queue.Count];
			queue.CopyTo(queueArray);
			
			previousNode = queueArray[0];
			
			if (previousNode == endNode) // If it has reached the end then stop
			{
				break;
			}
			
			
			foreach (node x in previousNode.connectedNodes) // Else, for every connected node to the current one
			{
				// Expanded nodes have their final cost and are skipped.
				if(x.visited == true) continue;
				
				float distToConnected = Vector3.Distance (
			                                          previousNode.waypoint.transform.position,
			                                          x.waypoint.transform.position);
				
				// An open node's cost drops only when this route is shorter; new nodes get their
				// first cost and back link.
				if (queue.IndexOf(x) != -1) // If the connected node is already in the queue:
				{
					if (previousNode.cost + distToConnected < x.cost) // If the current node is cheaper
					{
						x.cost = previousNode.cost + distToConnected; // Updates the cost of the connected node
						x.prevNode = previousNode;
					}
				}
				else // If not, then add the connected node and calculate the cost
				{
					x.cost = previousNode.cost + distToConnected;
					x.prevNode = previousNode;
					queue.Add(x);
				}
				
			}
			
			previousNode.visited = true;
			queue.Remove(previousNode);
		}	
		
		// A non-empty queue means the loop broke on the goal, so back links are walked from goal
		// to start, leaving out the start node, then reversed into walking order.
		if (queue.Count != 0) {
			while (previousNode != currentNode)
			{
				path.Add(previousNode);
				
				previousNode = previousNode.prevNode;
			}
			path.Reverse();
		}
	}
	
	/// <summary>
	/// Only waypoints closer than 9999 count; the nearest one's node is returned.
	/// </summary>
	node nearNode(Vector3 position)
	{
		float closestDist = 9999;
		GameObject closestWaypoint = null;
		
		foreach (GameObject x in waypoints)
		{
			if (Vector3.Distance(x.transform.position, position) < closestDist)
			{
				closestDist = Vector3.Distance(x.transform.position, position);
				closestWaypoint = x;
			}
		}
		
		return findNode(closestWaypoint);
	}
	
	void findWaypoints()
	{
		waypoints = GameObject.FindGameObjectsWithTag ("waypoint");
	}
	
	/// <summary>
	/// Orders nodes by ascending cost, and anything that is not a node compares as equal.
	/// </summary>
	public class nodeComparer : IComparer
	{
        public int Compare(object x, object y) {
			if (!(x is node) || !(y is node))
			{
				return 0;
			}
			
  			node xnode = (node) x;
  			node ynode = (node) y;
			
			return xnode.cost.CompareTo(ynode.cost);
  		
		}
		 
 	}
	
}
