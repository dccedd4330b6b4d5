/*
 * Stretches the rubber between ballA and ballB each frame, centring it between them and facing it
 * toward B.
 */
using UnityEngine;

public class GultiStretch : MonoBehaviour {
     
	public Transform ballA;
	public Transform ballB;

	private Vector3 scale0;
	private Vector3 pA,pB;
    private Transform myTransform;

    public static Transform rubberJunction;
     
    void Awake()
    {
 		myTransform = transform;

        rubberJunction = ballA;
    }
 
	void Start() 
	{
		scale0 = myTransform.localScale;   
	}

	void Update()
	{
		pA = ballA.position;
		pB = ballB.position;
		myTransform.position = (pA+pB)*0.5f;
        myTransform.LookAt(pB);
        
		Vector3 s = scale0;
		// The z scale is the distance divided by the start z scale: a distance of 2 with scale0.z
		// 0.5 gives 4.
		s.z = Vector3.Distance(pA,pB)/scale0.z;
		myTransform.localScale = s;
	}
}
