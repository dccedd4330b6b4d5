/*
 * EnableActivity starts an endlessly looping one-second iTween punch of this object's scale by 2
 * on each axis.
 */
using UnityEngine;

public class StretchSquash : MonoBehaviour {

	public void EnableActivity()
	{
		iTween.PunchScale (this.gameObject, iTween.Hash ("amount", new Vector3(2f, 2f, 2f), "looptype", iTween.LoopType.loop, "time", 1f));
	}
}
