using UnityEngine;

public class UIDimensionMultiplier : MonoBehaviour {

	public float multiplier = 0.6f;

	void Awake(){

		#if UNITY_ANDROID || UNITY_IOS
		
		RectTransform childRectTransform = 
			gameObject.GetComponent<RectTransform>();

		childRectTransform.localScale = new 
			Vector3(childRectTransform.localScale.x * multiplier, 
			        childRectTransform.localScale.y * multiplier, 
			        childRectTransform.localScale.z * multiplier);

		#endif

	}
}
