/*
 * Moves the object back and forth between two marker transforms. Touching one marker's trigger
 * retargets the other marker, mirrors the scale on the chosen axes, pauses for wait seconds and
 * hides the touched marker for 0.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ABMovement : MonoBehaviour {

	public Transform initMarker, finishMarker;

	[SerializeField] private bool flipX,flipY;
	[SerializeField] private float wait;

	private Vector3 targetPosition;
	private bool canMove = true;
	private bool didHitTrigger;

	public float speed = 5f;

	[SerializeField]private AudioSource flipAudioSource;

	private void Start () 
	{
		// Reparenting the markers to this object's parent means that moving this object no longer
		// moves them.
		initMarker.transform.SetParent(transform.parent);
		finishMarker.transform.SetParent(transform.parent);
		didHitTrigger = false;
		targetPosition = finishMarker.position;
		canMove = true;
	}

	private void FixedUpdate()
	{
		if(canMove)
		{
			// In FixedUpdate, Time.deltaTime is the fixed step. With speed 5 and a 0.02 s step,
			// each step moves at most 0.1 units and stops exactly on targetPosition.
			transform.position = Vector3.MoveTowards(transform.position, targetPosition, speed * Time.deltaTime);
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.transform == initMarker)
		{
			if(!didHitTrigger)
			{
				didHitTrigger = true;
				targetPosition = finishMarker.position;
				StartCoroutine (ITriggerReset (col));
				Flip ();
			}
		}

		else if(col.transform == finishMarker)
		{
			if(!didHitTrigger)
			{
				didHitTrigger = true;
				targetPosition = initMarker.position;
				StartCoroutine (ITriggerReset (col));
				Flip ();
			}
		}
	}

	private void Flip()
	{
		Transform t = transform;
		
		if(flipX)
		{
			t.localScale = new Vector3(t.localScale.x * -1f, t.localScale.y, 1f);
		}

		if(flipY)
		{
			t.localScale = new Vector3(t.localScale.x, t.localScale.y * -1f, 1f);        
		}

		canMove = false;
		
		StartCoroutine (IHold ());
	}
	
	private IEnumerator IHold()
	{
		yield return new WaitForSeconds (wait);
		canMove = true;

		// didHitTrigger clears 0.5 s after motion resumes, so any trigger entered before then is
		// ignored.
		yield return new WaitForSeconds (0.5f);
		didHitTrigger = false;

	}

	private IEnumerator ITriggerReset(Collider col)
	{
		col.gameObject.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		col.gameObject.SetActive (true);
	}
}
