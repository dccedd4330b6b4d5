/*
 * Decides win or loss for a level by counting tagged objects, and keeps a running play-time total.
 * While enabled it handles GameManager events. Camera resets and bird destruction trigger a
 * recount. A ball's death starts the next turn a frame later, which raises a camera reset and so a
 * recount. Pause and resume set the time scale, and a win or loss stops and stores the play time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameController : MonoBehaviour
{

    /// <summary>
    /// SetGameMode picks this from the target count: when there are no Target-tagged objects, the
    /// mode is HitEnemyMode.
    /// </summary>
    private enum GameMode
    {
        HitTargetMode,
		HitEnemyMode
    }

		
	[SerializeField]
	private GameObject failureNotification;
	
	[SerializeField]
	private GameObject trajectory;

	[SerializeField]
	private GameObject spinTrajectory;

    private int targetCount;
	private int enemyCount;
	private int liveEnemyCount;
    private int ballCount;

	private float playTime;
	/// <summary>
	/// SaveTime sets this, which ends the TimeCounter loop and freezes playTime.
	/// </summary>
	private bool canSave;
    private bool isGameLost;
    private bool isGameWon;

    private GameMode gameMode;

    void OnEnable()
    {
        GameManager.OnCamReset += CountAndDecide;
        GameManager.OnBallDied += NextTurn;
        GameManager.OnDestroyingBird += CountAndDecide;
        GameManager.OnGamePaused += OnGamePause;
        GameManager.OnGameResumed += OnGameResume;
        GameManager.OnTutorialNewLevelEnabled += SetGameMode;
        
        GameManager.OnGameWon += SaveTime;
        GameManager.OnGameLost += SaveTime;
        
    }

    void OnDisable()
    {
        GameManager.OnCamReset -= CountAndDecide;
        GameManager.OnBallDied -= NextTurn;
        GameManager.OnDestroyingBird -= CountAndDecide;
        GameManager.OnGamePaused -= OnGamePause;
        GameManager.OnGameResumed -= OnGameResume;
        GameManager.OnTutorialNewLevelEnabled -= SetGameMode;
        GameManager.OnGameWon -= SaveTime;
        GameManager.OnGameLost -= SaveTime;
    }

    private void NextTurn()
    {
        StartCoroutine(INextTurn());
    }

    // The dead ball is destroyed at the end of its frame, so the next turn starts a frame later.
    IEnumerator INextTurn()
    {
        yield return null;
        GameManager.PlayerNextTurn();
    }

    private void OnGamePause()
    {
        Time.timeScale = 0;
    }

    private void OnGameResume()
    {
        Time.timeScale = 1f;
    }

    void Awake()
    {
        isGameLost = false;
        isGameWon = false;
    }

    void Start()
    {
        // AudioListener.pause is global and survives scene loads, so it is cleared at every level
        // start.
        AudioListener.pause = false;
        // Clean Memory
		Resources.UnloadUnusedAssets();
        System.GC.Collect();
	    
        // Counted here because SetGameMode reads targetCount and runs before CountAndDecide
        // refreshes it.
        targetCount = GameObject.FindGameObjectsWithTag("Target").Length;
	    SetGameMode();
        CountAndDecide();

        canSave = false;
	    StartCoroutine(TimeCounter());
        Instantiate(trajectory, Vector3.zero, Quaternion.identity);
        Instantiate(spinTrajectory, Vector3.zero, Quaternion.identity);
    
    }

    private void SetGameMode()
    {
        gameMode = targetCount == 0
            ? GameMode.HitEnemyMode
            : GameMode.HitTargetMode;
    }
   
    void CountAndDecide()
    {
        // Once this controller has declared a result it stops counting, so it raises GameLost or
        // GameWon at most once.
        if (isGameLost || isGameWon) return;

            targetCount = GameObject.FindGameObjectsWithTag("Target").Length;
            enemyCount = GameObject.FindGameObjectsWithTag("Enemy").Length;
        liveEnemyCount = GameObject.FindGameObjectsWithTag("LiveEnemy").Length;
            ballCount = GameObject.FindGameObjectsWithTag("Metal Ball").Length +
                        GameObject.FindGameObjectsWithTag("Selected Ball").Length;

                    // Loss needs no Metal Ball or Selected Ball left while a Target or LiveEnemy
                    // remains. 0 balls with 2 targets loses, while 0 balls with none of either
                    // falls through to a win.
                    if (ballCount <= 0 && (targetCount > 0 || liveEnemyCount > 0))
                    {
                        isGameLost = true;
                        GameManager.GameLost();
                        return;
                    }

            if (targetCount <= 0 && liveEnemyCount <= 0)
            {
                // In a tutorial the win is the stage's, and the level goes on.
                if (FindObjectOfType<TutorialStage>())
                {
                    GameManager.TutorialStageWon();
                    return;
                }
                isGameWon = true;
                GameManager.GameWon();
            }
    }



    void SaveTime()
    {
        canSave = true;

        // Stored whenever a level ends, won or lost. The next TimeCounter reads it back, so the
        // total carries across levels and sessions.
        EncryptedPlayerPrefs.SetFloat("PLAYTIME", playTime);

        if (playTime >= 10800f) //3 hours
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement("achievement_rescue_birds_fan");
        }
        // A total of 5 hours or more unlocks both achievements in the same call.
        if (playTime >= 18000f) //5 hours
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement("achievement_rescue_birds_addict");
        }
        
    }

    /// <summary>
    /// Resumes from the stored total and adds a second before each wait, so stopping 2.5 seconds in
    /// adds 3. WaitForSeconds follows Time.timeScale, so time paused at scale 0 is not counted.
    /// </summary>
    IEnumerator TimeCounter()
    {
        playTime = EncryptedPlayerPrefs.GetFloat("PLAYTIME");
        while (!canSave)
        {
            playTime++;
            yield return new WaitForSeconds(1f);
        }
    }
    
}
