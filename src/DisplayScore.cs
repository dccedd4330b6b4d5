/*
 * Shows the saved LastScore at start, then replaces it with each value that
 * GameManager.scoreChanged delivers.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayScore : MonoBehaviour {
	[SerializeField]
	private Text scoreText;
	
	void OnEnable(){
		GameManager.scoreChanged +=  ScoreChanged;
	}
	
	void OnDisable(){
		GameManager.scoreChanged -= ScoreChanged;
	}
	
	void ScoreChanged(int newScore){
		scoreText.text = newScore.ToString();
	}
	
	
	void Start () {
		scoreText.text = EncryptedPlayerPrefs.GetInt("LastScore").ToString();
	}
}
