// A stand-in for the Unity engine (see README): plain physics of axis-aligned boxes, no solver.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }

		/// <summary>Boxes that only touch do not overlap.</summary>
		internal bool Overlaps(Bounds o)
		{
			for (int i = 0; i < 3; i++)
				if (Math.Abs(center[i] - o.center[i]) >= extents[i] + o.extents[i] - 1e-4f) return false;
			return true;
		}
		internal bool Holds(Vector3 p)
		{
			for (int i = 0; i < 3; i++) if (Math.Abs(p[i] - center[i]) >= extents[i]) return false;
			return true;
		}
		public override string ToString() { return "Center: " + center + ", Extents: " + extents; }
	}

	public abstract class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		internal abstract Vector3 LocalCenter { get; }
		internal abstract Vector3 HalfSize { get; }

		/// <summary>The axis-aligned box around the shape as its object is turned; a CharacterController
		/// is an upright capsule, so its box does not turn.</summary>
		public Bounds bounds
		{
			get
			{
				Quaternion r = this is CharacterController ? Quaternion.identity : transform.rotation;
				Vector3 h = HalfSize, ax = r * Vector3.right, ay = r * Vector3.up, az = r * Vector3.forward, e = Vector3.zero;
				for (int i = 0; i < 3; i++) e[i] = Math.Abs(ax[i]) * h.x + Math.Abs(ay[i]) * h.y + Math.Abs(az[i]) * h.z;
				return new Bounds(transform.position + r * LocalCenter, e * 2);
			}
		}
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent) { Rigidbody b = t.GetComponent<Rigidbody>(); if (b != null) return b; }
				return null;
			}
		}
		internal bool Live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }
		internal bool HasBody { get { return this is CharacterController || attachedRigidbody != null; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 HalfSize { get { return size * 0.5f; } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 HalfSize { get { return new Vector3(radius, radius, radius); } }
	}

	public class ControllerColliderHit
	{
		public Collider collider { get; internal set; }
		public Vector3 moveDirection { get; internal set; }
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		public Vector3 center;
		public bool isGrounded { get; private set; }
		internal override Vector3 LocalCenter { get { return center; } }
		/// <summary>
		/// Unity treats a CharacterController as a capsule with rounded ends. This stub uses a box
		/// with half size (radius, max(height/2, radius), radius), so its corners catch on edges a
		/// capsule would slide past.
		/// </summary>
		internal override Vector3 HalfSize { get { return new Vector3(radius, Math.Max(height * 0.5f, radius), radius); } }

		/// <summary>Moves axis by axis; an axis stops where it would overlap a solid collider. A hit
		/// carries the direction of its pass: the move's horizontal direction sideways, up or down.</summary>
		public void Move(Vector3 motion)
		{
			// Unity's Move returns CollisionFlags, slides along surfaces and climbs steps up to
			// stepOffset. This one returns nothing, stops each blocked axis outright and has no
			// step or slope handling.
			isGrounded = false;
			List<Collider> solid = Engine.colliders.Where(c => c.Live && !c.isTrigger && c.gameObject != gameObject).ToList();
			List<Collider> inside = solid.Where(c => bounds.Overlaps(c.bounds)).ToList();
			var hits = new Dictionary<Collider, Vector3>();
			for (int axis = 0; axis < 3; axis++)
			{
				if (motion[axis] == 0) continue;
				Vector3 old = transform.position, moved = old;
				moved[axis] += motion[axis];
				transform.position = moved;
				Bounds b = bounds;
				Collider hit = solid.FirstOrDefault(c => !inside.Contains(c) && b.Overlaps(c.bounds));
				if (hit == null) continue;
				transform.position = old;
				if (axis == 1 && motion.y < 0) isGrounded = true;
				if (!hits.ContainsKey(hit)) hits.Add(hit, axis == 1 ? new Vector3(0, Math.Sign(motion.y), 0) : new Vector3(motion.x, 0, motion.z).normalized);
			}
			foreach (var hit in hits)
				Engine.Broadcast(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = hit.Key, moveDirection = hit.Value }, true);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		/// <summary>Radians per second.</summary>
		public Vector3 angularVelocity;
		public bool isKinematic;
		public float mass = 1;

		/// <summary>The force acts over this frame.</summary>
		public void AddForce(Vector3 force)
		{
			// Unity's default ForceMode.Force spreads the force over the fixed physics step. This
			// stub uses the frame's deltaTime instead, or 1/60 when that is zero.
			velocity += force / mass * (Time.deltaTime > 0 ? Time.deltaTime : 1f / 60f);
		}

		internal void Integrate(float dt)
		{
			if (isKinematic || dt <= 0) return;
			HingeJoint joint = GetComponent<HingeJoint>();
			if (joint != null)
			{
				float force = mass * velocity.magnitude / dt;
				if (force <= joint.breakForce)
				{
					// The joint holds the body in place and lets it turn about y only.
					velocity = Vector3.zero;
					angularVelocity = new Vector3(0, angularVelocity.y, 0);
					joint.Turn(this, angularVelocity.y * Mathf.Rad2Deg * dt);
					return;
				}
				Engine.DestroyNow(joint);
				Engine.Broadcast(gameObject, "OnJointBreak", force, true);
			}
			// Unlike a Unity Rigidbody with useGravity on, no gravity acts here. The fixed slowing
			// below has no counterpart in Unity, where a body keeps its speed unless drag or
			// contacts slow it.
			transform.position += velocity * dt;
			float turn = angularVelocity.magnitude * Mathf.Rad2Deg * dt;
			if (turn > 0) transform.rotation = Quaternion.AngleAxis(turn, angularVelocity) * transform.rotation;
			velocity = Slowed(velocity, FloorFriction * dt);
			angularVelocity = Slowed(angularVelocity, FloorFriction * dt);
		}

		/// <summary>A free body slows as floor friction would: by this much a second, so it comes to
		/// rest from walking speed within about a second.</summary>
		const float FloorFriction = 3;

		static Vector3 Slowed(Vector3 v, float by)
		{
			float speed = v.magnitude;
			return speed > by ? v * (1 - by / speed) : Vector3.zero;
		}
	}

	public struct JointLimits
	{
		public float min, max;
	}

	public class HingeJoint : Component
	{
		public JointLimits limits;
		public bool useLimits;
		public float breakForce = float.PositiveInfinity;
		bool turned;
		Quaternion startRotation;

		/// <summary>Degrees turned about y since the start.</summary>
		public float angle { get; private set; }

		internal void Turn(Rigidbody body, float degrees)
		{
			if (!turned) { turned = true; startRotation = transform.rotation; }
			float next = angle + degrees;
			if (useLimits && (next < limits.min || next > limits.max))
			{
				next = Mathf.Clamp(next, limits.min, limits.max);
				body.angularVelocity = Vector3.zero;
			}
			angle = next;
			transform.rotation = Quaternion.AngleAxis(angle, Vector3.up) * startRotation;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		const int DefaultRaycastLayers = ~4;
		internal static readonly Dictionary<long, Collider[]> touching = new Dictionary<long, Collider[]>();

		/// <summary>Moves the bodies, then sends trigger enters and exits.</summary>
		internal static void Step()
		{
			foreach (GameObject g in Engine.objects.ToArray())
				if (g.activeInHierarchy) foreach (Rigidbody b in g.GetComponents<Rigidbody>()) b.Integrate(Time.deltaTime);
			var now = new Dictionary<long, Collider[]>();
			List<Collider> live = Engine.colliders.Where(c => c.Live).ToList();
			foreach (Collider a in live.Where(c => c.isTrigger))
				foreach (Collider b in live)
				{
					if (b.gameObject == a.gameObject || !(a.HasBody || b.HasBody)) continue;
					Collider first = a.GetInstanceID() < b.GetInstanceID() ? a : b, second = first == a ? b : a;
					long key = (long)first.GetInstanceID() << 32 | (uint)second.GetInstanceID();
					if (!now.ContainsKey(key) && a.bounds.Overlaps(b.bounds)) now[key] = new[] { a, b };
				}
			var before = new Dictionary<long, Collider[]>(touching);
			touching.Clear();
			foreach (var pair in now) touching[pair.Key] = pair.Value;
			// Only enters and exits are sent here; Unity also sends OnTriggerStay on each physics
			// step while a pair keeps overlapping.
			foreach (var pair in now)
				if (!before.ContainsKey(pair.Key)) Pair(pair.Value, "OnTriggerEnter");
			foreach (var pair in before)
				if (!now.ContainsKey(pair.Key) && pair.Value[0].Live && pair.Value[1].Live) Pair(pair.Value, "OnTriggerExit");
		}

		static void Pair(Collider[] pair, string message)
		{
			Engine.Broadcast(pair[0].gameObject, message, pair[1], true);
			Engine.Broadcast(pair[1].gameObject, message, pair[0], true);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Raycast(origin, direction, out hitInfo, distance, DefaultRaycastLayers);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, distance, layerMask);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			List<RaycastHit> hits = Cast(origin, direction, 0, distance, layerMask);
			hitInfo = hits.FirstOrDefault();
			return hits.Count > 0;
		}
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask)
		{
			return Raycast(start, end - start, Vector3.Distance(start, end), layerMask);
		}
		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float distance)
		{
			return Cast(origin, direction, radius, distance, DefaultRaycastLayers).ToArray();
		}

		/// <summary>All solid colliders the ray (widened by radius) meets, nearest first; triggers and
		/// colliders that hold the origin are not hit.</summary>
		static List<RaycastHit> Cast(Vector3 origin, Vector3 direction, float radius, float distance, int layerMask)
		{
			var hits = new List<RaycastHit>();
			Vector3 d = direction.normalized;
			if (d == Vector3.zero) return hits;
			foreach (Collider c in Engine.colliders)
			{
				if (!c.Live || c.isTrigger || (layerMask & 1 << c.gameObject.layer) == 0) continue;
				Bounds b = c.bounds;
				if (b.Holds(origin)) continue;
				b.extents += new Vector3(radius, radius, radius);
				float enter = 0, exit = distance;
				int axis = -1;
				for (int i = 0; i < 3 && enter <= exit; i++)
				{
					if (Math.Abs(d[i]) < 1e-7f)
					{
						if (origin[i] <= b.min[i] || origin[i] >= b.max[i]) exit = -1;
						continue;
					}
					float t1 = (b.min[i] - origin[i]) / d[i], t2 = (b.max[i] - origin[i]) / d[i];
					if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
					if (t1 > enter) { enter = t1; axis = i; }
					exit = Math.Min(exit, t2);
				}
				if (enter > exit) continue;
				// A widened ray that starts touching the shape hits it at once.
				Vector3 normal = -d;
				if (axis >= 0) { normal = Vector3.zero; normal[axis] = -Mathf.Sign(d[axis]); }
				hits.Add(new RaycastHit { point = origin + d * enter, normal = normal, distance = enter, collider = c });
			}
			return hits.OrderBy(h => h.distance).ToList();
		}
	}
}
