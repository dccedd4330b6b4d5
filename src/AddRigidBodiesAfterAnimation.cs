/*
 * Adds a Rigidbody to this object when AddRigidBody is called, putting it under physics.
 */
using UnityEngine;

public class AddRigidBodiesAfterAnimation : MonoBehaviour 
{

	public void AddRigidBody () {
		gameObject.AddComponent<Rigidbody>();
	}

}
