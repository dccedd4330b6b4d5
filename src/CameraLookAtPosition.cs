/*
 * While a ball is dragged, eases this object's local z toward the negated local z of the
 * Holder-tagged object. When the ball is shot, it snaps back to the local position recorded in
 * Awake.
 */
using UnityEngine;

//This class is used to look at the shot holder when a ball is picked.
public class CameraLookAtPosition : MonoBehaviour {	
	Transform shooter;
	bool isDragging;
	Transform myTransform;
	Vector3 initPos;

	void OnEnable(){
		GameManager.OnBallDragging += BallDragging;
		GameManager.OnBallShooting += BallShooting;
	}
	void OnDisable(){
		GameManager.OnBallDragging -= BallDragging;
		GameManager.OnBallShooting -= BallShooting;
	}
	void Awake(){
		shooter = GameObject.FindGameObjectWithTag("Holder").transform;
		myTransform = transform;
		initPos = myTransform.localPosition;
	}
	
	void BallDragging(){
		isDragging = true;
	}
	void BallShooting(){
		isDragging = false;
		myTransform.localPosition = initPos;
	}
	
	void Update(){
		if(isDragging){
			// At 60 fps the factor is 5/60, so each frame closes about 8% of the remaining gap.
			myTransform.localPosition = Vector3.Lerp(myTransform.localPosition,new Vector3(myTransform.localPosition.x,myTransform.localPosition.y,-shooter.localPosition.z),Time.deltaTime * 5f);
		}
	}
}
