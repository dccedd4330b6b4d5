// Stand-in for the Unity engine (UnityEngine.Physics2D, Rigidbody2D, Collider2D, Collision2D): not Unity's code, written for this project's scripts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity 2D physics for tests. Physics2D.Step, run from Physics.Step, adds queued
	/// forces and gravity to each simulated body's velocity. It then moves the moving bodies in up
	/// to 200 sub-steps, sized to their smallest collider, and tests circle and box overlaps after
	/// each sub-step. A pair that starts touching is recorded once in a set kept between steps.
	/// After all sub-steps, both sides of such a pair get OnCollisionEnter2D or OnTriggerEnter2D,
	/// and bodies are never pushed apart.
	/// </summary>
	public enum ForceMode2D { Force = 0, Impulse = 1 }

	/// <summary>A 2D body in the XY plane, moved by Physics2D each fixed step. No collision response.</summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public float angularVelocity { get; set; }
		/// <summary>
		/// Mass stays 1 because this stub has no mass property, while Unity's Rigidbody2D exposes a
		/// settable mass. AddForce here therefore always divides by 1.
		/// </summary>
		float m_Mass = 1f;
		public float gravityScale { get; set; } = 1f;
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public bool isKinematic { get; set; }
		public bool simulated { get; set; } = true;
		public bool freezeRotation { get; set; }

		internal Vector2 m_PendingVelocity;

		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			m_PendingVelocity += mode == ForceMode2D.Impulse ? force / m_Mass : force * (Time.fixedDeltaTime / m_Mass);
		}

		internal void Integrate(float dt, Vector2 gravity)
		{
			if (isKinematic) { m_PendingVelocity = Vector2.zero; return; }
			Vector2 v = velocity + m_PendingVelocity + gravity * gravityScale * dt;
			if (drag > 0f) v *= Math.Max(0f, 1f - drag * dt);
			float w = freezeRotation ? 0f : angularVelocity;
			if (angularDrag > 0f) w *= Math.Max(0f, 1f - angularDrag * dt);
			m_PendingVelocity = Vector2.zero;
			velocity = v; angularVelocity = w;
		}
	}

	public class Collider2D : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Vector2 offset { get; set; }
		public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
		internal Vector2 WorldCenter
		{
			get { Vector3 p = transform.position + transform.rotation * Vector3.Scale(offset, transform.lossyScale); return new Vector2(p.x, p.y); }
		}
		/// <summary>World-space box around the collider (z from the transform, zero depth).</summary>
		public virtual Bounds bounds { get { Vector2 c = WorldCenter; return new Bounds(new Vector3(c.x, c.y, transform.position.z), Vector3.zero); } }
	}

	/// <summary>Rotation is ignored: the box stays axis-aligned.</summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = Vector2.one;
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale; Vector2 c = WorldCenter;
				return new Bounds(new Vector3(c.x, c.y, transform.position.z), new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0f));
			}
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 0.5f;
		internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
		public override Bounds bounds
		{
			get { Vector2 c = WorldCenter; float r = WorldRadius; return new Bounds(new Vector3(c.x, c.y, transform.position.z), new Vector3(r * 2f, r * 2f, 0f)); }
		}
	}

	public struct ContactPoint2D
	{
		internal ContactPoint2D(Vector2 point, Vector2 normal, Collider2D collider, Collider2D otherCollider)
		{
			this.point = point; this.normal = normal; this.collider = collider; this.otherCollider = otherCollider;
		}
		public Vector2 point { get; }
		/// <summary>Points from the other collider towards this one.</summary>
		public Vector2 normal { get; }
		public Collider2D collider { get; }
		public Collider2D otherCollider { get; }
	}

	/// <summary>What OnCollisionEnter2D receives: collider, rigidbody, gameObject and transform are the other object's.</summary>
	public class Collision2D
	{
		internal Collision2D(Collider2D other, Collider2D self, Vector2 relativeVelocity, ContactPoint2D[] contacts)
		{
			collider = other; otherCollider = self; rigidbody = other.attachedRigidbody; otherRigidbody = self.attachedRigidbody;
			this.relativeVelocity = relativeVelocity; this.contacts = contacts;
		}
		public Collider2D collider { get; }
		public Collider2D otherCollider { get; }
		public Rigidbody2D rigidbody { get; }
		public Rigidbody2D otherRigidbody { get; }
		public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
		public Vector2 relativeVelocity { get; }
		public ContactPoint2D[] contacts { get; }
	}

	/// <summary>2D world: bodies move in XY under Physics2D.gravity; overlaps send OnCollisionEnter2D / OnTriggerEnter2D once.</summary>
	public static class Physics2D
	{
		static readonly Vector2 s_DefaultGravity = new Vector2(0f, -9.81f);
		public static Vector2 gravity { get; set; } = s_DefaultGravity;
		const int MaxSubSteps = 200;

		static HashSet<(Collider2D, Collider2D)> s_Touching = new HashSet<(Collider2D, Collider2D)>();

		internal static void ResetState() { gravity = s_DefaultGravity; s_Touching = new HashSet<(Collider2D, Collider2D)>(); }

		/// <summary>Called from Physics.Step.</summary>
		internal static void Step(float dt)
		{
			Rigidbody2D[] bodies = Object.FindObjectsOfType<Rigidbody2D>();
			Collider2D[] all = Object.FindObjectsOfType<Collider2D>();
			if (bodies.Length == 0 && all.Length == 0) return;
			foreach (Rigidbody2D rb in bodies) if (rb.simulated) rb.Integrate(dt, gravity);

			var colliders = new List<Collider2D>();
			var owner = new Dictionary<Collider2D, Rigidbody2D>();
			foreach (Collider2D c in all)
			{
				if (!c.enabled) continue;
				colliders.Add(c);
				Rigidbody2D rb = c.attachedRigidbody;
				owner[c] = rb != null && rb.simulated ? rb : null;
			}

			var moving = new List<Rigidbody2D>();
			int subSteps = 1;
			foreach (Rigidbody2D rb in bodies)
			{
				if (!rb.simulated || rb.isKinematic) continue;
				float travel = rb.velocity.magnitude * dt;
				if (travel <= 0f && rb.angularVelocity == 0f) continue;
				moving.Add(rb);
				float size = float.MaxValue;
				foreach (Collider2D c in colliders)
					if (owner[c] == rb) { Vector3 e = c.bounds.extents; size = Math.Min(size, Math.Min(e.x, e.y)); }
				if (size == float.MaxValue || size <= 0f) size = 0.05f;
				subSteps = Math.Max(subSteps, (int)Math.Min(MaxSubSteps, Math.Ceiling(travel / size)));
			}

			var events = new List<(Collider2D a, Collider2D b, bool trigger, Vector2 point, Vector2 normal, Vector2 va, Vector2 vb)>();
			float h = dt / subSteps;
			for (int s = 0; s < subSteps; s++)
			{
				foreach (Rigidbody2D rb in moving)
				{
					rb.transform.position += (Vector3)(rb.velocity * h);
					if (rb.angularVelocity != 0f) rb.transform.rotation = Quaternion.AngleAxis(rb.angularVelocity * h, Vector3.forward) * rb.transform.rotation;
				}
				var now = new HashSet<(Collider2D, Collider2D)>();
				for (int i = 0; i < colliders.Count; i++)
					for (int j = i + 1; j < colliders.Count; j++)
					{
						Collider2D a = colliders[i], b = colliders[j];
						Rigidbody2D ra = owner[a], rb = owner[b];
						if (ra == null && rb == null) continue;
						if (ra != null && ReferenceEquals(ra, rb)) continue;
						bool trigger = a.isTrigger || b.isTrigger;
						if (!trigger && (ra == null || ra.isKinematic) && (rb == null || rb.isKinematic)) continue;
						Vector2 point, normal;
						if (!Overlap(a, b, out point, out normal)) continue;
						var key = System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(a) <= System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(b) ? (a, b) : (b, a);
						now.Add(key);
						if (s_Touching.Contains(key)) continue;
						events.Add((a, b, trigger, point, normal, ra != null ? ra.velocity : Vector2.zero, rb != null ? rb.velocity : Vector2.zero));
					}
				s_Touching = now;
			}

			// Only enter messages are sent: this stub never sends OnCollisionStay2D,
			// OnCollisionExit2D, OnTriggerStay2D or OnTriggerExit2D, all of which Unity sends.
			foreach (var e in events)
			{
				if (e.trigger)
				{
					Send(e.a, "OnTriggerEnter2D", e.b);
					Send(e.b, "OnTriggerEnter2D", e.a);
					continue;
				}
				Send(e.a, "OnCollisionEnter2D", new Collision2D(e.b, e.a, e.vb - e.va, new[] { new ContactPoint2D(e.point, e.normal, e.a, e.b) }));
				Send(e.b, "OnCollisionEnter2D", new Collision2D(e.a, e.b, e.va - e.vb, new[] { new ContactPoint2D(e.point, -e.normal, e.b, e.a) }));
			}
		}

		static void Send(Collider2D c, string message, object arg)
		{
			if (c == null) return;
			GameObject go = c.gameObject;
			if (go != null && go.activeInHierarchy) go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody2D rb = c.attachedRigidbody;
			if (rb != null && rb.gameObject != go && rb.gameObject.activeInHierarchy)
				rb.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}

		// Normal points from b towards a.
		static bool Overlap(Collider2D a, Collider2D b, out Vector2 point, out Vector2 normal)
		{
			if (a is CircleCollider2D ca && b is CircleCollider2D cb)
			{
				Vector2 d = ca.WorldCenter - cb.WorldCenter; float dist = d.magnitude;
				normal = dist > 1e-6f ? d / dist : Vector2.up;
				point = cb.WorldCenter + normal * cb.WorldRadius;
				return dist <= ca.WorldRadius + cb.WorldRadius;
			}
			if (a is CircleCollider2D c1) return CircleBox(c1, b.bounds, out point, out normal);
			if (b is CircleCollider2D c2) { bool hit = CircleBox(c2, a.bounds, out point, out normal); normal = -normal; return hit; }
			Bounds ba = a.bounds, bb = b.bounds;
			Vector2 lo = Vector2.Max(ba.min, bb.min), hi = Vector2.Min(ba.max, bb.max), overlap = hi - lo;
			point = (lo + hi) * 0.5f;
			normal = overlap.x < overlap.y ? new Vector2(ba.center.x >= bb.center.x ? 1f : -1f, 0f) : new Vector2(0f, ba.center.y >= bb.center.y ? 1f : -1f);
			return overlap.x >= 0f && overlap.y >= 0f;
		}

		// Normal points from the box towards the circle.
		static bool CircleBox(CircleCollider2D c, Bounds box, out Vector2 point, out Vector2 normal)
		{
			Vector2 centre = c.WorldCenter;
			point = new Vector2(Mathf.Clamp(centre.x, box.min.x, box.max.x), Mathf.Clamp(centre.y, box.min.y, box.max.y));
			Vector2 d = centre - point; float dist = d.magnitude;
			if (dist > 1e-6f) normal = d / dist;
			else { Vector2 fromBox = centre - (Vector2)box.center; normal = fromBox.sqrMagnitude > 1e-12f ? fromBox.normalized : Vector2.up; }
			return dist <= c.WorldRadius;
		}
	}
}
