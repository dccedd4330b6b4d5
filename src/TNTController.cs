/*
 * When a ball tagged Selected Ball hits it, the TNT hides itself, spawns the blast effect and
 * plays its sound unless effects are off. It then shakes the camera and grows its sphere collider
 * from its starting radius to range before destroying itself.
 */
using UnityEngine;
using System.Collections;

public class TNTController : MonoBehaviour {

	SphereCollider bombSphere;
	
	[SerializeField] GameObject blastEffect;
	
	float radius;
	
	[SerializeField] float range = 2.5f;
	
	void Start()
	{
		bombSphere = GetComponent<SphereCollider>();
		radius = bombSphere.radius;
	}
	IEnumerator Blast()
	{
		float t = 0f;
		// Tagging itself as Selected Ball lets any other TNT it touches start its own blast
		// through OnCollisionEnter.
		gameObject.tag = "Selected Ball";
		Rigidbody rb = GetComponent<Rigidbody>();
		rb.isKinematic = false;
		
		Renderer rd = GetComponent<Renderer>();
		rd.enabled = false;
		
		Instantiate(blastEffect, transform.position,Quaternion.identity);

		if (!PlayerPrefsX.GetBool("IsFxOff")) {
			GetComponent<AudioSource>().Play();
		}

		GameManager.CamShake();
		
		// Feeding radius back in as the Lerp start makes growth ease out. Because t rises by half
		// the frame time, it reaches 1 after about two seconds, and Lerp then returns range
		// exactly.
		while(radius != range)
		{
			bombSphere.radius = Mathf.Lerp(radius, range, t);
			radius = bombSphere.radius;
			t += Time.deltaTime/2f;
			yield return null;
		}
		yield return null;
		gameObject.tag = "Untagged";
		Destroy(gameObject);
	}
	
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.CompareTag("Selected Ball"))
			StartCoroutine(Blast());
	}
}
