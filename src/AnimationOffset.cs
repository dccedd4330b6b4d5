using UnityEngine;
using System.Collections;

public class AnimationOffset : MonoBehaviour {

	/// <summary>
	/// Runs on every enable, so re-enabling the object starts another independent offset sequence.
	/// </summary>
	void OnEnable()
	{
		StartCoroutine(OffsetAnim());
	}

	IEnumerator OffsetAnim()
	{
		// Wait for other items to influence this offset
		yield return new WaitForSeconds(Random.Range(0.1f,0.2f));

		Animator anim;
		anim = GetComponent<Animator>();
		anim.enabled = true;
		
		float tmpSpeed = anim.speed;
		// Freezing at speed zero and winding back up staggers otherwise identical animators, for
		// example a 0 to 3.5 second hold per object.
		anim.speed = 0f;
		
		float wait = Random.Range(0f,3.5f);
		
		yield return new WaitForSeconds(wait);
		
		// Adds one speed unit per second of frame time, so restoring a speed of 1 takes about one
		// second.
		while(anim.speed < tmpSpeed)
		{
			// controlled wind up
			anim.speed += Time.deltaTime;
			yield return null;
		}
		anim.speed = tmpSpeed; // setting back to original value
	}
	
	
}
