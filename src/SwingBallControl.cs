/*
 * After the shot event, each physics step pushes the ball sideways away from x = 0, with a force
 * scaled by the x position it had when shot.
 */
using UnityEngine;

public class SwingBallControl : BallControl
{

    #region Variable_Declarations

    Vector3 shooterPos;
    bool swing = false;
    float swingForce = 120f;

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
        swing = false;
    }
    #endregion

    #region General_Methods

    public override void OnShootingGulti()
    {
        base.OnShootingGulti();
        swing = true;
        // The position is taken once, at the shot, and is not updated afterwards.
        shooterPos = transform.position;
    }

    void FixedUpdate()
    {
        if (swing)
        {
            // Example: a ball shot from x = -0.5 gets a leftward force of 120 * 0.5 = 60 on every
            // step; a ball shot at exactly x = 0 gets none.
            if (shooterPos.x < 0)
            {
                GetComponent<Rigidbody>().AddForce(Vector3.left * swingForce * shooterPos.x * -1);
            }
            else if (shooterPos.x > 0)
            {
                GetComponent<Rigidbody>().AddForce(Vector3.right * swingForce * shooterPos.x);
            }
        }
    }
    #endregion

}
