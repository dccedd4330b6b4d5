/*
 * Shows a help panel for one ball type: Start raises UiMemory.isShowingHelp and fills the logo,
 * title and localized info text, a language change fills them again, and StartGame fires the
 * "COME" animation trigger and lowers the flag.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class BallsTutoUI : MonoBehaviour
{
    [SerializeField] SelectedBall selectedBall;
    [SerializeField] BallInfo[] ballInfo;
    [SerializeField] Image ballLogo;
    [SerializeField] Text title, info;
    [SerializeField] Animator TutoAnim;

    /// <summary>
    /// The enum value is cast to an int to index ballInfo, so the entries must follow this order:
    /// BeeBall reads ballInfo[0] and WoodBall reads ballInfo[11].
    /// </summary>
    private enum SelectedBall
    {
        BeeBall,
        DimBall,
        GolaBall,
        TrjBall,
        SnowBall,
        PathorBall,
        PowerBall,
        SpinBall,
        ThreeBall,
        TransparentBall,
        TwoBall,
        WoodBall,
    }


    void OnEnable()
    {
        LanguageManager.Instance.OnChangeLanguage += OnChangeLanguage;
    }


    void OnDisable()
    {
        if (LanguageManager.HasInstance)
        {
            LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
        }
    }

    void Start()
    {
        UiMemory.isShowingHelp = true;
        SetupInfo();
    }

    public void StartGame()
    {
        TutoAnim.SetTrigger("COME");
        UiMemory.isShowingHelp = false;
    }

    /// <summary>
    /// language changer
    /// </summary>
    /// <param name="languageManager"></param>
    private void OnChangeLanguage(LanguageManager languageManager)
    {
        SetupInfo();
    }

    private void SetupInfo()
    {
        var ball = (int)selectedBall;
        ballLogo.sprite = ballInfo[ball].ballLogo;
        title.text = ballInfo[ball].title;
        // Only the info text goes through the language manager; the title is shown as stored, so a
        // language change does not alter it.
        info.text = LanguageManager.Instance.GetTextValue(ballInfo[ball].localizeKey);
    }
}
