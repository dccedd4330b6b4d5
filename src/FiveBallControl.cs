/*
 * Splits a fired ball into five. When the shooting event finds this object tagged "Selected Ball",
 * the next physics step activates four child balls, detaches them and gives them the same tag.
 * Each gets the main ball's velocity with a sideways x offset taken from its forward z speed.
 */
using UnityEngine;

public class FiveBallControl : BallControl {

    public GameObject leftBall1;
    public GameObject leftBall2;
    public GameObject rightBall1;
    public GameObject rightBall2;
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

    /// <summary>
    /// Runs for every ball listening to the event, but only the one tagged at that moment arms its
    /// split.
    /// </summary>
    void IsShooting() {
        isShooting = gameObject.CompareTag("Selected Ball");
    }

    public override void Start() {
        base.Start();
    }

    void FixedUpdate() {
        if (gameObject.CompareTag("Selected Ball")) {
            // Counting tagged balls keeps the split from repeating: after it, at least five
            // objects carry the tag, so the check fails.
            int ballCount = GameObject.FindGameObjectsWithTag("Selected Ball").Length;
            if (isShooting && ballCount < 5) {
                leftBall1.SetActive(true);
                leftBall1.tag = "Selected Ball";
                leftBall1.transform.parent = null;
                // Outer balls get z/10 sideways, inner ones z/20. With velocity (0, 2, 20),
                // leftBall1 gets x = -2, leftBall2 x = -1, rightBall1 x = 2 and rightBall2 x = 1,
                // all keeping y = 2 and z = 20.
                leftBall1.GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x -
                              GetComponent<Rigidbody>().velocity.z / 10, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z);

                leftBall2.SetActive(true);
                leftBall2.tag = "Selected Ball";
                leftBall2.transform.parent = null;
                leftBall2.GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x -
                    GetComponent<Rigidbody>().velocity.z / 20, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z);

                rightBall1.SetActive(true);
                rightBall1.tag = "Selected Ball";
                rightBall1.transform.parent = null;
                rightBall1.GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x +
                GetComponent<Rigidbody>().velocity.z / 10, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z);

                rightBall2.SetActive(true);
                rightBall2.tag = "Selected Ball";
                rightBall2.transform.parent = null;
                rightBall2.GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x +
               GetComponent<Rigidbody>().velocity.z / 20, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z);
                isShooting = false;
            }
        }
    }
    #endregion


    #region General_Methods
    #endregion


    #region IEnumerator_Methods
    #endregion
}
