using UnityEngine;

//This class provids a random subtle randomly timed bang rotation to any target in game.
public class BangRotation : MonoBehaviour {
	void Start () {
		// A ping-pong punch on z with random strength, duration and start delay, so that objects
		// sharing this script do not move in step.
		iTween.PunchRotation(this.gameObject, iTween.Hash("z", Random.Range(20f,40f), "time", Random.Range(.4f,.7f), "delay", Random.Range(.1f,.5f), "easetype",iTween.EaseType.easeInOutQuad, "looptype",iTween.LoopType.pingPong));
	}
}
