// Stand-in for the Unity engine: colliders (axis-aligned world boxes), Rigidbody and Physics.Raycast.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		// World-space box; empty when the collider is off or its object inactive, as in Unity.
		public Bounds bounds => enabled && go.activeInHierarchy ? WorldBounds() : new Bounds(Vector3.zero, Vector3.zero);

		internal virtual Bounds WorldBounds() => new Bounds(transform.position, Vector3.zero);
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public Vector3 size { get; set; } = Vector3.one;

		// The box (center, size in local space) through the transform, enclosed axis-aligned.
		internal override Bounds WorldBounds()
		{
			Transform t = transform;
			Vector3 h = size * 0.5f;
			Vector3 c = t.TransformPoint(center);
			Vector3 ax = t.TransformVector(new Vector3(h.x, 0f, 0f)), ay = t.TransformVector(new Vector3(0f, h.y, 0f)), az = t.TransformVector(new Vector3(0f, 0f, h.z));
			Vector3 e = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
			return new Bounds(c, e * 2f);
		}
	}

	public sealed class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
	}

	public struct RaycastHit
	{
		internal Collider hitCollider;

		public Collider collider => hitCollider;
		public Vector3 point { get; set; }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		// Nearest enabled BoxCollider of an active object on a layer in the mask; a ray starting
		// inside a box does not hit it (as in Unity).
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			if (d.sqrMagnitude == 0f) return false;
			float best = maxDistance;
			Collider found = null;
			foreach (Collider c in Engine.colliders)
			{
				if (!(c is BoxCollider) || c.destroyed || !c.enabled || (layerMask & (1 << c.go.layer)) == 0 || !c.go.activeInHierarchy) continue;
				Bounds b = c.bounds;
				if (Hit(origin, d, b.min, b.max, out float t) && t <= best) { best = t; found = c; }
			}
			if ((object)found == null) return false;
			hitInfo = new RaycastHit { hitCollider = found, point = origin + d * best };
			return true;
		}

		static bool Hit(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t)
		{
			float t0 = float.NegativeInfinity, t1 = float.PositiveInfinity;
			t = 0f;
			for (int a = 0; a < 3; a++)
			{
				float oa = a == 0 ? o.x : a == 1 ? o.y : o.z, da = a == 0 ? d.x : a == 1 ? d.y : d.z;
				float lo = a == 0 ? min.x : a == 1 ? min.y : min.z, hi = a == 0 ? max.x : a == 1 ? max.y : max.z;
				if (Math.Abs(da) < 1e-12f)
				{
					if (oa < lo || oa > hi) return false;
					continue;
				}
				float ta = (lo - oa) / da, tb = (hi - oa) / da;
				t0 = Math.Max(t0, Math.Min(ta, tb));
				t1 = Math.Min(t1, Math.Max(ta, tb));
				if (t0 > t1) return false;
			}
			if (t0 < 0f) return false;
			t = t0;
			return true;
		}
	}
}
