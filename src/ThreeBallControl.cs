/*
 * Splits a fired ball into three. When the shooting event finds this object tagged "Selected
 * Ball", the next Update activates two child balls, detaches them, tags them and turns off
 * kinematic mode. Each copies the main velocity with a sideways x offset of z / 20.
 */
using UnityEngine;

public class ThreeBallControl : BallControl {

    public GameObject leftBall1;
    public GameObject rightBall1;
    bool isShooting = false;
    #region Behaviour_Methods

    public override void OnEnable() {
        base.OnEnable();
        GameManager.OnBallShooting += IsShooting;
    }

    public override void OnDisable() {
        base.OnDisable();
        GameManager.OnBallShooting -= IsShooting;
    }

    void IsShooting() {
        isShooting = gameObject.CompareTag("Selected Ball");
    }

    public override void Start() {
        base.Start();
    }
    #endregion


    #region General_Methods
    void Update() {
        if (gameObject.tag == "Selected Ball") {
            int ballCount = GameObject.FindGameObjectsWithTag("Selected Ball").Length;
            // Once the two balls are tagged, at least three objects carry the tag, so this block
            // cannot run again even if isShooting were set.
            if (isShooting && ballCount < 3) {
                leftBall1.SetActive(true);
                leftBall1.tag = "Selected Ball";
                leftBall1.transform.parent = null;
                leftBall1.GetComponent<Rigidbody>().isKinematic = false;
                // With velocity (1, 3, 40), leftBall1 gets x = 1 - 2 = -1 and rightBall1 gets x =
                // 1 + 2 = 3; y and z are copied.
                leftBall1.GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x -
                    GetComponent<Rigidbody>().velocity.z / 20, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z);


                rightBall1.SetActive(true);
                rightBall1.tag = "Selected Ball";
                rightBall1.transform.parent = null;
                rightBall1.GetComponent<Rigidbody>().isKinematic = false;
                rightBall1.GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x +
                   GetComponent<Rigidbody>().velocity.z / 20, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z);
                isShooting = false;
            }
        }
    }
    #endregion


    #region IEnumerator_Methods
    #endregion
}
