// Stand-in for the Unity engine (UnityEngine.Collider): not Unity's code, written for this project's scripts.
using System;

namespace UnityEngine
{
	/// <summary>Base of the 3D colliders. World shape comes from the transform's position, rotation and lossyScale.</summary>
	public class Collider : Component
	{
		/// <summary>
		/// Colliders take their world shape from the transform: a sphere is scaled by its largest
		/// absolute lossyScale axis, a box per axis. Raycast passes the ray to RayEnter, which
		/// solves the quadratic for a sphere and tests a box in its own rotated frame, then drops
		/// hits beyond maxDistance.
		/// </summary>
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		/// <summary>The Rigidbody on this object or the nearest parent, or null.</summary>
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

		/// <summary>World-space axis-aligned box around the collider.</summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		internal Vector3 WorldPoint(Vector3 local)
		{
			return transform.position + transform.rotation * Vector3.Scale(local, transform.lossyScale);
		}

		/// <summary>Where a ray from outside first enters the shape; false when it misses or starts inside.</summary>
		internal virtual bool RayEnter(Ray ray, out float distance, out Vector3 normal) { distance = 0f; normal = Vector3.zero; return false; }

		/// <summary>
		/// A collider type that does not override RayEnter is never hit in this stub, unlike Unity,
		/// where capsule and mesh colliders are hit on their shape.
		/// </summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float d; Vector3 n;
			if (!enabled || !RayEnter(ray, out d, out n) || d > maxDistance) return false;
			hitInfo = new RaycastHit(this, ray.GetPoint(d), n, d);
			return true;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;

		internal Vector3 WorldCenter { get { return WorldPoint(center); } }
		internal float WorldRadius
		{
			get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
		}

		public override Bounds bounds { get { float r = WorldRadius; return new Bounds(WorldCenter, new Vector3(r, r, r) * 2f); } }

		internal override bool RayEnter(Ray ray, out float distance, out Vector3 normal)
		{
			distance = 0f; normal = Vector3.zero;
			Vector3 c = WorldCenter; float r = WorldRadius;
			Vector3 oc = ray.origin - c;
			float b = Vector3.Dot(oc, ray.direction), cc = oc.sqrMagnitude - r * r;
			if (cc <= 0f) return false;
			float disc = b * b - cc;
			if (disc < 0f) return false;
			float t = -b - (float)Math.Sqrt(disc);
			if (t < 0f) return false;
			distance = t;
			normal = (ray.GetPoint(t) - c).normalized;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal Vector3 WorldCenter { get { return WorldPoint(center); } }
		internal Vector3 WorldHalfExtents
		{
			get { Vector3 e = Vector3.Scale(size, transform.lossyScale) * 0.5f; return new Vector3(Math.Abs(e.x), Math.Abs(e.y), Math.Abs(e.z)); }
		}

		public override Bounds bounds
		{
			get
			{
				Quaternion q = transform.rotation; Vector3 e = WorldHalfExtents;
				Vector3 ax = q * new Vector3(e.x, 0f, 0f), ay = q * new Vector3(0f, e.y, 0f), az = q * new Vector3(0f, 0f, e.z);
				Vector3 ext = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
				return new Bounds(WorldCenter, ext * 2f);
			}
		}

		internal Vector3 ToLocal(Vector3 world) { return Quaternion.Inverse(transform.rotation) * (world - WorldCenter); }

		internal override bool RayEnter(Ray ray, out float distance, out Vector3 normal)
		{
			distance = 0f; normal = Vector3.zero;
			Quaternion inv = Quaternion.Inverse(transform.rotation);
			Vector3 e = WorldHalfExtents;
			Bounds local = new Bounds(Vector3.zero, e * 2f);
			Ray lr = new Ray(ToLocal(ray.origin), inv * ray.direction);
			if (local.Contains(lr.origin)) return false;
			float t;
			if (!local.IntersectRay(lr, out t)) return false;
			distance = t;
			Vector3 p = lr.GetPoint(t), n = Vector3.zero;
			float best = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float gap = Math.Abs(Math.Abs(p[i]) - e[i]);
				if (gap < best) { best = gap; n = Vector3.zero; n[i] = p[i] >= 0f ? 1f : -1f; }
			}
			normal = transform.rotation * n;
			return true;
		}
	}
}
