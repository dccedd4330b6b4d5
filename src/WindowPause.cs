/*
 * Slides the pause window in and out through the animator's "COME" bool on pause and resume
 * events. Once the game is won, hasWon stops the window from being shown again, but hiding still
 * works.
 */
using UnityEngine;
using UnityEngine.Assertions;

public class WindowPause : MonoBehaviour {
    [SerializeField]private Animator anim;
    private bool hasWon;

    void Start(){
        hasWon=false;
    }

    void OnEnable()
    {
        GameManager.OnGamePaused += ShowPauseWindow;
        GameManager.OnGameResumed += HidePauseWindow;
        GameManager.OnGameWon += HideMe;
    }

    void OnDisable()
    {
        GameManager.OnGamePaused -= ShowPauseWindow;
        GameManager.OnGameResumed -= HidePauseWindow;
        GameManager.OnGameWon -= HideMe;
    }

    void ShowPauseWindow(){
        if(!hasWon)
            anim.SetBool("COME",true);
    }

    void HidePauseWindow(){
        anim.SetBool("COME",false);
    }

    void HideMe(){
        hasWon=true;
    }
}
