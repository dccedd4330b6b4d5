/*
 * A ball for two-ball shots: SetupBall detaches it, turns on its physics and collider, and moves
 * its rigidbody to a fixed world point chosen by ballPosition.
 */
using UnityEngine;

public class NewTwoBallControl : BallControl
{
    #region Variable_Declarations
    public BallPosition ballPosition;
    public enum BallPosition
    {
        Left,
        Center,
        Right
    }
    bool shoot = true;
    #endregion

    #region Behaviour_Methods
    public override void OnEnable()
    {

        base.OnEnable();
        GameManager.OnBallShooting += this.OnShootingGulti;

    }

    public override void OnDisable()
    {
        base.OnDisable();
        GameManager.OnBallShooting -= this.OnShootingGulti;
    }

    public override void Start()
    {
        base.Start();
        shoot = true;
    }
    #endregion

    #region General_Methods
    /// <summary>
    /// Only forwards to the base class, so subscribing it in OnEnable adds nothing beyond
    /// BallControl's own handling.
    /// </summary>
    public override void OnShootingGulti()
    {
        base.OnShootingGulti();
    }


    public void SetupBall()
    {
        shoot = false;
        transform.SetParent(null);
        GetComponent<Rigidbody>().isKinematic = false;
        GetComponent<Collider>().enabled = true;

        // MovePosition takes a world position: Left moves to (1.2, 0, 0), Right to (-1.2, 0, 0)
        // and Center to (0, 0.82, 0).
        if (ballPosition == BallPosition.Left)
        {
            GetComponent<Rigidbody>().MovePosition(Vector3.left * -1.2f);
        }
        else if (ballPosition == BallPosition.Right)
        {
            GetComponent<Rigidbody>().MovePosition(Vector3.left * 1.2f);
        }
        else if (ballPosition == BallPosition.Center)
        {
            GetComponent<Rigidbody>().MovePosition(Vector3.up * 0.82f);
        }
    }

    #endregion
}
