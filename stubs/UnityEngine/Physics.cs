// Part of the plain stand-in for the UnityEngine game engine (no renderer): Physics (raycasts against
// axis-aligned boxes, trigger contacts, rigidbodies moved by velocity and gravity; no solid collisions),
// Ray, RaycastHit, Collider, BoxCollider and Rigidbody.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }

		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;

		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.rigidbody : null; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// The world box of the collider, if it has one.
		internal virtual bool Box(out Vector3 min, out Vector3 max)
		{
			min = max = Vector3.zero;
			return false;
		}

		/// <summary>Casts the ray against this collider only. A ray starting inside it does not hit it.</summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 min, max;
			if (!enabled || !Box(out min, out max))
				return false;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int axis = -1;
			for (int i = 0; i < 3; i++) {
				float o = ray.origin[i], d = ray.direction[i];
				if (Math.Abs(d) < 1e-12f) {
					if (o < min[i] || o > max[i])
						return false;
					continue;
				}
				float t0 = (min[i] - o) / d, t1 = (max[i] - o) / d;
				if (t0 > t1) {
					float t = t0;
					t0 = t1;
					t1 = t;
				}
				if (t0 > near) {
					near = t0;
					axis = i;
				}
				far = Math.Min(far, t1);
			}
			if (axis < 0 || near > far || near < 0f || near > maxDistance)
				return false;
			Vector3 normal = Vector3.zero;
			normal[axis] = ray.direction[axis] > 0f ? -1f : 1f;
			hitInfo = new RaycastHit { point = ray.GetPoint(near), normal = normal, distance = near, collider = this };
			return true;
		}
	}

	/// <summary>An axis-aligned box of size at the object's position + center (rotation is ignored).</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override bool Box(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.position + center, half = size * 0.5f;
			min = c - half;
			max = c + half;
			return true;
		}
	}

	/// <summary>Moves each frame by velocity; gravity adds to the velocity when useGravity is set.</summary>
	public class Rigidbody : Component
	{
		[NonSerialized] public Vector3 velocity;
		public bool useGravity = true;
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		static HashSet<long> ignored = new HashSet<long>(), contacts = new HashSet<long>();

		static long Key(Collider a, Collider b)
		{
			int lo = Math.Min(a.id, b.id), hi = Math.Max(a.id, b.id);
			return (long)lo << 32 | (uint)hi;
		}

		/// <summary>The nearest hit among enabled colliders of active scene objects whose layer is in
		/// layerMask (triggers included).</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (var c in LiveColliders()) {
				RaycastHit hit;
				if ((layerMask & 1 << c.gameObject.layer) != 0 && c.Raycast(ray, out hit, maxDistance) && (!found || hit.distance < hitInfo.distance)) {
					hitInfo = hit;
					found = true;
				}
			}
			return found;
		}

		/// <summary>The pair gets no trigger contacts (or again, with ignore false).</summary>
		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
		{
			if ((object)collider1 == null || (object)collider2 == null)
				return;
			if (ignore)
				ignored.Add(Key(collider1, collider2));
			else
				ignored.Remove(Key(collider1, collider2));
		}

		static List<Collider> LiveColliders()
		{
			var list = new List<Collider>();
			foreach (var go in Engine.scene)
				if (go.Live)
					foreach (var c in go.components)
						if (c is Collider col && col.enabled && !col.destroyed)
							list.Add(col);
			return list;
		}

		// The frame's physics: rigidbodies move, then OnTriggerEnter goes to both objects of each pair of
		// colliders (one a trigger) that began to overlap.
		internal static void Step(float dt)
		{
			foreach (var go in Engine.scene.ToArray())
				if (go.Live)
					foreach (var body in go.GetComponents<Rigidbody>()) {
						if (body.useGravity)
							body.velocity += gravity * dt;
						go.transform.position += body.velocity * dt;
					}
			var cols = LiveColliders();
			var now = new HashSet<long>();
			var enters = new List<Collider[]>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++) {
					Collider a = cols[i], b = cols[j];
					long key = Key(a, b);
					if (!a.isTrigger && !b.isTrigger || a.gameObject == b.gameObject || ignored.Contains(key) || !Overlap(a, b))
						continue;
					now.Add(key);
					if (!contacts.Contains(key))
						enters.Add(new[] { a, b });
				}
			contacts = now;
			foreach (var pair in enters) {
				SendTrigger(pair[0], pair[1]);
				SendTrigger(pair[1], pair[0]);
			}
		}

		// As in the engine, disabled scripts get trigger messages too.
		static void SendTrigger(Collider self, Collider other)
		{
			foreach (var m in self.gameObject.GetComponents<MonoBehaviour>())
				if (m.awoken)
					Engine.Call(m, "OnTriggerEnter", other);
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin, amax, bmin, bmax;
			return a.Box(out amin, out amax) && b.Box(out bmin, out bmax)
				&& amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		// Button 0 went down: OnMouseDown on the object whose collider the main camera's ray hits first.
		internal static void MouseDown()
		{
			Camera cam = Camera.main;
			RaycastHit hit;
			if (cam != null && Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit))
				foreach (var m in hit.collider.gameObject.GetComponents<MonoBehaviour>())
					if (m.isEnabled && m.awoken)
						Engine.Call(m, "OnMouseDown");
		}
	}
}
