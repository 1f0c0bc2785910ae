// Stand-in for Unity's physics (UnityEngine): sphere colliders, rigidbodies, contact messages and OverlapSphere.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		/// <summary>
		/// Unity bodies fall under gravity by default, but here a body moves only by this velocity.
		/// </summary>
		public Vector3 velocity;
		public float mass = 1;
		/// <summary>
		/// Changes velocity at once using the frame's deltaTime, unlike Unity, which applies the
		/// force during the next physics step.
		/// </summary>
		public void AddForce(Vector3 force) => velocity += force / mass * Time.deltaTime;
	}

	/// <summary>A sphere of the given radius around its object's position.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
		public bool enabled = true;
		/// <summary>
		/// Looks only on the collider's own object, unlike Unity, which also gives a parent's body;
		/// the internal body property does search parents.
		/// </summary>
		public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();

		/// <summary>The body that this collider moves with: its own, or its nearest parent's.</summary>
		internal Rigidbody body
		{
			get
			{
				for (var t = transform; t != null; t = t.parent) if (t.GetComponent<Rigidbody>() is Rigidbody r) return r;
				return null;
			}
		}

		internal Transform root
		{
			get { var t = transform; while (t.parent != null) t = t.parent; return t; }
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders() => Engine.All<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToList();

		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Colliders().Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();

		static Vector3 Velocity(Collider c) => c.body ? c.body.velocity : Vector3.zero;

		/// <summary>Finds the pairs that began or stopped touching, stops solid pairs from moving into each other,
		/// moves the bodies, then sends the enter and exit messages.</summary>
		internal static void Step()
		{
			var colliders = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			var messages = new List<(GameObject, string, object)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					var between = b.transform.position - a.transform.position;
					if (a.root == b.root || between.magnitude > a.radius + b.radius) continue;
					now.Add((a, b));
					bool solid = !a.isTrigger && !b.isTrigger;
					if (!touching.Contains((a, b)))
					{
						if (!solid) { messages.Add((a.gameObject, "OnTriggerEnter", b)); messages.Add((b.gameObject, "OnTriggerEnter", a)); }
						else
						{
							var contact = new[] { new ContactPoint { point = a.transform.position + between.normalized * a.radius } };
							var relative = Velocity(b) - Velocity(a);
							messages.Add((a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, relativeVelocity = relative, contacts = contact }));
							messages.Add((b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, relativeVelocity = -relative, contacts = contact }));
						}
					}
					if (solid)
					{
						Stop(a.body, between.normalized);
						Stop(b.body, -between.normalized);
					}
				}
			foreach (var (a, b) in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2 && !p.Item1.isTrigger && !p.Item2.isTrigger))
			{
				messages.Add((a.gameObject, "OnCollisionExit", new Collision { gameObject = b.gameObject }));
				messages.Add((b.gameObject, "OnCollisionExit", new Collision { gameObject = a.gameObject }));
			}
			touching = now;
			foreach (var r in Engine.All<Rigidbody>().Where(r => r.gameObject.activeInHierarchy))
				r.transform.position += r.velocity * Time.deltaTime;
			foreach (var (target, message, argument) in messages) Engine.Send(target, message, argument);
		}

		static void Stop(Rigidbody body, Vector3 towards)
		{
			if (!body) return;
			float into = Vector3.Dot(body.velocity, towards);
			if (into > 0) body.velocity -= towards * into;
		}
	}
}
