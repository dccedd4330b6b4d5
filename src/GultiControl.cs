/*
 * Turns pointer input into a slingshot pull. Each Update raycasts from the mouse, or from the
 * RSCursor when one exists. On the first grab it freezes the selected ball, then moves the ball to
 * the hit point and bends the band animation by its distance from the body. Releasing after a drag
 * sets DragEnded and calls GameManager.BallShooting, whose handlers here set Shooting and then
 * Disabled, so input is ignored until OnBallDied sets Inactive and resets the holder. Start must
 * have found the boat parts before Update runs.
 */
using UnityEngine;

public class GultiControl : MonoBehaviour {
    /// <summary>
    /// Only Dragging, DragEnded, Shooting, Inactive and Disabled are assigned in this class; a
    /// release shoots only from DragStarted, Dragging or Static.
    /// </summary>
    public enum GultiState
    {
        DragStarted = 0,
        Dragging = 1,
        DragEnded = 2,
        Shooting = 3,
        Static = 4,
        Inactive = 5,
        Disabled = 6
    }

    public enum RubberState
    {
        Stretching = 0,
        Squashing = 1,
        Neutral = 2,
        Inactive = 3
    }

    public Transform shooter;

    Transform body;
    Transform lookAtPos;
    GameObject touchPlane;

    Animation anim;

    public int totalBallCount;

    GameObject[] activeBalls;

    GameObject selectedBall;
    public GameObject SelectedBall { get { return selectedBall; } }

    Ray ray;
    RaycastHit hit;

    public Vector3 initPos;
    public Vector3 InitPos { get { return initPos; } }

    Vector3 initLocalPos;
    /// <summary>
    /// Last position the dragged ball was moved to, refreshed again at release; exposed through
    /// ExtremePos.
    /// </summary>
    Vector3 extremePos;

    public Vector3 ExtremePos { get { return extremePos; } }

    public float elasticConstant = 800f;

    Vector3 mouseDeltaPos = Vector3.zero;
    Vector3 mousePreviousPos = Vector3.zero;

    Transform gultiRoot;

    AnimatorStateInfo animState;

    /// <summary>
    /// Pointer y from the last frame that passed the movement threshold; compared to tell a pull (y
    /// rising) from a push back.
    /// </summary>
    float previousY;

    GameObject boat;

    public RubberState rubberState;

    public GultiState gultiState;

    public float ElasticConstant { get { return elasticConstant; } }

    /// <summary>
    /// Cleared on each grab; while false the holder may follow the ball.
    /// </summary>
    public static bool ballAway;

    Transform rsCursor;

    /// <summary>
    /// Blocks a second ball swap until the left mouse button is released.
    /// </summary>
    bool isSelectedMetalBall = false;

    void OnEnable()
    {
        GameManager.OnBallShooting += OnShootingGulti;
        GameManager.OnBallDied += OnResetGulti;
        GameManager.OnGultiDisabled += OnDisabledGulti;
        // OnBallShooting gets both handlers; delegates run in subscription order, so Shooting is
        // immediately replaced by Disabled.
        GameManager.OnBallShooting += OnDisabledGulti;
        GameManager.OnBallDied += ResetShooter;
    }

    void OnDisable()
    {
        GameManager.OnBallShooting -= OnShootingGulti;
        GameManager.OnBallDied -= OnResetGulti;
        GameManager.OnGultiDisabled -= OnDisabledGulti;
        GameManager.OnBallShooting -= OnDisabledGulti;
        GameManager.OnBallDied -= ResetShooter;
    }

    void OnShootingGulti()
    {
        gultiState = GultiState.Shooting;
    }

    void OnResetGulti()
    {
        gultiState = GultiState.Inactive;
    }

    void OnDisabledGulti()
    {
        gultiState = GultiState.Disabled;
    }

    public void SetSelectedBall(GameObject ballGo)
    {
        selectedBall = ballGo;
    }

    void SetMetalBall(GameObject ballGo, Vector3 setPos)
    {
        ballGo.tag = "Metal Ball";
        ballGo.transform.position = setPos;
    }

    public virtual void Start()
    {
        // Finds parts by tag and child path; a missing path leaves a field null, and the chained
        // calls here or later throw.
        boat = GameObject.FindGameObjectWithTag("Boat");
        shooter = boat.transform.Find("New Gulty/gulti/holder");
        touchPlane = boat.transform.Find("Touch Trigger").gameObject;
        body = boat.transform.Find("New Gulty/gulti/gulty_body");
        lookAtPos = boat.transform.Find("Shooter Look At");
        anim = boat.transform.Find("New Gulty/gulti").GetComponent<Animation>();
        rsCursor = transform.Find("UI/Canvas/RSCursor");

        gultiRoot = GameObject.FindGameObjectWithTag("Gulti").transform;

        mouseDeltaPos = Vector3.zero;
        mousePreviousPos = Vector3.zero;

        didUseSpecialBall = false;

        // Counts the objects tagged Metal Ball that exist at start; this class never updates it
        // later.
        totalBallCount = GameObject.FindGameObjectsWithTag("Metal Ball").Length;

        initPos = shooter.position;
        initLocalPos = shooter.localPosition;

        // Touch plane colliders stay off until a grab turns them on in MakeBallKinematic.
        ChangeTouchPlaneState(false);
        OnResetGulti();
    }

    public virtual void Update()
    {
        if (selectedBall != null)
        {
            if (!anim.isPlaying) { anim.Play(); }

            if (anim["Gulti Bend"].time < 4)
            {
                // Band bend tracks pull depth: a ball 2 units behind the body sets the clip time
                // to 1.4; once the time reaches 4 it is no longer driven while the ball stays
                // selected.
                anim["Gulti Bend"].time = (body.position.z - selectedBall.transform.position.z) * 0.7f;
            }
        }
        else
        {
            if (anim && anim.isPlaying) { anim.Stop(); }
        }

        // No input handling while a shot is in flight or the sling is disabled.
        if (gultiState == GultiState.Shooting || gultiState == GultiState.Disabled) { }
        else
        {
            if (Input.GetMouseButton(0) || RsCursorController.isGrabbing)
            {
                if (rsCursor)
                {
                    ray = Camera.main.ScreenPointToRay(rsCursor.position);
                }
                else
                {
                    ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                }

                if (Physics.Raycast(ray, out hit, 100f))
                {
                    if (hit.collider.gameObject.tag == "Selected Ball" || hit.collider.gameObject.tag == "Holder Touch Position" ||
                       hit.collider.gameObject.tag == "Limit")
                    {
                        // Grabs are ignored while Time.timeScale is anything but 1, such as 0.
                        if (Time.timeScale == 1)
                        {
                            // Colliders are enabled only on the first frame of a grab, since
                            // MakeBallKinematic turns them off, so this runs once per grab;
                            // selectedBall must be set here. A grab after an earlier one that left
                            // didMiss true counts a miss.
                            if (selectedBall.GetComponent<Collider>().enabled)
                            {
                                if (UIMenu.didMiss)
                                {
                                    UIMenu.missCount++;
                                }

                                UIMenu.didMiss = true;

                                MakeBallKinematic();
                                ballAway = false;
                            }

                            // A Limit hit freezes the ball but does not move it.
                            if (hit.collider.gameObject.tag == "Limit") { return; }


                            if (rsCursor)
                            {
                                mouseDeltaPos = mousePreviousPos - rsCursor.position;
                                // Moves below 0.3 on both axes are ignored, yet mousePreviousPos
                                // is still updated, so a pointer moving 0.2 per frame never moves
                                // the ball.
                                if (mouseDeltaPos.x < -0.3f || mouseDeltaPos.x > 0.3f || mouseDeltaPos.y < -0.3f || mouseDeltaPos.y > 0.3f)
                                {
                                    // Rising y is a pull and notifies GameManager; falling y is a
                                    // push; equal y keeps the previous rubberState.
                                    if (rsCursor.position.y > previousY)
                                    {
                                        rubberState = RubberState.Stretching;
                                        GameManager.BallDragging();
                                    }
                                    else if (rsCursor.position.y < previousY)
                                    {
                                        rubberState = RubberState.Squashing;
                                    }

                                    previousY = rsCursor.position.y;

                                    // Entering Dragging here is what lets a release shoot; a grab
                                    // that never passes the threshold leaves the state unchanged.
                                    if (gultiState != GultiState.Dragging)
                                    {
                                        gultiState = GultiState.Dragging;
                                    }

                                    selectedBall.transform.position = hit.point;
                                    extremePos = selectedBall.transform.position;
                                    gultiRoot.LookAt(gultiRoot.position - shooter.position);
                                }

                                mousePreviousPos = rsCursor.position;
                            }
                            else
                            {
                                // Same steps as the cursor branch, using Input.mousePosition.
                                mouseDeltaPos = mousePreviousPos - Input.mousePosition;
                                if (mouseDeltaPos.x < -0.3f || mouseDeltaPos.x > 0.3f || mouseDeltaPos.y < -0.3f || mouseDeltaPos.y > 0.3f)
                                {
                                    if (Input.mousePosition.y > previousY)
                                    {
                                        rubberState = RubberState.Stretching;
                                        GameManager.BallDragging();
                                    }
                                    else if (Input.mousePosition.y < previousY)
                                    {
                                        rubberState = RubberState.Squashing;
                                    }

                                    previousY = Input.mousePosition.y;

                                    if (gultiState != GultiState.Dragging)
                                    {
                                        gultiState = GultiState.Dragging;
                                    }

                                    selectedBall.transform.position = hit.point;
                                    extremePos = selectedBall.transform.position;
                                    gultiRoot.LookAt(gultiRoot.position - shooter.position);
                                }

                                mousePreviousPos = Input.mousePosition;
                            }
                        }
                    }

                    // Clicking a metal ball swaps it in: the current ball moves to its spot and is
                    // retagged, SetBall gets the clicked one, and the clicked ball becomes
                    // selected.
                    if (hit.collider.gameObject.tag == "Metal Ball" && !isSelectedMetalBall)
                    {
                        isSelectedMetalBall = true;
                        SetMetalBall(selectedBall, hit.collider.transform.position);
                        GetComponent<SetBall>().SetNewBall(hit.collider.gameObject);
                        SetSelectedBall(hit.collider.gameObject);
                    }
                }
            }
            else if (Input.GetMouseButtonUp(0) || !RsCursorController.isGrabbing)
            {
                if (gultiState == GultiState.DragStarted || gultiState == GultiState.Dragging || gultiState == GultiState.Static)
                {
                    extremePos = selectedBall.transform.position;
                    gultiState = GultiState.DragEnded;
                    // Fires the shooting event, which through this class's handlers moves the
                    // state on to Disabled.
                    GameManager.BallShooting();

                    rubberState = RubberState.Inactive;
                    ChangeTouchPlaneState(false);

                    if (selectedBall.GetComponentInChildren<TrailRenderer>())
                    {
                        selectedBall.GetComponentInChildren<TrailRenderer>().enabled = true;
                    }

                    ParticleSystem[] particleSystems = selectedBall.GetComponentsInChildren<ParticleSystem>();

                    if (particleSystems.Length > 0)
                    {
                        foreach (ParticleSystem particleSys in particleSystems)
                        {
                            particleSys.enableEmission = true;
                        }
                    }

                    didUseSpecialBall = false;
                }
            }
        }

        if (selectedBall)
        {
            // While the ball is pulled back behind the rest position and not yet away, the holder
            // sits on the ball and faces the look-at point.
            if (selectedBall.transform.position.z < initPos.z && !ballAway)
            {
                if (gultiState == GultiState.DragStarted || gultiState == GultiState.Dragging || gultiState == GultiState.Static)
                {
                    shooter.position = selectedBall.transform.position;
                    shooter.LookAt(lookAtPos);
                }
            }
        }

        if (selectedBall)
        {
            // Once the ball is past the rest position, the root and holder return to their start
            // pose, as ResetShooter does.
            if (selectedBall.transform.position.z > initPos.z && shooter.localPosition != initPos)
            {
                gultiRoot.localRotation = Quaternion.identity;
                shooter.localPosition = initLocalPos;
                shooter.localRotation = Quaternion.identity;
            }
        }

        // Only a mouse release re-arms swapping; the RS cursor path never clears this flag.
        if (Input.GetMouseButtonUp(0) && isSelectedMetalBall)
        {
            isSelectedMetalBall = false;
        }
    }

    /// <summary>
    /// Gift ball shorthand method.
    /// </summary>
    /// <param name="ballName">Ball name.</param>
    void InstantiateGiftBall(string ballName)
    {
        // Maps gift ball names to SetBall indices; any other name does nothing.
        switch (ballName)
        {
            case "PathorBall":
                GetComponent<SetBall>().SetNewBall(5);
                break;

            case "SnowBall":
                GetComponent<SetBall>().SetNewBall(4);
                break;

            case "WoodBall":
                GetComponent<SetBall>().SetNewBall(11);
                break;
        }
    }

    void ChangeTouchPlaneState(bool state)
    {
        // Toggles every collider on the touch plane and its active children.
        Collider[] touchPlaneColliders = touchPlane.GetComponentsInChildren<Collider>();

        foreach (Collider touchCollider in touchPlaneColliders)
        {
            touchCollider.enabled = state;
        }
    }

    //Makes ball inactive and sets touch plane active 
    void MakeBallKinematic()
    {
        // Covers the ball and its active children; disabling the colliders is what makes the grab
        // check in Update false on later frames.
        Rigidbody[] rigidBodyChildren = selectedBall.GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody rb in rigidBodyChildren)
        {
            rb.GetComponent<Rigidbody>().isKinematic = true;
        }

        Collider[] ballColliderChildren = selectedBall.GetComponentsInChildren<Collider>();
        foreach (Collider collider in ballColliderChildren)
        {
            collider.GetComponent<Collider>().enabled = false;
        }

        ChangeTouchPlaneState(true);
    }

    public static bool didUseSpecialBall = false;

    void ResetShooter()
    {
        // Runs on OnBallDied and returns the root and holder to the pose recorded in Start.
        gultiRoot.localRotation = Quaternion.identity;
        shooter.localPosition = initLocalPos;
        shooter.localRotation = Quaternion.identity;
    }
}
