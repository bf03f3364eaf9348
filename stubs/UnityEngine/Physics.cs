// Stand-in for the Unity engine's physics: rigid bodies moved in fixed steps, box colliders,
// raycasts, trigger and collision messages, and a plain WheelCollider. Only what the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float mass = 1;
		public bool useGravity = true, isKinematic;
		public Vector3 velocity, angularVelocity, centerOfMass;
		Vector3 force, torque;
		Vector3? inertia;

		/// <summary>Principal moments, from the box collider on the body unless set.</summary>
		public Vector3 inertiaTensor
		{
			get
			{
				if (inertia == null)
				{
					BoxCollider box = GetComponent<BoxCollider>();
					Vector3 s = box == null ? new Vector3(1, 1, 1) : box.size;
					inertia = new Vector3(s.y * s.y + s.z * s.z, s.x * s.x + s.z * s.z, s.x * s.x + s.y * s.y) * (mass / 12);
				}
				return inertia.Value;
			}
			set { inertia = value; }
		}

		public Vector3 worldCenterOfMass { get { return transform.TransformPoint(centerOfMass); } }
		public void AddForce(Vector3 f) { force += f; }
		public void AddForceAtPosition(Vector3 f, Vector3 position) { force += f; torque += Vector3.Cross(position - worldCenterOfMass, f); }
		public Vector3 GetPointVelocity(Vector3 p) { return velocity + Vector3.Cross(angularVelocity, p - worldCenterOfMass); }

		internal void Step(float dt)
		{
			if (!isKinematic)
			{
				velocity += (force / mass + (useGravity ? Physics.gravity : Vector3.zero)) * dt;
				Quaternion r = transform.rotation;
				Vector3 local = Quaternion.Inverse(r) * torque, I = inertiaTensor;
				angularVelocity += r * new Vector3(local.x / I.x, local.y / I.y, local.z / I.z) * dt;
				angularVelocity *= 1 - 0.05f * dt;
				Vector3 com = worldCenterOfMass + velocity * dt;
				float angle = angularVelocity.magnitude * dt * Mathf.Rad2Deg;
				if (angle > 0) transform.rotation = Quaternion.Normalize(Quaternion.AngleAxis(angle, angularVelocity) * r);
				transform.position = com - transform.rotation * centerOfMass;
			}
			force = torque = Vector3.zero;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = new Vector3(1, 1, 1);

		internal bool Contains(Vector3 p)
		{
			Vector3 l = transform.InverseTransformPoint(p) - center;
			return Mathf.Abs(l.x) <= size.x / 2 && Mathf.Abs(l.y) <= size.y / 2 && Mathf.Abs(l.z) <= size.z / 2;
		}

		internal IEnumerable<Vector3> Points()
		{
			yield return transform.TransformPoint(center);
			for (int i = 0; i < 8; i++)
				yield return transform.TransformPoint(center + Vector3.Scale(size / 2, new Vector3(i % 2 * 2 - 1, i / 2 % 2 * 2 - 1, i / 4 * 2 - 1)));
		}

		internal bool Overlaps(BoxCollider o) { return Points().Any(o.Contains) || o.Points().Any(Contains); }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		static List<BoxCollider> Boxes() { return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<BoxCollider>()).ToList(); }

		/// <summary>Hits solid boxes only, and not one that holds the ray's start.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (BoxCollider box in Boxes())
			{
				// Triggers are skipped here, while Unity's default raycasts also hit trigger
				// colliders, because Physics.queriesHitTriggers starts out true.
				if (box.isTrigger || box.Contains(origin)) continue;
				Vector3 o = box.transform.InverseTransformPoint(origin) - box.center, d = box.transform.InverseTransformDirection(direction.normalized);
				float near = 0, far = maxDistance;
				int axis = -1;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					float h = box.size[i] / 2;
					if (Mathf.Abs(d[i]) < 1e-6f) { if (Mathf.Abs(o[i]) > h) far = -1; continue; }
					float t1 = (-h - o[i]) / d[i], t2 = (h - o[i]) / d[i];
					if (Mathf.Min(t1, t2) > near) { near = Mathf.Min(t1, t2); axis = i; }
					far = Mathf.Min(far, Mathf.Max(t1, t2));
				}
				if (near > far || axis < 0 || near >= hit.distance) continue;
				Vector3 n = Vector3.zero;
				n[axis] = -Mathf.Sign(d[axis]);
				hit = new RaycastHit { distance = near, point = origin + direction.normalized * near, normal = box.transform.TransformDirection(n), collider = box };
			}
			return hit.collider != null;
		}

		internal static void Step(float dt)
		{
			foreach (WheelCollider w in Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<WheelCollider>()).ToList()) w.Step(dt);
			foreach (Rigidbody body in Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()).ToList()) body.Step(dt);
			List<BoxCollider> boxes = Boxes();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			foreach (BoxCollider a in boxes.Where(b => b.attachedRigidbody != null))
				foreach (BoxCollider b in boxes)
				{
					if (b.attachedRigidbody == a.attachedRigidbody || (b.attachedRigidbody != null && now.Contains(Tuple.Create<Collider, Collider>(b, a))) || !a.Overlaps(b)) continue;
					Tuple<Collider, Collider> pair = Tuple.Create<Collider, Collider>(a, b);
					now.Add(pair);
					bool trigger = a.isTrigger || b.isTrigger, fresh = !touching.Contains(pair);
					if (trigger) Send(a, b, fresh ? "OnTriggerEnter" : "OnTriggerStay");
					else
					{
						// Solid pairs get only OnCollisionEnter here; unlike Unity,
						// OnCollisionStay and OnCollisionExit are never sent.
						if (fresh) Send(a, b, "OnCollisionEnter");
						PushOut(a, b);
					}
				}
			foreach (Tuple<Collider, Collider> pair in touching.Where(p => !now.Contains(p)).ToList())
				if (pair.Item1.isTrigger || pair.Item2.isTrigger) Send(pair.Item1, pair.Item2, "OnTriggerExit");
			touching = now;
		}

		static void Send(Collider a, Collider b, string message)
		{
			foreach (var side in new[] { Tuple.Create(a, b), Tuple.Create(b, a) })
			{
				object arg = message == "OnCollisionEnter" ? new Collision { collider = side.Item2 } : (object)side.Item2;
				HashSet<GameObject> to = new HashSet<GameObject> { side.Item1.gameObject };
				if (side.Item1.attachedRigidbody != null) to.Add(side.Item1.attachedRigidbody.gameObject);
				foreach (GameObject g in to) foreach (Behaviour c in g.GetComponents<Behaviour>()) Engine.Call(c, message, arg);
			}
		}

		// Moves the body out of the box along the shallowest way out, and stops its speed into the box.
		static void PushOut(BoxCollider a, BoxCollider b)
		{
			// Only the body of a is moved, even when b has a body of its own, where Unity's solver
			// separates both bodies.
			Rigidbody body = a.attachedRigidbody;
			Vector3 best = Vector3.zero;
			foreach (Vector3 p in a.Points().Where(b.Contains))
			{
				Vector3 l = b.transform.InverseTransformPoint(p) - b.center, way = Vector3.zero;
				float least = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					float depth = b.size[i] / 2 - Mathf.Abs(l[i]);
					if (depth < least) { least = depth; way = Vector3.zero; way[i] = Mathf.Sign(l[i]) * depth; }
				}
				way = b.transform.TransformDirection(way);
				if (way.sqrMagnitude > best.sqrMagnitude) best = way;
			}
			if (best.sqrMagnitude == 0) return;
			body.transform.position += best;
			Vector3 n = best.normalized;
			float into = Vector3.Dot(body.velocity, n);
			if (into < 0) body.velocity -= n * into;
		}
	}

	/// <summary>A plain wheel: a spring on a ray down, drive and brake along the wheel, grip across it.</summary>
	public class WheelCollider : Collider
	{
		public float radius = 0.4f, suspensionDistance = 0.3f, spring = 35000, damper = 4500;
		public float motorTorque, brakeTorque, steerAngle;
		public float rpm { get; private set; }

		internal void Step(float dt)
		{
			Rigidbody body = attachedRigidbody;
			RaycastHit hit;
			if (body == null || !Physics.Raycast(transform.position, -transform.up, out hit, suspensionDistance + radius))
			{
				rpm += motorTorque / radius * dt;
				return;
			}
			Vector3 up = transform.up, fwd = Quaternion.AngleAxis(steerAngle, up) * transform.forward, side = Vector3.Cross(up, fwd);
			Vector3 v = body.GetPointVelocity(hit.point);
			// Each wheel takes a fixed quarter of the body's mass whatever the number of wheels,
			// where Unity works out each wheel's sprung mass from the wheel positions and the
			// centre of mass.
			float share = body.mass / 4, along = Vector3.Dot(v, fwd);
			float push = (suspensionDistance + radius - hit.distance) * spring - Vector3.Dot(v, up) * damper;
			float stop = Mathf.Min(brakeTorque / radius, Mathf.Abs(along) * share / dt) * Mathf.Sign(along);
			float grip = -Vector3.Dot(v, side) * share / dt;
			body.AddForceAtPosition(up * Mathf.Max(push, 0) + fwd * (motorTorque / radius - stop) + side * Mathf.Clamp(grip, -share * 10, share * 10), hit.point);
			rpm = along / radius * 60 / (2 * Mathf.PI);
		}
	}
}
