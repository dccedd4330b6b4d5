/*
 * Drives a preview ball that relaunches every 1.5 seconds while the player drags, using the
 * velocity the real shot would get. SetupTrajectory, fired by GameManager.OnSetBall, starts the
 * preview coroutine only for balls with a child named SPNTRJ. Dragging sets isDragging and swing,
 * and shooting stops the preview by making the body kinematic again. FixedUpdate adds a sideways
 * force while swing is set.
 */
using UnityEngine;
using System.Collections;

public class TrajectorySpin : BallControl {

	bool isDragging; 
	Rigidbody rb;
	bool swing;
	Vector3 shooterPos;

	/// <summary>
	/// Force per unit of the shooter's x offset; for example, a shooterPos.x of -0.5 pushes left
	/// with 60.
	/// </summary>
	float swingForce = 120f;

	bool willPredict;

	IEnumerator shootTrj;

	public override void OnEnable ()
	{
		base.OnEnable ();
		GameManager.OnBallDragging += OnDraggingGulti;
		GameManager.OnBallShooting += OnShootingGulti;
		GameManager.OnSetBall += SetupTrajectory;
	}
	public override void OnDisable ()
	{
		base.OnDisable();
		GameManager.OnBallDragging -= OnDraggingGulti;
		GameManager.OnBallShooting -= OnShootingGulti;
		GameManager.OnSetBall -= SetupTrajectory;
	}
	
	public override void Start ()
	{
		base.Start ();
		swing = false;
		rb = GetComponent<Rigidbody>();
		rb.isKinematic = true;
		GetComponent<ParticleSystem> ().Stop ();
	}

	void SetupTrajectory(GameObject selectedBall)
	{
		//check if the ball is affected by this power or not
		if (selectedBall.transform.Find ("SPNTRJ")) {
			willPredict = true;
			// Any running preview is stopped first, so only one coroutine launches this object at
			// a time.
			if (shootTrj != null)
				StopCoroutine (shootTrj);
			shootTrj = IShootTrajectory ();
			StartCoroutine (shootTrj);
		} else {
			willPredict = false;
			if (shootTrj != null)
				StopCoroutine (shootTrj);
		}
	}

	IEnumerator IShootTrajectory()
	{
		yield return null;
		while (true) 
		{
			yield return new WaitForSeconds (1.5f);
			// Waiting for the physics step means the velocity set below takes effect in the next
			// simulation update.
			yield return new WaitForFixedUpdate();
			
			if (gulti.SelectedBall && isDragging && willPredict)
			{
				transform.position = gulti.shooter.position;
				
				rb.mass = gulti.SelectedBall.GetComponent<Rigidbody> ().mass;
				
				rb.isKinematic = false;
				
				shooterPos = transform.position;
				// The start point uses gulti.InitPos for x and z but the current height of
				// GultiStretch.rubberJunction.
				Vector3 currentInitPos = new Vector3 (gulti.InitPos.x, GultiStretch.rubberJunction.position.y, gulti.InitPos.z);
				rb.velocity = Vector3.zero;
				Vector3 direction = gulti.ExtremePos - currentInitPos;
				float dy = gulti.ExtremePos.z - currentInitPos.z;
				
				// Speed is the pull distance along z times sqrt(k/m), as for a spring released
				// from that stretch. For example, a pull of 2 with ElasticConstant 50 and mass 2
				// gives 2 × 5 = 10.
				float v = dy * Mathf.Sqrt (gulti.ElasticConstant / gulti.SelectedBall.GetComponent<Rigidbody> ().mass);
				Vector3 ballVelocity = direction.normalized * v;
				rb.velocity = ballVelocity;
				
				GetComponent<ParticleSystem> ().Play ();
				Debug.Log("predicting");
			}	
		}
	}
	
	public override void OnShootingGulti()
	{
		// Ignored when the selected ball has no SPNTRJ child, so normal balls leave this object
		// untouched.
		if (willPredict) {
			base.OnShootingGulti ();
			isDragging = false;
			// Going kinematic freezes the preview body; the loop relaunches it only after a later
			// drag sets isDragging again.
			rb.isKinematic = true;
			GetComponent<ParticleSystem> ().Stop ();
		}
	}
	
	void OnDraggingGulti ()
	{
		if (willPredict) {
			isDragging = true;
			
			swing = true;
		}
	}
	
	void FixedUpdate () {

		if (swing) {
			// The push follows the sign of shooterPos.x and grows with its size; at x = 0, no
			// force is added.
			if (shooterPos.x < 0) {
				rb.AddForce (Vector3.left * swingForce * shooterPos.x * -1f);
			} else if (shooterPos.x > 0) {
				rb.AddForce (Vector3.right * swingForce * shooterPos.x);
			}
		}
	}
}
