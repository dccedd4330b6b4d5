/*
 * Plays a hat-trick reward popup each time the object is enabled. It scales in the title, awards a
 * gift ball and shows its logo, and plays the sound unless effects are off. After 1.2 seconds it
 * slides both away and deactivates itself 2 seconds later. OnDisable zeroes the scales and resets
 * positions so the next enable animates from the start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HattrickBonus : MonoBehaviour {
		
	public GameObject title;
	public GameObject ballLogo;

	public Sprite[] ballLogos;

	string[] ballsToUnlock = {"PathorBall", "WoodBall", "TrjBall"};

	void OnEnable () {
		
		iTween.ScaleTo(title, iTween.Hash("scale", Vector3.one, "time", 1, "easetype", iTween.EaseType.easeInOutBounce, "looptype", iTween.LoopType.none));

		// Level index 9 always awards index 3 (DimBall) without changing stored counts or setting
		// didHattrick.
		if (ReadSceneNames.GetCurrentLevelIndex () == 9) {
			BallGiftEvent(3);
			ballLogo.GetComponent<Image>().sprite = ballLogos[3];
		} else {

			int ballIndex = GiftBall ();
			BallGiftEvent(ballIndex);
			// ballLogos needs at least four sprites, indexed like BallGiftEvent.
			ballLogo.GetComponent<Image>().sprite = ballLogos[ballIndex];
		}

		iTween.ScaleTo(ballLogo, iTween.Hash("scale", Vector3.one, "time", 1, "easetype", iTween.EaseType.spring, "looptype", iTween.LoopType.none, "delay", 0.2f));

		StartCoroutine(MovingAway());
		if(!PlayerPrefsX.GetBool("IsFxOff"))
            GetComponent<AudioSource>().Play ();
	}

	void OnDisable () {
		title.transform.localScale = Vector3.zero;
		title.transform.localPosition = Vector3.zero;

		ballLogo.transform.localScale = Vector3.zero;
		ballLogo.transform.localPosition = new Vector3(0, -15, 0);
	}
	
	void Start () {

	}

	/// <summary>
	/// Randoms the ball from array.
	/// </summary>
	/// <returns>index of the random ball.</returns>
	int GiftBall () {
		// The integer Range excludes its upper bound, so the index is 0, 1 or 2.
		int ballIndex = Random.Range(0, ballsToUnlock.Length);

		// Adds one to the stored count for that ball and remembers which index was given.
		int balls = EncryptedPlayerPrefs.GetInt(ballsToUnlock[ballIndex]);
		int newBalls = balls + 1;
		EncryptedPlayerPrefs.SetInt(ballsToUnlock[ballIndex], newBalls);
		EncryptedPlayerPrefs.SetInt("Last Gifted Ball", ballIndex);

		GameObject.FindGameObjectWithTag("UI").GetComponent<UIMenu>().didHattrick = true;

		return ballIndex;

	}

	IEnumerator MovingAway () {
		GameManager.UpdateInventoryText ();
		yield return new WaitForSeconds(1.2f);
		iTween.MoveTo(title, iTween.Hash("position", new Vector3(-850, -150, 0), "time", 1, "easetype", iTween.EaseType.spring, "looptype", iTween.LoopType.none));
		iTween.MoveTo(ballLogo, iTween.Hash("position", new Vector3(-850, -150, 0), "time", 1, "easetype", iTween.EaseType.spring, "looptype", iTween.LoopType.none));
		StartCoroutine(DisableAll());
	}

	IEnumerator DisableAll () {
		
		yield return new WaitForSeconds(2);
		this.gameObject.SetActive(false);

	}

	void BallGiftEvent(int ball) {

		// Indices 0 to 2 follow ballsToUnlock order; other values send nothing.
		switch(ball) {

			case 0:
			GameManager.GiftBall("PathorBall");
			break;

			case 1:
			GameManager.GiftBall("WoodBall");
			break;

			case 2:
			GameManager.GiftBall("TrjBall");
			break;

			case 3:
			GameManager.GiftBall("DimBall");
			break;
		}


	}
}
