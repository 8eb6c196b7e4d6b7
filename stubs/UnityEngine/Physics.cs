// Stand-in for the Unity 4 engine, not Unity's code: box colliders, rays, rigid bodies and contact messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Every collider is a box in its object's axes: centre and size.</summary>
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger;
		public Vector3 center = Vector3.zero;

		internal virtual Vector3 BoxSize { get { return Vector3.one; } }

		internal bool Active { get { return Alive(this) && enabled && gameObject.activeInHierarchy; } }

		// The ray in the box's axes, then the slab test; a ray starting inside is not a hit.
		internal bool Enter(Vector3 origin, Vector3 direction, out float distance)
		{
			distance = 0;
			Quaternion inverse = Quaternion.Inverse(transform.rotation);
			Vector3 o = inverse * (origin - transform.position) - center;
			Vector3 d = inverse * direction;
			Vector3 half = BoxSize / 2;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { half.x, half.y, half.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-12f)
				{
					if (os[i] < -hs[i] || os[i] > hs[i]) return false;
					continue;
				}
				float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || near <= 0) return false;
			distance = near;
			return true;
		}

		internal void WorldBounds(out Vector3 min, out Vector3 max)
		{
			Vector3 half = BoxSize / 2;
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
				Vector3 p = transform.TransformPoint(center + corner);
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 BoxSize { get { return size; } }
	}

	/// <summary>Stands as a box of the given size.</summary>
	public class MeshCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 BoxSize { get { return size; } }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2;
		internal override Vector3 BoxSize { get { return new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2); } }
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2;
		internal override Vector3 BoxSize { get { return new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2); } }
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Unlike a Unity rigidbody, this one has no mass, drag or gravity: its velocity changes
		/// only through AddForce or direct assignment.
		/// </summary>
		public Vector3 velocity = Vector3.zero;

		/// <summary>A force over one physics step of 0.02 s on a body of mass 1; the body then moves with its velocity.</summary>
		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * 0.02f;
		}

		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		/// <summary>
		/// Unity gives the transform of the hit collider's rigidbody when there is one; this always
		/// gives the collider's own transform.
		/// </summary>
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider of an active object that the ray enters within maxDistance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			if (d.sqrMagnitude < 1e-10f) return false;
			float best = maxDistance;
			foreach (Collider c in Host.components.OfType<Collider>().Where(c => c.Active))
			{
				if (c.Enter(origin, d, out float distance) && distance <= best)
				{
					best = distance;
					hitInfo = new RaycastHit { collider = c, distance = distance, point = origin + d * distance };
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// Unlike Unity, these overloads have no default infinite distance and no layer mask, so
		/// every layer is hit.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance); }

		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Reset() { touching.Clear(); }

		/// <summary>One physics step: bodies move, then overlapping pairs get their messages.</summary>
		internal static void Step(float deltaTime)
		{
			foreach (Rigidbody body in Host.components.OfType<Rigidbody>().Where(b => Object.Alive(b) && b.gameObject.activeInHierarchy).ToList())
			{
				body.transform.position = body.transform.position + body.velocity * deltaTime;
			}
			List<Collider> colliders = Host.components.OfType<Collider>().Where(c => c.Active).ToList();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.transform.IsChildOf(b.transform) || b.transform.IsChildOf(a.transform)) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					// Trigger pairs get messages here even when neither side has a rigidbody,
					// which Unity does not send for two static colliders.
					if (!trigger && BodyOf(a) == null && BodyOf(b) == null) continue;
					bool overlap = Overlap(a, b);
					bool was = touching.Contains((a, b));
					if (overlap && !was)
					{
						touching.Add((a, b));
						if (trigger) { Message(a, "OnTriggerEnter", b); Message(b, "OnTriggerEnter", a); }
						else
						{
							Message(a, "OnCollisionEnter", new Collision { collider = b });
							Message(b, "OnCollisionEnter", new Collision { collider = a });
						}
					}
					else if (!overlap && was)
					{
						touching.Remove((a, b));
						// Solid pairs get no OnCollisionExit or OnCollisionStay here, unlike
						// Unity, which sends both.
						if (trigger) { Message(a, "OnTriggerExit", b); Message(b, "OnTriggerExit", a); }
					}
					if (overlap && trigger) { Message(a, "OnTriggerStay", b); Message(b, "OnTriggerStay", a); }
				}
			}
			touching.RemoveWhere(p => !p.Item1.Active || !p.Item2.Active);
		}

		static Rigidbody BodyOf(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
			{
				Rigidbody body = t.gameObject.GetComponent<Rigidbody>();
				if (body != null) return body;
			}
			return null;
		}

		static bool Overlap(Collider a, Collider b)
		{
			a.WorldBounds(out Vector3 minA, out Vector3 maxA);
			b.WorldBounds(out Vector3 minB, out Vector3 maxB);
			return minA.x <= maxB.x && maxA.x >= minB.x && minA.y <= maxB.y && maxA.y >= minB.y && minA.z <= maxB.z && maxA.z >= minB.z;
		}

		static void Message(Collider target, string message, object other)
		{
			foreach (MonoBehaviour b in target.gameObject.components.OfType<MonoBehaviour>().ToList())
			{
				if (Object.Alive(b)) Host.Send(b, message, other);
			}
		}
	}
}
