/*
 * A homing ball. While it is the selected ball, it shows a target marker on a random "Target"
 * object, and a click can move the marker to another target. After the shot, every physics step
 * points its velocity at the marker, and a collision destroys the marker.
 */
using UnityEngine;

public class TargetBallControl : BallControl
{

    #region Variable_Declarations

    public Transform target;
    Ray ray;
    RaycastHit hit;
    bool isShooting = false;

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

    #endregion

    #region General_Methods

    void Update()
    {
        if (gameObject.tag == "Selected Ball")
        {
            // If no "Target" objects exist, the marker is shown but left where it is.
            if (target && !target.gameObject.activeSelf)
            {
                target.gameObject.SetActive(true); target.SetParent(null);
                var birds = GameObject.FindGameObjectsWithTag("Target");
                if (birds.Length > 0)
                {
                    var bird = birds[Random.Range(0, birds.Length)];
                    var col = bird.GetComponentInChildren<Collider>();
                    target.position = col.bounds.center;
                    // With no parent, localPosition equals world position, so this moves the
                    // marker by half the collider's z extent toward negative z.
                    target.position = new Vector3(target.localPosition.x, target.localPosition.y, target.localPosition.z - col.bounds.extents.z * 0.5f);
                    target.parent = col.transform;
                    // Dividing by lossyScale cancels the new parent's scale in x and y: a parent
                    // scale of 2 turns a local scale of 1 into 0.5, which keeps the marker's world
                    // size.
                    target.localScale = new Vector3(target.localScale.x / target.lossyScale.x, target.localScale.y / target.lossyScale.y, 1);
                    target.rotation = Quaternion.identity;

                    if (!PlayerPrefsX.GetBool("IsFxOff"))
                    {
                        Instantiate(Resources.Load<GameObject>("TRACKING BALL"));
                    }
                }
            }
            if (Input.GetMouseButtonDown(0) && Time.timeScale == 1)
            {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit, float.PositiveInfinity))
                {
                    GameObject parent = hit.collider.gameObject.transform.root.gameObject;
                    EnemyHit eh = parent.GetComponentInChildren<EnemyHit>();
                    // A click counts when the hit collider is tagged "Target" or its root has an
                    // EnemyHit child tagged "Bhut"; the marker then attaches to the hit collider
                    // itself.
                    if (hit.collider.gameObject.tag == "Target" || eh && eh.gameObject.tag == "Bhut")
                    {
                        target.SetParent(null);
                        target.position = hit.collider.bounds.center;
                        target.position = new Vector3(target.localPosition.x, target.localPosition.y, target.localPosition.z - hit.collider.bounds.extents.z * 0.5f);
                        target.parent = hit.collider.transform;
                        target.localScale = new Vector3(target.localScale.x / target.lossyScale.x, target.localScale.y / target.lossyScale.y, 1);
                        target.rotation = Quaternion.identity;
                        if (!PlayerPrefsX.GetBool("IsFxOff"))
                        {
                            Instantiate(Resources.Load<GameObject>("TRACKING BALL"));
                        }
                    }
                }
            }

        }
        else
        {
            if (target && target.gameObject.activeSelf)
            {
                // Once the ball is no longer selected, the marker goes back under the ball and is
                // hidden, so it is placed again the next time the ball is selected.
                target.SetParent(transform);
                target.gameObject.SetActive(false);
            }
        }
    }
    public override void OnShootingGulti()
    {
        base.OnShootingGulti();
        isShooting = true;
    }

    void FixedUpdate()
    {
        if (target && isShooting)
        {
            Rigidbody body = GetComponent<Rigidbody>();
            Vector3 diff = target.position - transform.position;
            // ElasticConstant 400 and mass 4 give sqrt(100) = 10 units per second; only the
            // direction is renewed each step.
            float velocity = Mathf.Sqrt(gulti.ElasticConstant / body.mass);
            body.velocity = diff.normalized * velocity;
        }
    }

    public override void OnCollisionEnter(Collision col)
    {
        base.OnCollisionEnter(col);
        if (target)
        {
            Destroy(target.gameObject);
        }
    }
    #endregion

}
