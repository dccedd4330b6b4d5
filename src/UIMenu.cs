/*
 * Drives the in-level menus: win, fail, quit, store and hattrick windows, level navigation, star
 * ratings, and leaderboard and achievement reporting. It reacts to GameManager events it
 * subscribes to while enabled. Progress is stored with EncryptedPlayerPrefs under "Last Played
 * Level", "sobcheye_besi_tol" and per-scene "Star Count" keys. ButtonStars reads the "Star Count"
 * keys to lock level buttons and choose their sprites. The depth field routes the Escape key
 * either to pausing or to leaving the store.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIMenu : MonoBehaviour {


    public GameObject pauseButton;
	public GameObject inventoryWindow;
	public GameObject HattrickWinodw;
    public GameObject winWindow;
    public GameObject quitWindow;
	public Animator levelFailAnim;
	[SerializeField]private Animator purchaseWindowAnim;
    /// <summary>
    /// Star objects revealed on a win. ShowStars activates starCount - 1 of them in order.
    /// </summary>
    public GameObject[] stars;

    /// <summary>
    /// Set by GetGameController only when a GameController-tagged object exists. DisableGulti
    /// checks only whether it is set.
    /// </summary>
    private GultiControl gc;

    /// <summary>
    /// Which overlay is up. ShowQuitWindow opens the quit window only from None.
    /// </summary>
    public enum WindowState
    {
        None, Inventory, Pause, Win, Hattrick, Quit
    }

    /// <summary>
    /// Root means Escape pauses. Depth1 means the store is open and Escape leaves it.
    /// </summary>
    private enum Depth
    {
        Root, Depth1
    }

	[HideInInspector] public bool didHattrick;

    /// <summary>
    /// CalculateStars rates the level from missCount. TestHattrick fires when didntMissCount
    /// reaches 3.
    /// </summary>
    public static int missCount, didntMissCount;
	public static bool didMiss = false;
    private bool isShareWindowEnabled;
	private int hattrickCount;
    private Animator inventoryAnim;

	[SerializeField] private InputField messageBody;
	[SerializeField] private GameObject mailWindow;

	/// <summary>
	/// Latches on the first win event: it blocks repeat win handling and stops Escape from pausing.
	/// </summary>
	private bool isLevelWon;
    private WindowState windowState;
    public static bool hasBajiInstantiated;
    private Depth depth;

    public WindowState WindowShowing
    {
        get
        {
            return windowState;
        }
    }

    /// <summary>
    /// Each subscription is removed in OnDisable, so a disabled or destroyed menu stops receiving
    /// these static events.
    /// </summary>
    void OnEnable()
    {
		GameManager.OnGameWon += ShowWinWindow;
        GameManager.OnGameLost += ShowLoseWindow;
		GameManager.OnCamReset += ShowInventoryWindow;
		GameManager.OnBallDragging += HideInventoryWindow;
		GameManager.OnBallDied += TestHattrick;
		GameManager.OnTransactionComplete += OnTransactionComplete;
    }

    void OnDisable()
    {
		GameManager.OnGameWon -= ShowWinWindow;
		GameManager.OnGameLost -= ShowLoseWindow;
		GameManager.OnCamReset -= ShowInventoryWindow;
		GameManager.OnBallDragging -= HideInventoryWindow;
		GameManager.OnBallDied -= TestHattrick;
		GameManager.OnTransactionComplete -= OnTransactionComplete;
    }

    /// <summary>
    /// Resets per-level miss counters and the wish bird flag because statics survive scene reloads.
    /// </summary>
    void Start()
    {
        isShareWindowEnabled = false;
        isLevelWon = false;
        windowState = WindowState.None;
        depth = Depth.Root;
        didHattrick = false;
        didntMissCount = 0;
        didMiss = false;
        missCount = 0;
        WishBirdGenerator.hasGeneratedWishBird = false;
        GetGameController();
        // The hattrick total persists between sessions, so HattrickGC thresholds accumulate across
        // plays.
        hattrickCount = EncryptedPlayerPrefs.GetInt("HATTRICKCOUNT");
        inventoryAnim = inventoryWindow.GetComponent<Animator>();

    }

	/// <summary>
	/// Writes the home screen as the last played level and then loads whatever that key now holds.
	/// </summary>
	private void OnTransactionComplete(){
		EncryptedPlayerPrefs.SetString ("Last Played Level", "homescreen");
		GameManager.LoadLevel(EncryptedPlayerPrefs.GetString ("Last Played Level"));
	}

    public void ButtonPauseClick()
    {
        GameManager.PauseButtonClick();
    }

    public void ButtonResumeClick()
    {
        GameManager.ResumeButtonClick();
    }

    public void SelectIsland()
    {
        GameManager.ResumeButtonClick();
        GetGameController();
		string levelName = "homescreen";
        GameManager.LoadLevel(levelName);

    }

    public void LikeGame()
    {
		Application.OpenURL("market://details?id=com.example.rescuebirds");
    }

    /// <summary>
    /// On the final scene it returns home and stores the current index - 1 under
    /// "sobcheye_besi_tol" rather than advancing. For example, with 20 scenes, index 19 stores 18.
    /// </summary>
    public void PlayNextLevel()
    {
        if (ReadSceneNames.GetCurrentLevelIndex() == ReadSceneNames.sScenes.Length - 1)
        {
			EncryptedPlayerPrefs.SetString ("Last Played Level", "homescreen");
			GameManager.LoadLevel (EncryptedPlayerPrefs.GetString ("Last Played Level"));
			EncryptedPlayerPrefs.SetInt("sobcheye_besi_tol", ReadSceneNames.GetCurrentLevelIndex() - 1);
			return;
		}
		
        LoadNextLevel();
    }

    private void LoadNextLevel()
    {
        int levelIndex = ReadSceneNames.GetCurrentLevelIndex();
        // Saves the next level before loading it; levelIndex + 1 exists because PlayNextLevel
        // excludes the last level.
        EncryptedPlayerPrefs.SetString("Last Played Level", ReadSceneNames.sScenes[levelIndex + 1]);
        // Only raises the stored value: at index 5 with 3 stored it becomes 5, while at index 2 a
        // stored 5 stays.
        if (ReadSceneNames.GetCurrentLevelIndex() >= EncryptedPlayerPrefs.GetInt("sobcheye_besi_tol"))
        {
            EncryptedPlayerPrefs.SetInt("sobcheye_besi_tol", ReadSceneNames.GetCurrentLevelIndex());
        }
        GameManager.LoadLevel(EncryptedPlayerPrefs.GetString("Last Played Level"));
    }

    public void ButtonCancelPurchaseThemes(){
		purchaseWindowAnim.SetBool("COME", false);
		EncryptedPlayerPrefs.SetString("Last Played Level", "homescreen");
		GameManager.LoadLevel(EncryptedPlayerPrefs.GetString ("Last Played Level"));
	}

    /// <summary>
    /// Restores game speed, records the active scene as the last played level and reloads it by
    /// name.
    /// </summary>
    public void ReloadLevel()
    {
        GameManager.ResumeButtonClick();

        EncryptedPlayerPrefs.SetString("Last Played Level", SceneManager.GetActiveScene().name);
		GameManager.LoadLevel(SceneManager.GetActiveScene().name);
    }


    /// <summary>
    /// Runs once per level because isLevelWon latches. It hides pause, starts the delayed win
    /// window, and reports score and achievement.
    /// </summary>
    private void ShowWinWindow()
    {
        if (!isLevelWon)
        {
            isLevelWon = true;
            windowState = WindowState.Win;
            DisableGulti();
            pauseButton.SetActive(false);
            StartCoroutine(IShowWinWindow());
            UpdateLeaderBoard();
            UpdateRescuerAchievement();
        }
    }

    /// <summary>
    /// The window appears after half a second of scaled time, and the star sequence starts right
    /// after.
    /// </summary>
    private IEnumerator IShowWinWindow()
    {
        Animator anim = winWindow.GetComponent<Animator>();
        yield return new WaitForSeconds(0.5f);
        anim.SetBool("COME", true);
        StartCoroutine(ShowStars());

    }

    private void ShowLoseWindow()
    {
        UpdateLeaderBoard();
        UpdateRescuerAchievement();
        DisableGulti();
        levelFailAnim.SetBool("COME", true);
        pauseButton.SetActive(false);

    }

    private void UpdateLeaderBoard()
    {
        // Submits the persisted "mukto_pakhi" total to the leaderboard.
        SA_Singleton<GooglePlayManager>.Instance.SubmitScore("leaderboard_bird_rescued", EncryptedPlayerPrefs.GetInt("mukto_pakhi"));
    }

    private void UpdateRescuerAchievement()
    {
        // The threshold is inclusive, so a total of exactly 1000 unlocks the achievement.
        if (EncryptedPlayerPrefs.GetInt("mukto_pakhi") >= 1000)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement("achievement_the_rescuer");
        }
    }

    /// <summary>
    /// Returns if the quit window is already up. From any other non-None state it opens nothing and
    /// leaves the pause button as it is. Opening sets the state to Quit, which hides the pause
    /// button below.
    /// </summary>
    public void ShowQuitWindow()
    {
        if (windowState == WindowState.Quit)
        {
            return;
        }
        if (windowState == WindowState.None)
        {
            StartCoroutine(DisableKeyPress(0));
            Animator anim = quitWindow.GetComponent<Animator>();
            DisableGulti();
            quitWindow.SetActive(true);
            // The window is activated first because WindowAnimation skips animators that are not
            // active in the hierarchy.
            WindowAnimation(anim, "Come");
            StartCoroutine(EnableKeyPress(1f));
            windowState = WindowState.Quit;
        }
        if (pauseButton && windowState == WindowState.Quit)
        {
            pauseButton.SetActive(false);
        }
        else if (pauseButton && windowState == WindowState.None)
        {
            pauseButton.SetActive(true);
        }
    }

    IEnumerator EnableKeyPress(float wait)
    {
        yield return new WaitForSeconds(wait);
    }

    IEnumerator DisableKeyPress(float wait)
    {
        yield return new WaitForSeconds(wait);
    }

    public void QuitGame()
    {
        UnityEngine.Application.Quit();
    }

    /// <summary>
    /// Restores time right away and again after one second. It deactivates the window once its
    /// scale reaches zero and resets the state so the quit window can reopen.
    /// </summary>
    public void DontQuitGame()
    {
		Time.timeScale = 1f;
        Animator anim = quitWindow.GetComponent<Animator>();
        WindowAnimation(anim, "Go");
        StartCoroutine(DisableWindow(quitWindow));
        StartCoroutine(GameSpeed(1, 1));
        if (pauseButton)
        {
            pauseButton.SetActive(true);
        }
        windowState = WindowState.None;
    }

    private void GetGameController()
    {
        GameObject gameController = GameObject.FindGameObjectWithTag("GameController");
        if (gameController)
        {
            gc = gameController.GetComponent<GultiControl>();
        }
    }

    private void DisableGulti()
    {
        if (gc)
        {
            GameManager.GultiDisabled();
        }
    }

    private void WindowAnimation(Animator anim, string trigger)
    {
        if (anim.gameObject.activeInHierarchy)
        {
            anim.SetTrigger(trigger);
        }
    }


    /// <summary>
    /// Keeps the window active until its x scale equals exactly 0. A closing animation that ends at
    /// any other scale leaves it active.
    /// </summary>
    private IEnumerator DisableWindow(GameObject window)
    {
        while (window.transform.localScale.x != 0)
        {
            yield return null;
        }
        window.SetActive(false);

    }

    private int BallCount()
    {
        int ballAmount = GameObject.FindGameObjectsWithTag("Metal Ball").Length +
                         GameObject.FindGameObjectsWithTag("Selected Ball").Length;
        return ballAmount;
    }

    /// <summary>
    /// Maps missCount to stars: 0 gives 4, 1–3 give 3, 4–9 give 2, and 10 or more keep 1. The saved
    /// count is only raised, so a stored 3 stays when a replay earns 2.
    /// </summary>
    private int CalculateStars()
    {
        int starsEarned = 1;
        if (missCount == 0)
        {
            starsEarned = 4;
        }
        else if (missCount >= 1 && missCount <= 3)
        {
            starsEarned = 3;
        }
        else if (missCount > 3 && missCount < 10)
        {
            starsEarned = 2;
        }
        if (EncryptedPlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "Star Count") < starsEarned)
        {
            EncryptedPlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "Star Count", starsEarned);
        }
        return starsEarned;
    }

    private IEnumerator ShowStars()
    {
        yield return new WaitForSeconds(1f);
        string[] names = ReadSceneNames.sScenes;
        int scIndex = ReadSceneNames.GetCurrentLevelIndex();
        // Unlocks the next scene by giving it at least one star, which ButtonStars treats as
        // unlocked. This is skipped on the last scene, where scIndex + 1 has no entry.
        if (scIndex != names.Length - 1 && EncryptedPlayerPrefs.GetInt(names[scIndex + 1] + "Star Count") < 1)
        {
            EncryptedPlayerPrefs.SetInt(names[scIndex + 1] + "Star Count", 1);
        }

        int starCount = CalculateStars();
        // Bonus score is 200 for 3 stars and 500 for 4; 1 or 2 stars add nothing here.
        if (starCount == 3)
        {
            Player.RunTimeScore(200, 0);
        }
        else if (starCount == 4)
        {
            Player.RunTimeScore(500, 0);
        }

        // Reveals one fewer object than stars earned, 0.7 s apart. For example, 4 stars activates
        // stars[0] to stars[2], and 1 star activates none.
        for (int i = 0; i < starCount - 1; i++)
        {
            stars[i].SetActive(true);
            yield return new WaitForSeconds(0.7f);
        }
        yield return new WaitForSeconds(6f);

    }


    /// <summary>
    /// Runs on each ball death. Once didntMissCount reaches 3, it resets it, shows the hattrick
    /// window and saves the incremented total.
    /// </summary>
    private void TestHattrick()
    {
        if (didntMissCount >= 3)
        {
            didntMissCount = 0;
            HattrickWinodw.SetActive(true);
            hattrickCount++;
            EncryptedPlayerPrefs.SetInt("HATTRICKCOUNT", hattrickCount);
            HattrickGC();
        }
    }

    /// <summary>
    /// Both checks run each time, so from 100 onward both achievements are requested.
    /// </summary>
    private void HattrickGC()
    {
        if (hattrickCount >= 50)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement("achievement_mighty");
        }
        if (hattrickCount >= 100)
        {
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement("achievement_savior");
        }
    }

    /// <summary>
    /// Ignores camera resets during the first 2 seconds since startup (Time.time). After that it
    /// marks the inventory as showing.
    /// </summary>
    private void ShowInventoryWindow()
    {
        if (Time.time > 2f)
        {
            StartCoroutine(DisableKeyPress(0));
            windowState = WindowState.Inventory;
        }
    }

    /// <summary>
    /// Sets time scale to 1 with a zero wait and clears the window state when a ball is dragged.
    /// </summary>
    private void HideInventoryWindow()
    {
        StartCoroutine(GameSpeed(1, 0));
        StartCoroutine(EnableKeyPress(1f));
        windowState = WindowState.None;
    }

    private void AnimBool(Animator anim, string param, bool state)
    {
        if (anim.gameObject.activeInHierarchy)
        {
            anim.SetBool(param, state);
        }
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so the delay does not advance while Time.timeScale is 0.
    /// </summary>
    private IEnumerator GameSpeed(float speed, float wait)
    {
        yield return new WaitForSeconds(wait);
        Time.timeScale = speed;
    }

    /// <summary>
    /// Uses the same storage as SoundUIController: a checked toggle stores the sound as off, and
    /// then GameManager applies it.
    /// </summary>
    public void ToggleFxSound(Toggle toggle)
    {
        if (toggle.isOn)
        {
            PlayerPrefsX.SetBool("IsFxOff", true);

        }
        else
        {
            PlayerPrefsX.SetBool("IsFxOff", false);
        }

        GameManager.ToggleFxAudio();

    }

    public void ToggleTrackSound(Toggle toggle)
    {
        if (toggle.isOn)
        {
            PlayerPrefsX.SetBool("IsTrackOff", true);

        }
        else
        {
            PlayerPrefsX.SetBool("IsTrackOff", false);
        }

        GameManager.ToggleTrackAudio();
    }
	
	/// <summary>
	/// Opening freezes time, hides pause and sets Depth1 so that Escape calls BackFromStore.
	/// Passing false only forwards it and leaves depth unchanged.
	/// </summary>
	public void ButtonStoreClick(bool willOpen){
		GameManager.StoreButtonClick (willOpen);
		if (willOpen) {
			Time.timeScale = 0f;
			pauseButton.SetActive (false);
			depth = Depth.Depth1;
		}
	}

	public void OpenLeaderBoard(){
		GameManager.ShowLeaderBoard ();
	}

	public void OpenAchievements(){
		GameManager.ShowAchievements ();
	}

	public void OpenFacebook(){
		GameManager.OpenFacebook ();
	}

	public void OpenTwitter(){
		GameManager.OpenTwitter ();
	}

	/// <summary>
	/// Undoes an open store: returns depth to Root, reports the store closing, resumes time and
	/// shows pause.
	/// </summary>
	public void BackFromStore(){
		depth = Depth.Root;
		GameManager.StoreButtonClick(false);
		Time.timeScale = 1f;
		pauseButton.SetActive(true);
		Player.RunTimeScore (0, 0);

	}

	public void ButtonShowTellUsButton(GameObject tellUsGameObject){

		tellUsGameObject.SetActive (true);
	}

	/// <summary>
	/// Sends the typed feedback text with UM_ShareUtility, then hides the mail window.
	/// </summary>
	public void ButtonSendMail() {
		UM_ShareUtility.SendMail ("Rescue Birds", messageBody.text, "feedback@studio.example");

		mailWindow.SetActive (false);
	}

	public void ButtonPreviousLevel(){


		// Index 0 has no previous scene, so the button does nothing there.
		if (ReadSceneNames.GetCurrentLevelIndex () > 0) {
			Time.timeScale = 1f;
			GameManager.LoadLevel (ReadSceneNames.sScenes [ReadSceneNames.GetCurrentLevelIndex () - 1]);
		}
	}

	public void ButtonNextLevel(){

		// Allows moving to one past the stored highest index. For example, with 4 stored, indexes
		// 0–4 may load the next scene. Time is restored so the next scene does not start paused.
		if (ReadSceneNames.GetCurrentLevelIndex () < EncryptedPlayerPrefs.GetInt ("sobcheye_besi_tol") + 1) {
			Time.timeScale = 1f;
			GameManager.LoadLevel (ReadSceneNames.sScenes [ReadSceneNames.GetCurrentLevelIndex () + 1]);
		} 
	}

    /// <summary>
    /// Escape pauses at Root unless the level is won, and leaves the store at Depth1.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            switch (depth)
            {
                case Depth.Root:
                    if (!isLevelWon)
                    {
                        GameManager.PauseButtonClick();
                    }
                    break;

                case Depth.Depth1:
                    BackFromStore();
                    break;
            }
        }
    }
}
