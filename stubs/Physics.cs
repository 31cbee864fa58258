// Plain stand-in for Unity 4's physics and camera (UnityEngine): box colliders with triggers,
// raycasts, overlap spheres, rigidbodies that fall to rest at y = 0, and the camera's rays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		internal virtual Vector3 centre { get { return transform.position; } }
		internal virtual Vector3 extents { get { return Vector3.zero; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal override Vector3 centre { get { return transform.position + transform.rotation * center; } }

		/// <summary>Half the size of the world box that holds the turned box.</summary>
		internal override Vector3 extents
		{
			get
			{
				Quaternion r = transform.rotation;
				Vector3 x = r * new Vector3(size.x / 2, 0, 0), y = r * new Vector3(0, size.y / 2, 0), z = r * new Vector3(0, 0, size.z / 2);
				return new Vector3(Math.Abs(x.x) + Math.Abs(y.x) + Math.Abs(z.x), Math.Abs(x.y) + Math.Abs(y.y) + Math.Abs(z.y), Math.Abs(x.z) + Math.Abs(y.z) + Math.Abs(z.z));
			}
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public bool useGravity = true;
		[NonSerialized] public Vector3 velocity;

		public void AddForce (Vector3 force) { velocity += force / mass * 0.02f; }

		/// <summary>Away from the centre, weaker with distance, none past the radius.</summary>
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 away = transform.position - explosionPosition;
			if (away.magnitude > explosionRadius) return;
			// The lift is added to the push direction, scaled by upwardsModifier over the radius,
			// unlike Unity, which lowers the apparent explosion centre by upwardsModifier.
			AddForce((away.normalized + new Vector3(0, upwardsModifier / explosionRadius, 0)).normalized * explosionForce * (1 - away.magnitude / explosionRadius));
		}

		internal void Move ()
		{
			if (useGravity) velocity += new Vector3(0, -9.81f, 0) * Time.deltaTime;
			Vector3 p = transform.position + velocity * Time.deltaTime;
			// Every body stops dead at y = 0 whatever lies beneath it, rather than resting on
			// colliders as in Unity.
			if (p.y <= 0)
			{
				p.y = 0;
				velocity = Vector3.zero;
			}
			transform.position = p;
		}
	}

	public static class Physics
	{
		internal static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		static bool Overlap (Collider a, Collider b)
		{
			Vector3 d = a.centre - b.centre, e = a.extents + b.extents;
			return Math.Abs(d.x) < e.x && Math.Abs(d.y) < e.y && Math.Abs(d.z) < e.z;
		}

		/// <summary>Moves the rigidbodies, then sends OnTriggerEnter/Exit for each box that starts
		/// or stops overlapping a trigger box.</summary>
		internal static void Step ()
		{
			foreach (Rigidbody r in Host.Live<Rigidbody>())
				r.Move();
			Collider[] all = Host.Live<Collider>().ToArray();
			var now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject && Overlap(all[i], all[j]))
						now.Add(new KeyValuePair<Collider, Collider>(all[i], all[j]));
			foreach (var pair in now.Where(p => !touching.Contains(p)).ToArray())
				Tell("OnTriggerEnter", pair);
			foreach (var pair in touching.Where(p => !now.Contains(p) && p.Key && p.Value && p.Key.gameObject.activeInHierarchy && p.Value.gameObject.activeInHierarchy).ToArray())
				Tell("OnTriggerExit", pair);
			touching = now;
		}

		static void Tell (string message, KeyValuePair<Collider, Collider> pair)
		{
			pair.Key.SendMessage(message, pair.Value, SendMessageOptions.DontRequireReceiver);
			pair.Value.SendMessage(message, pair.Key, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>The nearest non-trigger box along the ray, leaving out boxes the ray starts in.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Host.Live<Collider>().Where(c => !c.isTrigger))
			{
				// The ray is tested against the world-aligned box that holds a turned box, so a
				// rotated BoxCollider can be hit where Unity's exact test would miss its real
				// faces.
				Vector3 min = c.centre - c.extents, max = c.centre + c.extents;
				float near = 0, far = distance;
				Vector3 normal = Vector3.zero;
				bool missed = false;
				for (int axis = 0; axis < 3 && !missed; axis++)
				{
					float o = Get(ray.origin, axis), d = Get(ray.direction, axis), lo = Get(min, axis), hi = Get(max, axis);
					if (Math.Abs(d) < 1e-7f)
					{
						missed = o < lo || o > hi;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
					if (t1 > near)
					{
						near = t1;
						normal = Set(Vector3.zero, axis, d > 0 ? -1 : 1);
					}
					far = Math.Min(far, t2);
					missed = near > far;
				}
				if (missed || near <= 0 || near >= hit.distance) continue;
				hit = new RaycastHit { distance = near, point = ray.origin + ray.direction * near, normal = normal, collider = c };
			}
			return hit.collider != null;
		}

		/// <summary>The boxes that meet the sphere.</summary>
		public static Collider[] OverlapSphere (Vector3 position, float radius)
		{
			return Host.Live<Collider>().Where(c =>
			{
				Vector3 min = c.centre - c.extents, max = c.centre + c.extents, nearest = position;
				for (int axis = 0; axis < 3; axis++)
					nearest = Set(nearest, axis, Math.Max(Get(min, axis), Math.Min(Get(max, axis), Get(position, axis))));
				return (nearest - position).magnitude <= radius;
			}).ToArray();
		}

		static float Get (Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

		static Vector3 Set (Vector3 v, int axis, float value)
		{
			if (axis == 0) v.x = value;
			else if (axis == 1) v.y = value;
			else v.z = value;
			return v;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main { get { return Host.Live<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); } }

		/// <summary>From the camera through the screen point (pixels from the bottom-left).</summary>
		public Ray ScreenPointToRay (Vector3 position)
		{
			float half = (float)Math.Tan(fieldOfView * Math.PI / 360), h = Screen.height / 2f;
			var direction = new Vector3((position.x - Screen.width / 2f) / h * half, (position.y - h) / h * half, 1);
			return new Ray(transform.position, transform.rotation * direction);
		}
	}
}
