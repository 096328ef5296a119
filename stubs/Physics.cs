// Stand-in for UnityEngine's physics: axis-aligned boxes on a flat ground at y = 0, rays and
// sphere overlaps against them, and no contact events. Only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Collider : Component {
		public bool enabled = true;
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		Vector3 min { get { return transform.position + center - size / 2; } }
		Vector3 max { get { return transform.position + center + size / 2; } }

		internal bool Contains (Vector3 p) { return Distance(p) == 0; }

		internal float Distance (Vector3 p) {
			Vector3 lo = min, hi = max;
			return (p - new Vector3(Math.Clamp(p.x, lo.x, hi.x), Math.Clamp(p.y, lo.y, hi.y), Math.Clamp(p.z, lo.z, hi.z))).magnitude;
		}

		// Where the ray enters the box, by the slab method.
		internal bool Raycast (Vector3 origin, Vector3 direction, out float enter) {
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			float near = 0, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				if (d[i] == 0) {
					if (o[i] < lo[i] || o[i] > hi[i]) near = float.PositiveInfinity;
					continue;
				}
				float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			enter = near;
			return near <= far;
		}
	}

	public class BoxCollider : Collider { }

	public class CharacterController : Collider {
		public void SimpleMove (Vector3 speed) { Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime); }
		public void Move (Vector3 motion) {
			Vector3 p = transform.position + motion;
			transform.position = new Vector3(p.x, Math.Max(p.y, 0), p.z);
		}
	}

	public class Rigidbody : Component {
		public Vector3 force;
		public void AddForce (Vector3 f) { force = force + f; }
	}

	public class Collision {
		public Collider collider;
	}

	public static class Physics {
		static IEnumerable<Collider> Colliders () {
			return Engine.components.OfType<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy);
		}

		public static bool Raycast (Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity); }

		// The nearest box along the ray; one that holds the ray's origin is passed over.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit { distance = maxDistance };
			direction = direction.normalized;
			foreach (Collider c in Colliders()) {
				float d;
				if (!c.Contains(origin) && c.Raycast(origin, direction, out d) && d <= hit.distance)
					hit = new RaycastHit { collider = c, distance = d, point = origin + direction * d };
			}
			return hit.collider != null;
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius, int layerMask) {
			return Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.Distance(position) <= radius).ToArray();
		}
	}

	public static class LayerMask {
		// Unity's built-in layers; the host adds the project's user layers, as Unity reads them from its settings.
		public static Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 } };
		public static int NameToLayer (string layerName) { return layers.TryGetValue(layerName, out int layer) ? layer : -1; }
	}
}
