/*
 * Static event hub. Each public method raises one event and first checks for null, so raising an
 * event with no subscribers does nothing. Senders and listeners never reference each other. For
 * example, GameController's ball-death handler calls PlayerNextTurn, which raises OnCamReset,
 * which GameController handles with a recount. Because the events are static, they hold their
 * subscribers beyond a scene, so subscribers must unsubscribe when disabled, as EnemyHit and
 * GameController do in OnDisable. It also reads and writes a stored ISREGULARRUN flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class GameManager
{
	/// <summary>
	/// Events for the stages of a ball's life, all without arguments.
	/// </summary>
	public delegate void BallState();
	public static event BallState OnBallDragging;
	public static event BallState OnBallShooting;
	public static event BallState OnBallDied;

	public static event BallState OnGultiDisabled;

	/// <summary>
	/// OnSetBall passes the newly selected ball to its subscribers.
	/// </summary>
	public delegate void BallSetEvent (GameObject selectedBall);
	public static event BallSetEvent OnSetBall;
	
	/// <summary>
	/// Raises OnAdReward, which is declared further down among the UI events.
	/// </summary>
	public static void ShowAdReward()
	{
		if (OnAdReward != null) OnAdReward();
	}

	public static void GultiDisabled()
	{
		if(OnGultiDisabled != null) OnGultiDisabled();
	}

	public static void BallDragging()
	{
		if(OnBallDragging != null) OnBallDragging();
	}

	public static void BallShooting()
	{
		if(OnBallShooting != null) OnBallShooting();
	}

	public static void BallDied()
	{
		if(OnBallDied != null) OnBallDied();
	}

    public delegate void CamState();
    public static event CamState OnCamReset;
    public static event CamState OnCamShake;


    /// <summary>
    /// Despite its name, this only raises OnCamReset. GameController recounts on that event, so
    /// each new turn re-checks win and loss.
    /// </summary>
    public static void PlayerNextTurn()
	{
		if(OnCamReset != null) OnCamReset();
	}


    /// <summary>
    /// Game-flow events. GameController stores play time on a win or loss, and EnemyHit records a
    /// win so that it stops reporting losses.
    /// </summary>
    public delegate void GameState();
	
	public static event GameState OnGameStarted;
	public static event GameState OnGameWon;
	public static event GameState OnGameLost;
	
	public static event GameState OnGamePaused;
	public static event GameState OnGameResumed;

	public static event GameState OnTutorialStageWon;
	public static event GameState OnTutorialNewLevelEnabled;


	public static event GameState OnTargetHit;
	
	public static event GameState OnWishBirdHit;
	
	public static event GameState OnUpdateInventoryText;

	public static event GameState OnDestroyingBird;
	
	public static event GameState OnTransactionComplete;

	/// <summary>
	/// willOpen tells subscribers whether the store is opening or closing.
	/// </summary>
	public delegate void StoreWindow(bool willOpen);
	public static event StoreWindow OnStoreOpen;

	public delegate void AudioState();
	public static event AudioState OnToggleTrackAudio;
	public static event AudioState OnToggleFxAudio;

	/// <summary>
	/// Only the scene name is passed. Any actual loading is left to OnLoadingLevel subscribers, and
	/// with none, nothing happens.
	/// </summary>
	public delegate void LevelLoad(string levelName);
	public static event LevelLoad OnLoadingLevel;

	public delegate void WishBird (Vector3 position);
	public static event WishBird OnSummonWishBird;

	public delegate void UIEvent();
	public static event UIEvent OnFbShare;
	public static event UIEvent OnTwitShare;
	public static event UIEvent OnShowLeaderBoard;
	public static event UIEvent OnShowAchievements;
	public static event UIEvent OnDailyVideoClick;
	public static event UIEvent OnRefreshThemeUis;
	public static event UIEvent OnFreeBirdCountUpdate;
	public static event UIEvent OnAdReward;

	public delegate void BallGift (string ballName);
	public static event BallGift OnBallGift;

	public delegate void ScoreChanged (int score);
	public static event ScoreChanged scoreChanged;

	public static void GameStart()
	{
		if(OnGameStarted != null) OnGameStarted();
	}

	public static void GameWon()
	{
		if(OnGameWon != null) OnGameWon();
	}

	public static void GameLost()
	{
		if(OnGameLost != null) OnGameLost();
	}

	public static void TutorialStageWon()
	{
		if(OnTutorialStageWon !=null) OnTutorialStageWon();
	}
		
	public static void TutorialNewLevelEnabled()
	{
		if(OnTutorialNewLevelEnabled != null) OnTutorialNewLevelEnabled();
	}

	public static void TargetHit()
	{
		if(OnTargetHit != null) OnTargetHit();
	}

	public static void WishBirdHit()
	{
		if(OnWishBirdHit != null) OnWishBirdHit();
	}

	public static void UpdateInventoryText()
	{
		if(OnUpdateInventoryText !=null) OnUpdateInventoryText();
	}

	/// <summary>
	/// Raises OnDestroyingBird, which GameController answers with a full recount of targets,
	/// enemies and balls.
	/// </summary>
	public static void CountBirds()
	{
		if(OnDestroyingBird != null) OnDestroyingBird();
	}

	public static void PauseButtonClick()
	{
		if(OnGamePaused != null) OnGamePaused();
	}
	public static void ResumeButtonClick()
	{
		if(OnGameResumed !=null) OnGameResumed();
	}
	public static void ToggleTrackAudio()
	{
		if(OnToggleTrackAudio != null) OnToggleTrackAudio();
	}
	public static void ToggleFxAudio()
	{
		if(OnToggleFxAudio != null) OnToggleFxAudio();
	}
	public static void StoreButtonClick(bool willOpen)
	{
		if(OnStoreOpen != null) OnStoreOpen(willOpen);
	}

	/// <summary>
	/// The this modifier makes it an extension method, so "Main Menu".LoadLevel() and
	/// GameManager.LoadLevel("Main Menu") do the same.
	/// </summary>
	public static void LoadLevel(this string levelName)
	{
		if(OnLoadingLevel != null) OnLoadingLevel(levelName);
	}

	/// <summary>
	/// The same extension form on Vector3 lets a position summon the wish bird directly.
	/// </summary>
	public static void SummonWishBird(this Vector3 position)
	{
		if(OnSummonWishBird != null) OnSummonWishBird(position);
	}

	public static void OpenFacebook()
	{
		if(OnFbShare != null) OnFbShare();
	}

	public static void OpenTwitter()
	{
		if(OnTwitShare != null) OnTwitShare();
	}

	public static void ShowLeaderBoard()
	{
		if(OnShowLeaderBoard != null) OnShowLeaderBoard();
	}

	public static void ShowAchievements()
	{
		if(OnShowAchievements != null) OnShowAchievements();
	}

	public static void ShowDailyVideo()
	{
		if(OnDailyVideoClick != null) OnDailyVideoClick();
	}

    public static void CamShake()
    {
        if (OnCamShake != null) OnCamShake();
    }

	public static void GiftBall(string ballName)
	{
		if(OnBallGift != null) OnBallGift(ballName);
	}

	public static void ChangeScore(int score)
	{
		if(scoreChanged != null) scoreChanged(score);
	}

	public static void RefreshThemeUis()
	{
		if(OnRefreshThemeUis !=null) OnRefreshThemeUis();
	}

	public static void UpdateFreeBirdCount()
	{
		if(OnFreeBirdCountUpdate != null) OnFreeBirdCountUpdate();
	}

	public static void TransactionComplete()
	{
		if(OnTransactionComplete != null) OnTransactionComplete();
	}

	public static void BallSet(GameObject selectedBall)
	{
		if(OnSetBall != null) OnSetBall(selectedBall);
	}

	/// <summary>
	/// Reads ISREGULARRUN, passing 0 as the default. SetRegular is what stores 1.
	/// </summary>
	public static int IsRegularRun()
	{
		return EncryptedPlayerPrefs.GetInt("ISREGULARRUN", 0);
	}

	/// <summary>
	/// As an iterator in a static class, it runs only when some MonoBehaviour passes it to
	/// StartCoroutine, and it writes the flag one frame after starting.
	/// </summary>
	public static IEnumerator SetRegular()
	{
		yield return null;
		EncryptedPlayerPrefs.SetInt("ISREGULARRUN", 1);
	}
    
}
