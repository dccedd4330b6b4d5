/*
 * Calls GameManager.GameLost once gameOverAfter seconds (20 by default) pass after Start, unless
 * OnGameWon fired during that wait while this component was enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameOverAfter : MonoBehaviour {
    [SerializeField]
    float gameOverAfter=20f;
    bool isGameWon=false;

    private void OnEnable()
    {
        GameManager.OnGameWon += GameManager_OnGameWon;
    }

    private void OnDisable()
    {
        GameManager.OnGameWon -= GameManager_OnGameWon;
    }

    private void GameManager_OnGameWon()
    {
        isGameWon=true;
    }

    // Use this for initialization
    IEnumerator Start () {
       
        yield return new WaitForSeconds(gameOverAfter);
        if(!isGameWon)
         GameManager.GameLost();
    }
	
	
}
