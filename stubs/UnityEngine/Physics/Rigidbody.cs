// Stand-in for the Unity engine (UnityEngine.Rigidbody): not Unity's code, written for this project's scripts.
using System;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezeAll = 126
	}

	public enum ForceMode
	{
		Force = 0,
		Acceleration = 5,
		Impulse = 1,
	}

	/// <summary>
	/// A body moved by Physics.Step each fixed step: forces, gravity and velocity, no collision response.
	/// Inertia is not modelled: torque changes angular velocity by torque / mass.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float mass { get { return m_Mass; } set { m_Mass = Math.Max(value, 1e-7f); } }
		float m_Mass = 1f;
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public float maxAngularVelocity { get; set; } = 7f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public bool detectCollisions { get; set; } = true;
		public RigidbodyConstraints constraints { get; set; }

		// Accumulated until the next physics step: velocity change and angular velocity change.
		internal Vector3 m_PendingVelocity, m_PendingAngular;
		internal Vector3? m_MoveTarget;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { m_PendingVelocity += Change(force, mode); }
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { m_PendingAngular += Change(torque, mode); }
		public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { AddTorque(transform.rotation * torque, mode); }
		public void AddRelativeTorque(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddRelativeTorque(new Vector3(x, y, z), mode); }

		/// <summary>
		/// Pushes the body away from explosionPosition with a force that falls off linearly to zero at
		/// explosionRadius (radius 0: no falloff). A body exactly at the centre gets no push, except the
		/// upwards part of upwardsModifier.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
		{
			Vector3 centre = explosionPosition - Vector3.up * upwardsModifier;
			Vector3 diff = transform.position - centre;
			float dist = (transform.position - explosionPosition).magnitude;
			if (explosionRadius > 0f && dist > explosionRadius) return;
			float scale = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
			if (diff.sqrMagnitude < 1e-12f) return;
			AddForce(diff.normalized * explosionForce * scale, mode);
		}

		Vector3 Change(Vector3 v, ForceMode mode)
		{
			float dt = Time.fixedDeltaTime;
			switch (mode)
			{
				case ForceMode.Force: return v * (dt / m_Mass);
				case ForceMode.Acceleration: return v * dt;
				case ForceMode.Impulse: return v / m_Mass;
				default: return v;
			}
		}

		/// <summary>Teleports the body at the next physics step.</summary>
		public void MovePosition(Vector3 position) { m_MoveTarget = position; }

		internal bool IsSimulated { get { return !isKinematic; } }

		/// <summary>Applies pending forces, gravity and drag to the velocity (called once per step).</summary>
		internal void Integrate(float dt, Vector3 gravity)
		{
			if (m_MoveTarget.HasValue) { transform.position = m_MoveTarget.Value; m_MoveTarget = null; }
			if (isKinematic)
			{
				m_PendingVelocity = Vector3.zero; m_PendingAngular = Vector3.zero;
				return;
			}
			Vector3 v = velocity + m_PendingVelocity;
			if (useGravity) v += gravity * dt;
			if (drag > 0f) v *= Math.Max(0f, 1f - drag * dt);
			Vector3 w = angularVelocity + m_PendingAngular;
			if (angularDrag > 0f) w *= Math.Max(0f, 1f - angularDrag * dt);
			if (w.magnitude > maxAngularVelocity) w = w.normalized * maxAngularVelocity;
			m_PendingVelocity = Vector3.zero; m_PendingAngular = Vector3.zero;
			RigidbodyConstraints c = constraints;
			if ((c & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
			if ((c & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0f;
			if ((c & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
			if ((c & RigidbodyConstraints.FreezeRotationX) != 0) w.x = 0f;
			if ((c & RigidbodyConstraints.FreezeRotationY) != 0) w.y = 0f;
			if ((c & RigidbodyConstraints.FreezeRotationZ) != 0) w.z = 0f;
			velocity = v;
			angularVelocity = w;
		}

		/// <summary>Turns the transform by the angular velocity over dt.</summary>
		internal void Rotate(float dt)
		{
			Vector3 w = angularVelocity;
			float speed = w.magnitude;
			if (speed < 1e-7f) return;
			transform.rotation = Quaternion.AngleAxis(speed * dt * Mathf.Rad2Deg, w / speed) * transform.rotation;
		}
	}
}
