/*
 * Writes Player.hitScore into this object's Text once at start; later score changes are not shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetScoreDisplay : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Text tScore = GetComponent<Text>();
		tScore.text = Player.hitScore.ToString();
	
	}
	

}
