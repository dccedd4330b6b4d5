using UnityEngine;

/// <summary>
/// Base of every ball. On the shot it launches the selected ball off the sling along the path
/// TrajectorySpin predicts, and on its first hit it scores, blasts and is gone.
/// </summary>
public class BallControl : MonoBehaviour
{
	public int ballPrice;
	public GameObject blast;
	public Transform lastPath;

	protected GameObject gc;
	protected GultiControl gulti;

	bool isLaunched;
	bool didHit;

	/// <summary>
	/// Balls that also subscribe OnShootingGulti themselves are called twice; the second call
	/// finds the ball launched and does nothing.
	/// </summary>
	public virtual void OnEnable()
	{
		GameManager.OnBallShooting += OnShootingGulti;
	}

	public virtual void OnDisable()
	{
		GameManager.OnBallShooting -= OnShootingGulti;
	}

	public virtual void Start()
	{
		gc = GameObject.FindGameObjectWithTag("GameController");
		gulti = gc.GetComponent<GultiControl>();

		// The trail stays behind when the ball hits.
		if (!lastPath)
		{
			TrailRenderer trail = GetComponentInChildren<TrailRenderer>();
			if (trail && trail.transform != transform)
			{
				lastPath = trail.transform;
			}
		}
	}

	/// <summary>
	/// Only the ball on the sling is launched. It leaves the boat and undoes what GultiControl did
	/// for the drag, with TrajectorySpin's velocity: the direction from the rest point (its y at
	/// the rubber junction) to the release point, and speed dy * sqrt(k / m).
	/// </summary>
	public virtual void OnShootingGulti()
	{
		if (isLaunched || !CompareTag("Selected Ball"))
		{
			return;
		}
		isLaunched = true;
		transform.SetParent(null);
		GultiControl.ballAway = true;

		Vector3 initPos = new Vector3(gulti.InitPos.x, GultiStretch.rubberJunction.position.y, gulti.InitPos.z);
		Vector3 direction = gulti.ExtremePos - initPos;
		float dy = gulti.ExtremePos.z - initPos.z;
		float v = dy * Mathf.Sqrt(gulti.ElasticConstant / GetComponent<Rigidbody>().mass);
		Vector3 ballVelocity = direction.normalized * v;

		foreach (Collider ballCollider in GetComponentsInChildren<Collider>())
		{
			ballCollider.enabled = true;
		}
		foreach (Rigidbody rb in GetComponentsInChildren<Rigidbody>())
		{
			rb.isKinematic = false;
			rb.velocity = ballVelocity;
		}
	}

	/// <summary>
	/// A ball is in flight once launched, or once it is a "Selected Ball" off the boat (the side
	/// balls of the three and five balls). Waiting balls and the prediction ball are not.
	/// </summary>
	bool IsFlying()
	{
		return isLaunched || (CompareTag("Selected Ball") && transform.parent == null);
	}

	/// <summary>
	/// Hits are sorted as RangeBallControl sorts them. Another ball is passed by; any other first
	/// hit blasts the ball at the contact, and the blast ends the turn.
	/// </summary>
	public virtual void OnCollisionEnter(Collision col)
	{
		if (didHit || !IsFlying())
		{
			return;
		}
		switch (col.gameObject.tag)
		{
			case "Target":
				UIMenu.didMiss = false;
				UIMenu.didntMissCount++;

				int birdPrice = 0;
				if (col.gameObject.GetComponent<CageBlast>())
				{
					birdPrice = col.gameObject.GetComponent<CageBlast>().birdPrice;
				}
				Player.RunTimeScore(birdPrice, ballPrice);

				// Summon Wish Bird
				if (UIMenu.didntMissCount == 2)
				{
					GameManager.SummonWishBird(new Vector3(col.transform.position.x, col.transform.position.y, col.transform.position.z - 2.5f));
				}
				break;
			case "Enemy":
				break;
			case "Omor Pakhi":
				UIMenu.didMiss = false;
				UIMenu.didntMissCount++;
				break;
			case "Metal Ball":
			case "Selected Ball":
				return;
			default:
				// Hitting anything unlisted breaks the hit streak.
				UIMenu.didntMissCount = 0;
				break;
		}
		didHit = true;

		if (lastPath)
		{
			lastPath.SetParent(null);
		}
		Instantiate(blast, col.contacts[0].point, Quaternion.identity);
		foreach (Renderer rend in GetComponentsInChildren<Renderer>())
		{
			rend.enabled = false;
		}
		Destroy(gameObject);
	}
}
