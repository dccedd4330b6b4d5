/*
 * Runs the home screen. Start chooses between one play button and a resume pair from a saved key,
 * and each button handler brings menus in or out by setting the "COME" bool on their animators
 * while recording menu depth in HomeScreenEscapeControl. Level loading uses scene names from
 * ReadSceneNames.sScenes, indexed by the highest level saved under "sobcheye_besi_tol". Theme
 * handlers open a theme's sub-level panel only when its saved value equals its unlock value in
 * Strings, and then set a glow flag for that theme.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StartUI : MonoBehaviour
{
    /// <summary>
    /// The big play button shows on a first run; forwardButton and smallPlayButton replace it once
    /// a highest level is saved.
    /// </summary>
    [SerializeField] private GameObject playButton;
    [SerializeField] private GameObject forwardButton;
    [SerializeField] private GameObject smallPlayButton;

    /// <summary>
    /// Each animator here takes a "COME" bool: handlers set it true to bring a panel in and false
    /// to take it out.
    /// </summary>
    [SerializeField] private Animator startMenuAnim;
    [SerializeField] private Animator settingsMenuAnim;
    /// <summary>
    /// Indexed by theme number, from ThemeZero at 0 to ThemeTen at 10, so all theme handlers need
    /// 11 entries.
    /// </summary>
    [SerializeField] private Animator[] subLevelAnim;
    [SerializeField] private Animator languageWindow;
    [SerializeField] private Animator infoWindow;
    [SerializeField] private Animator achievementWindow;
    [SerializeField] private Animator quitWindow;
    [SerializeField] private Animator StoreWindow;
    [SerializeField] private Animator purchaseWindowAnim;
    /// <summary>
    /// Cached in Start and used by Back and the theme handlers; the other handlers look up the same
    /// component with GetComponent each time.
    /// </summary>
    private HomeScreenEscapeControl homeescapeControl;

    void Start()
    {
        homeescapeControl = GetComponent<HomeScreenEscapeControl>();

        // This test uses plain PlayerPrefs.HasKey, while StartHighestLevel reads the value through
        // EncryptedPlayerPrefs under the same key name.
        if (PlayerPrefs.HasKey("sobcheye_besi_tol"))
        {
            playButton.SetActive(false);
            forwardButton.SetActive(true);
            smallPlayButton.SetActive(true);
        }
        else
        {
            playButton.SetActive(true);
            forwardButton.SetActive(false);
            smallPlayButton.SetActive(false);
        }

        startMenuAnim.SetBool("COME", true);
    }


    //********** Start button methods ********

    public void StartGame()
    {
        // Always starts from the first scene in the list, whatever level is saved.
        SceneManager.LoadScene(ReadSceneNames.sScenes[0]);
    }

    public void StartHighestLevel()
    {
        // The branches are checked in order. If the saved level is the last scene, it is replayed;
        // if it is below 9, the next scene loads; if it is 9 or more and theme 0 is unlocked, the
        // next scene loads; otherwise the purchase window opens. With 20 scenes, saved 19 reloads
        // scene 19, saved 4 loads scene 5, and saved 12 with theme 0 locked opens the purchase
        // window.
        if (EncryptedPlayerPrefs.GetInt("sobcheye_besi_tol") == ReadSceneNames.sScenes.Length - 1)
        {
            SceneManager.LoadScene(ReadSceneNames.sScenes[EncryptedPlayerPrefs.GetInt("sobcheye_besi_tol")]);
        }
        else if (EncryptedPlayerPrefs.GetInt("sobcheye_besi_tol") < 9)
        {
            SceneManager.LoadScene(ReadSceneNames.sScenes[EncryptedPlayerPrefs.GetInt("sobcheye_besi_tol") + 1]);
        }
        else if (EncryptedPlayerPrefs.GetInt("sobcheye_besi_tol") >= 9 && EncryptedPlayerPrefs.GetString(Strings.themeKeys[0]) == Strings.themeValues[0])
        {
            SceneManager.LoadScene(ReadSceneNames.sScenes[EncryptedPlayerPrefs.GetInt("sobcheye_besi_tol") + 1]);
        }
        else
        {
            // Only the purchase window animator changes; the start menu stays in.
            purchaseWindowAnim.SetBool("COME", true);
        }
    }

    public void OpenAchievements()
    {
        GameManager.ShowAchievements();
    }

    public void OpenLeaderBoard()
    {
        GameManager.ShowLeaderBoard();
    }

    /// <summary>
    /// Takes the settings panel out as well, and Back2Settings brings it back when leaving this
    /// window.
    /// </summary>
    public void Language()
    {
        startMenuAnim.SetBool("COME", false);
        languageWindow.SetBool("COME", true);
        settingsMenuAnim.SetBool("COME", false);
        GetComponent<HomeScreenEscapeControl>().menuDepth = HomeScreenEscapeControl.MenuDepth.Depth2;
    }

    public void Info()
    {
        startMenuAnim.SetBool("COME", false);
        infoWindow.SetBool("COME", true);
        GetComponent<HomeScreenEscapeControl>().menuDepth = HomeScreenEscapeControl.MenuDepth.Depth2;
        settingsMenuAnim.SetBool("COME", false);
    }

    /// <summary>
    /// Settings, store and the return to settings use Depth1; language, info, achievement and theme
    /// panels use Depth2; Back resets to Root.
    /// </summary>
    public void Settings()
    {
        startMenuAnim.SetBool("COME", false);
        settingsMenuAnim.SetBool("COME", true);
        GetComponent<HomeScreenEscapeControl>().menuDepth = HomeScreenEscapeControl.MenuDepth.Depth1;
    }

    public void Achievement()
    {
        startMenuAnim.SetBool("COME", false);
        achievementWindow.SetBool("COME", true);
        settingsMenuAnim.SetBool("COME", false);
        GetComponent<HomeScreenEscapeControl>().menuDepth = HomeScreenEscapeControl.MenuDepth.Depth2;
    }

    public void Store()
    {
        StoreWindow.SetBool("COME", true);
        startMenuAnim.SetBool("COME", false);
        GetComponent<HomeScreenEscapeControl>().menuDepth = HomeScreenEscapeControl.MenuDepth.Depth1;
    }

    /// <summary>
    /// Leaves menuDepth as it was, unlike the other window handlers.
    /// </summary>
    public void Exit()
    {
        quitWindow.SetBool("COME", true);
        startMenuAnim.SetBool("COME", false);
    }

    public void Yes()
    {
        Application.Quit();
    }

    public void Dallevan()
    {
        Application.OpenURL("http://games.example/");
    }

    public void Favorite()
    {
        Application.OpenURL("https://itunes.apple.com/us/app/rescue-birds-slingshot-power/id0000000000?ls=1&mt=8");
    }

    /// <summary>
    /// Takes out the language, info, quit, settings, store and purchase windows, brings the start
    /// menu in, and resets depth to Root through the cached component.
    /// </summary>
    public void Back()
    {
        languageWindow.SetBool("COME", false);
        infoWindow.SetBool("COME", false);
        startMenuAnim.SetBool("COME", true);
        homeescapeControl.menuDepth = HomeScreenEscapeControl.MenuDepth.Root;
        quitWindow.SetBool("COME", false);
        settingsMenuAnim.SetBool("COME", false);
        StoreWindow.SetBool("COME", false);
        startMenuAnim.SetBool("COME", true);

        purchaseWindowAnim.SetBool("COME", false);
    }

    /// <summary>
    /// Returns from language or info to settings, restoring Depth1.
    /// </summary>
    public void Back2Settings()
    {
        languageWindow.SetBool("COME", false);
        infoWindow.SetBool("COME", false);
        settingsMenuAnim.SetBool("COME", true);
        startMenuAnim.SetBool("COME", false);
        GetComponent<HomeScreenEscapeControl>().menuDepth = HomeScreenEscapeControl.MenuDepth.Depth1;
    }

    //******** SubLevel ***********
    public void FromSubLevel()
    {

    }

    /// <summary>
    /// Theme zero opens with no unlock check and sets no glow flag.
    /// </summary>
    public void ThemeZero()
    {
        startMenuAnim.SetBool("COME", false);
        subLevelAnim[0].SetBool("COME", true);
        homeescapeControl.menuDepth = HomeScreenEscapeControl.MenuDepth.Depth2;
    }

    /// <summary>
    /// Theme N checks themeKeys[N-1] against themeValues[N-1] but opens subLevelAnim[N] and sets
    /// "themeNglow", so ThemeOne checks entry 0 and opens panel 1. A locked theme does nothing.
    /// </summary>
    public void ThemeOne()
    {
        if (EncryptedPlayerPrefs.GetString(Strings.themeKeys[0]) == Strings.themeValues[0]) //active value
        {
            startMenuAnim.SetBool("COME", false);
            subLevelAnim[1].SetBool("COME", true);
            homeescapeControl.menuDepth = HomeScreenEscapeControl.MenuDepth.Depth2;

            // Saved as 1 and never cleared here, so the flag stays set once the theme has been
            // opened.
            EncryptedPlayerPrefs.SetInt("theme1glow", 1);
        }
    }

    public void ThemeTwo()
    {
        if (EncryptedPlayerPrefs.GetString(Strings.themeKeys[1]) == Strings.themeValues[1]) //active value
        {
            startMenuAnim.SetBool("COME", false);
            subLevelAnim[2].SetBool("COME", true);
            homeescapeControl.menuDepth = HomeScreenEscapeControl.MenuDepth.Depth2;

            EncryptedPlayerPrefs.SetInt("theme2glow", 1);
        }
    }

    public void ThemeThree()
    {
        if (EncryptedPlayerPrefs.GetString(Strings.themeKeys[2]) == Strings.themeValues[2]) //active value
        {
            startMenuAnim.SetBool("COME", false);
            subLevelAnim[3].SetBool("COME", true);
            homeescapeControl.menuDepth = HomeScreenEscapeControl.MenuDepth.Depth2;

            EncryptedPlayerPrefs.SetInt("theme3glow", 1);
        }
    }

    public void ThemeFour()
    {
        if (EncryptedPlayerPrefs.GetString(Strings.themeKeys[3]) == Strings.themeValues[3]) //active value
        {
            startMenuAnim.SetBool("COME", false);
            subLevelAnim[4].SetBool("COME", true);
            homeescapeControl.menuDepth = HomeScreenEscapeControl.MenuDepth.Depth2;

            EncryptedPlayerPrefs.SetInt("theme4glow", 1);
        }
    }

    public void ThemeFive()
    {
        if (EncryptedPlayerPrefs.GetString(Strings.themeKeys[4]) == Strings.themeValues[4]) //active value
        {
            startMenuAnim.SetBool("COME", false);
            subLevelAnim[5].SetBool("COME", true);
            homeescapeControl.menuDepth = HomeScreenEscapeControl.MenuDepth.Depth2;

            EncryptedPlayerPrefs.SetInt("theme5glow", 1);
        }
    }

    public void ThemeSix()
    {
        if (EncryptedPlayerPrefs.GetString(Strings.themeKeys[5]) == Strings.themeValues[5]) //active value
        {
            startMenuAnim.SetBool("COME", false);
            subLevelAnim[6].SetBool("COME", true);
            homeescapeControl.menuDepth = HomeScreenEscapeControl.MenuDepth.Depth2;

            EncryptedPlayerPrefs.SetInt("theme6glow", 1);
        }
    }

    public void ThemeSeven()
    {
        if (EncryptedPlayerPrefs.GetString(Strings.themeKeys[6]) == Strings.themeValues[6]) //active value
        {
            startMenuAnim.SetBool("COME", false);
            subLevelAnim[7].SetBool("COME", true);
            homeescapeControl.menuDepth = HomeScreenEscapeControl.MenuDepth.Depth2;

            EncryptedPlayerPrefs.SetInt("theme7glow", 1);
        }
    }

    public void ThemeEight()
    {
        if (EncryptedPlayerPrefs.GetString(Strings.themeKeys[7]) == Strings.themeValues[7]) //active value
        {
            startMenuAnim.SetBool("COME", false);
            subLevelAnim[8].SetBool("COME", true);
            homeescapeControl.menuDepth = HomeScreenEscapeControl.MenuDepth.Depth2;

            EncryptedPlayerPrefs.SetInt("theme8glow", 1);
        }
    }

    public void ThemeNine()
    {
        if (EncryptedPlayerPrefs.GetString(Strings.themeKeys[8]) == Strings.themeValues[8]) //active value
        {
            startMenuAnim.SetBool("COME", false);
            subLevelAnim[9].SetBool("COME", true);
            homeescapeControl.menuDepth = HomeScreenEscapeControl.MenuDepth.Depth2;

            EncryptedPlayerPrefs.SetInt("theme9glow", 1);
        }
    }

    /// <summary>
    /// The last theme: it needs themeKeys and themeValues to hold 10 entries and subLevelAnim to
    /// hold 11.
    /// </summary>
    public void ThemeTen()
    {
        if (EncryptedPlayerPrefs.GetString(Strings.themeKeys[9]) == Strings.themeValues[9]) //active value
        {
            startMenuAnim.SetBool("COME", false);
            subLevelAnim[10].SetBool("COME", true);
            homeescapeControl.menuDepth = HomeScreenEscapeControl.MenuDepth.Depth2;

            EncryptedPlayerPrefs.SetInt("theme10glow", 1);
        }
    }
}
