// Stand-in for the Unity engine (UnityEngine.Physics): not Unity's code, written for this project's scripts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A small physics world. Each fixed step moves the non-kinematic Rigidbodies by gravity, forces and
	/// velocity, in sub-steps short enough that a moving collider cannot jump over another one, and
	/// sends OnCollisionEnter / OnTriggerEnter once when a pair of colliders starts to overlap.
	/// There is no collision response: bodies pass through each other.
	/// </summary>
	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
		const int MaxSubSteps = 200;

		static readonly Vector3 s_DefaultGravity = new Vector3(0f, -9.81f, 0f);
		public static Vector3 gravity { get; set; } = s_DefaultGravity;
		/// <summary>Whether raycasts hit trigger colliders (true by default, as in Unity).</summary>
		public static bool queriesHitTriggers { get; set; } = true;

		// Pairs of colliders overlapping after the last sub-step.
		static HashSet<ColliderPair> s_Touching = new HashSet<ColliderPair>();

		static Physics()
		{
			UnityHost.OnReset += () =>
			{
				gravity = s_DefaultGravity;
				queriesHitTriggers = true;
				s_Touching = new HashSet<ColliderPair>();
				Physics2D.ResetState();
			};
		}

		struct ColliderPair : IEquatable<ColliderPair>
		{
			public readonly Collider a, b;
			public ColliderPair(Collider x, Collider y)
			{
				if (System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(x) <= System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(y)) { a = x; b = y; }
				else { a = y; b = x; }
			}
			public bool Equals(ColliderPair o) { return (ReferenceEquals(a, o.a) && ReferenceEquals(b, o.b)) || (ReferenceEquals(a, o.b) && ReferenceEquals(b, o.a)); }
			public override bool Equals(object o) { return o is ColliderPair p && Equals(p); }
			public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(a) ^ System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(b); }
		}

		struct PendingEvent
		{
			public Collider a, b;
			public bool trigger;
			public Vector3 point, normalToA, velocityA, velocityB;
			public float separation;
		}

		/// <summary>One fixed step of dt seconds (the host loop calls it after FixedUpdate).</summary>
		internal static void Step(float dt)
		{
			Rigidbody[] bodies = Object.FindObjectsOfType<Rigidbody>();
			foreach (Rigidbody rb in bodies) rb.Integrate(dt, gravity);

			// Bodies that move this step.
			var moving = new List<Rigidbody>();
			foreach (Rigidbody rb in bodies)
				if (rb.IsSimulated && (rb.velocity.sqrMagnitude > 0f || rb.angularVelocity.sqrMagnitude > 0f)) moving.Add(rb);

			var shapes = new List<Shape>();
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				if (!c.enabled) continue;
				Rigidbody rb = c.attachedRigidbody;
				if (rb != null && !rb.detectCollisions) rb = null;
				shapes.Add(new Shape(c, rb, rb != null && moving.Contains(rb)));
			}

			// Enough sub-steps that no moving collider travels more than its smallest half-size in one.
			int subSteps = 1;
			foreach (Rigidbody rb in moving)
			{
				float size = float.MaxValue;
				foreach (Shape sh in shapes)
					if (ReferenceEquals(sh.body, rb)) size = Math.Min(size, sh.SmallestHalfSize);
				if (size == float.MaxValue || size <= 0f) size = 0.05f;
				float travel = rb.velocity.magnitude * dt;
				subSteps = Math.Max(subSteps, (int)Math.Min(MaxSubSteps, Math.Ceiling(travel / size)));
			}

			var events = new List<PendingEvent>();
			Shape[] arr = shapes.ToArray();
			float h = dt / subSteps;
			for (int s = 0; s < subSteps; s++)
			{
				foreach (Rigidbody rb in moving)
				{
					rb.transform.position += rb.velocity * h;
					rb.Rotate(h);
				}
				for (int i = 0; i < arr.Length; i++)
					if (arr[i].moves) arr[i] = new Shape(arr[i].collider, arr[i].body, true);
				DetectOverlaps(arr, events);
			}

			Physics2D.Step(dt);

			foreach (PendingEvent e in events) Deliver(e);
		}

		/// <summary>A collider's world shape, taken once per sub-step.</summary>
		struct Shape
		{
			public readonly Collider collider;
			public readonly Rigidbody body;
			public readonly bool moves;
			public readonly int kind; // 0 sphere, 1 box, 2 other (its bounds)
			public readonly Vector3 center, half;
			public readonly float radius;
			public readonly Quaternion rotation, inverse;
			public readonly Bounds aabb;

			public Shape(Collider c, Rigidbody body, bool moves)
			{
				collider = c; this.body = body; this.moves = moves;
				radius = 0f; half = Vector3.zero; rotation = inverse = Quaternion.identity;
				if (c is SphereCollider sc)
				{
					kind = 0; center = sc.WorldCenter; radius = sc.WorldRadius;
					aabb = new Bounds(center, new Vector3(radius, radius, radius) * 2f);
				}
				else if (c is BoxCollider bc)
				{
					kind = 1; center = bc.WorldCenter; half = bc.WorldHalfExtents;
					rotation = c.transform.rotation; inverse = Quaternion.Inverse(rotation);
					aabb = bc.bounds;
				}
				else
				{
					kind = 2; aabb = c.bounds; center = aabb.center; half = aabb.extents;
				}
			}

			public float SmallestHalfSize { get { return kind == 0 ? radius : Math.Min(half.x, Math.Min(half.y, half.z)); } }
		}

		static void DetectOverlaps(Shape[] shapes, List<PendingEvent> events)
		{
			var now = new HashSet<ColliderPair>();
			int n = shapes.Length;
			// Only pairs with a body can fire: each collider with a body against every other collider.
			for (int i = 0; i < n; i++)
			{
				Rigidbody ra = shapes[i].body;
				if ((object)ra == null) continue;
				for (int j = 0; j < n; j++)
				{
					Rigidbody rb = shapes[j].body;
					if (j == i || ((object)rb != null && j < i)) continue;
					if (ReferenceEquals(ra, rb)) continue;
					Collider a = shapes[i].collider, b = shapes[j].collider;
					bool trigger = a.isTrigger || b.isTrigger;
					// A collision needs a body that the simulation moves; a trigger needs any body.
					if (!trigger && !IsDynamic(ra) && !IsDynamic(rb)) continue;
					Vector3 point, normal; float sep;
					if (!Overlap(ref shapes[i], ref shapes[j], out point, out normal, out sep)) continue;
					var pair = new ColliderPair(a, b);
					now.Add(pair);
					if (s_Touching.Contains(pair)) continue;
					events.Add(new PendingEvent
					{
						a = a, b = b, trigger = trigger, point = point, normalToA = normal, separation = sep,
						velocityA = ra.velocity,
						velocityB = (object)rb != null ? rb.velocity : Vector3.zero
					});
				}
			}
			s_Touching = now;
		}

		static bool IsDynamic(Rigidbody rb) { return (object)rb != null && !rb.isKinematic; }

		static void Deliver(PendingEvent e)
		{
			if (e.trigger)
			{
				SendTo(e.a, "OnTriggerEnter", e.b);
				SendTo(e.b, "OnTriggerEnter", e.a);
				return;
			}
			var toA = new Collision(e.b, e.velocityB - e.velocityA, new[] { new ContactPoint(e.point, e.normalToA, e.a, e.b, e.separation) });
			var toB = new Collision(e.a, e.velocityA - e.velocityB, new[] { new ContactPoint(e.point, -e.normalToA, e.b, e.a, e.separation) });
			SendTo(e.a, "OnCollisionEnter", toA);
			SendTo(e.b, "OnCollisionEnter", toB);
		}

		// To the collider's object, and to its Rigidbody's object when that is another one.
		static void SendTo(Collider c, string message, object arg)
		{
			if (c == null) return;
			GameObject go = c.gameObject;
			if (go != null && go.activeInHierarchy) go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody rb = c.attachedRigidbody;
			if (rb != null && rb.gameObject != go && rb.gameObject.activeInHierarchy)
				rb.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>Overlap test; normal points from b towards a, separation is negative when penetrating.</summary>
		static bool Overlap(ref Shape a, ref Shape b, out Vector3 point, out Vector3 normal, out float separation)
		{
			point = normal = Vector3.zero; separation = 0f;
			if (!a.aabb.Intersects(b.aabb)) return false;
			if (a.kind == 0 && b.kind == 0)
			{
				Vector3 d = a.center - b.center; float dist = d.magnitude;
				separation = dist - a.radius - b.radius;
				normal = dist > 1e-6f ? d / dist : Vector3.up;
				point = b.center + normal * b.radius;
				return separation <= 0f;
			}
			if (a.kind == 0 && b.kind == 1) return SphereBox(ref a, ref b, out point, out normal, out separation);
			if (a.kind == 1 && b.kind == 0)
			{
				bool hit = SphereBox(ref b, ref a, out point, out normal, out separation);
				normal = -normal;
				return hit;
			}
			// Any other pair: world axis-aligned bounds.
			Bounds ba = a.aabb, bb = b.aabb;
			Vector3 lo = Vector3.Max(ba.min, bb.min), hi = Vector3.Min(ba.max, bb.max), overlap = hi - lo;
			point = (lo + hi) * 0.5f;
			int axis = 0;
			for (int i = 1; i < 3; i++) if (overlap[i] < overlap[axis]) axis = i;
			normal[axis] = ba.center[axis] >= bb.center[axis] ? 1f : -1f;
			separation = -overlap[axis];
			return true;
		}

		// Sphere against oriented box; the normal points from the box towards the sphere.
		static bool SphereBox(ref Shape s, ref Shape box, out Vector3 point, out Vector3 normal, out float separation)
		{
			Vector3 local = box.inverse * (s.center - box.center), e = box.half;
			Vector3 clamped = new Vector3(Mathf.Clamp(local.x, -e.x, e.x), Mathf.Clamp(local.y, -e.y, e.y), Mathf.Clamp(local.z, -e.z, e.z));
			point = box.center + box.rotation * clamped;
			Vector3 d = s.center - point; float dist = d.magnitude;
			if (dist > 1e-6f)
			{
				normal = d / dist;
				separation = dist - s.radius;
				return separation <= 0f;
			}
			// Centre inside the box: out through the nearest face.
			Vector3 n = Vector3.zero;
			float best = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float gap = e[i] - Math.Abs(local[i]);
				if (gap < best) { best = gap; n = Vector3.zero; n[i] = local[i] >= 0f ? 1f : -1f; }
			}
			normal = box.rotation * n;
			separation = -best - s.radius;
			return true;
		}

		// ---- Raycasts ----

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Cast(ray, maxDistance, layerMask, out hitInfo);
		}

		static bool Cast(Ray ray, float maxDistance, int layerMask, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				RaycastHit h;
				if (Hits(c, ray, maxDistance, layerMask, out h) && (!found || h.distance < hitInfo.distance))
				{
					hitInfo = h;
					found = true;
				}
			}
			return found;
		}

		static bool Hits(Collider c, Ray ray, float maxDistance, int layerMask, out RaycastHit hit)
		{
			hit = new RaycastHit();
			if (!c.enabled || (c.isTrigger && !queriesHitTriggers)) return false;
			if (((1 << c.gameObject.layer) & layerMask) == 0) return false;
			return c.Raycast(ray, out hit, maxDistance);
		}
	}
}
