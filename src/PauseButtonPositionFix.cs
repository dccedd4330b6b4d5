/*
 * Exposes a RectTransform field named ch, but its Awake body is empty.
 */
using UnityEngine;

public class PauseButtonPositionFix : MonoBehaviour {
	public RectTransform ch;
	void Awake(){
	}
}
