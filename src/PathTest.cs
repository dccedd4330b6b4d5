/*
 * Sends a bird flying off along a randomly chosen iTween path and then destroys it. Start counts
 * the bird as freed, clones one of the path prefabs under a unique name, detaches the bird and
 * disables its collider and PakhiMorbe. After half a second it starts the move. iTween calls
 * DestroySelf on completion, which removes both the path clone and the bird.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class PathTest : MonoBehaviour
{
	[SerializeField]
	private GameObject[] ips;

	private iTweenPath thisPath;
	private Animator anim;

	public float time = 2f;
	public iTween.EaseType easeType = iTween.EaseType.easeInOutSine;
	private float wait = 0.5f;

	IEnumerator Start ()
	{
		BirdCounter.IncreaseFreeBirdCount ();

		GameObject path = Instantiate (ips [Random.Range (0, ips.Length)], Vector3.zero, Quaternion.identity);
		thisPath = path.GetComponent<iTweenPath>();
		// iTweenPath.GetPath looks paths up by name, so each clone gets its own random name to
		// keep birds in flight on separate paths.
		thisPath.pathName = Get8CharacterRandomString ();
		anim = GetComponentInChildren<Animator> ();

		if (anim) {
			anim.SetTrigger ("FlyAway");
		}
		transform.parent = null;


		if (GetComponent<Collider> ()) {
			GetComponent<Collider> ().enabled = false;
		}

		if (GetComponent<PakhiMorbe> ()) {
			GetComponent<PakhiMorbe> ().enabled = false;
		}

		yield return new WaitForSeconds (wait);

		// Set after the wait so the path starts from wherever the bird is once the fly-away
		// animation has begun.
		thisPath.nodes [0] = transform.position;

		transform.rotation = Quaternion.identity;


		iTween.MoveTo (gameObject, iTween.Hash (
					"path", iTweenPath.GetPath (thisPath.pathName),
					"time", time,
					"looptype", iTween.LoopType.none,
					"orienttopath", true,
					"easeType", easeType,
					"oncomplete", "DestroySelf"
		));

	}

	private string Get8CharacterRandomString ()
	{
		var path = Path.GetRandomFileName ();
		path = path.Replace (".", string.Empty);
		// GetRandomFileName gives 8 characters, a dot and 3 more; with the dot removed, the first
		// 8 characters are taken.
		return path.Substring (0, 8);
	}


	private void DestroySelf ()
	{
		GameManager.CountBirds ();
		Destroy (thisPath.gameObject);
		Destroy (gameObject);
	}
}
