// Stand-in for the Unity engine (UnityEngine.Collision, ContactPoint, RaycastHit): not Unity's code, written for this project's scripts.
namespace UnityEngine
{
	public struct ContactPoint
	{
		internal ContactPoint(Vector3 point, Vector3 normal, Collider thisCollider, Collider otherCollider, float separation)
		{
			this.point = point; this.normal = normal; this.thisCollider = thisCollider; this.otherCollider = otherCollider; this.separation = separation;
		}
		public Vector3 point { get; }
		/// <summary>Points from the other collider towards this one.</summary>
		public Vector3 normal { get; }
		public Collider thisCollider { get; }
		public Collider otherCollider { get; }
		public float separation { get; }
	}

	/// <summary>What OnCollisionEnter receives: everything describes the other object.</summary>
	public class Collision
	{
		internal Collision(Collider other, Vector3 relativeVelocity, ContactPoint[] contacts)
		{
			collider = other; rigidbody = other.attachedRigidbody; this.relativeVelocity = relativeVelocity; this.contacts = contacts;
		}
		public Collider collider { get; }
		public Rigidbody rigidbody { get; }
		/// <summary>The other body's object when it has a Rigidbody, else the other collider's.</summary>
		public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
		public Transform transform { get { return rigidbody != null ? rigidbody.transform : collider.transform; } }
		/// <summary>The other body's velocity minus this body's.</summary>
		public Vector3 relativeVelocity { get; }
		public ContactPoint[] contacts { get; }
	}

	public struct RaycastHit
	{
		internal RaycastHit(Collider collider, Vector3 point, Vector3 normal, float distance)
		{
			m_Collider = collider; this.point = point; this.normal = normal; this.distance = distance;
		}
		Collider m_Collider;
		public Collider collider { get { return m_Collider; } }
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		/// <summary>The hit Rigidbody's transform when there is one, else the collider's.</summary>
		public Transform transform
		{
			get
			{
				if (m_Collider == null) return null;
				Rigidbody rb = m_Collider.attachedRigidbody;
				return rb != null ? rb.transform : m_Collider.transform;
			}
		}
	}
}
