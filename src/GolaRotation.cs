using UnityEngine;

public class GolaRotation : MonoBehaviour {
    [SerializeField]
    bool willRotate;
	Transform myTransform;
	Rigidbody rb;
	// Use this for initialization
	void Awake () {
        myTransform=transform;
		rb = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// Turns the body to face its direction of travel each physics step.
		myTransform.LookAt(myTransform.position + rb.velocity);
		if(willRotate)
        rb.AddRelativeTorque(0,  0, 300);
	}
}
