using UnityEngine;

/// <summary>
/// Once enabled, moves the enemy toward the main camera at a steady speed.
/// </summary>
public class MoveTowardsCamera : MonoBehaviour
{
	public float speed = 3f;

	bool isActive;

	public void EnableActivity()
	{
		isActive = true;
	}

	void Update()
	{
		if (isActive && Camera.main)
		{
			transform.position = Vector3.MoveTowards(transform.position, Camera.main.transform.position, speed * Time.deltaTime);
		}
	}
}
