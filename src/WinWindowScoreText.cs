/*
 * Shows the player's score on the win window. After a win it counts the displayed number up from
 * the value read in Awake to the current score, with a sparkle animation and a scrolling sound.
 * Handlers for GameManager.OnGameWon are added in OnEnable and removed in OnDisable.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

public class WinWindowScoreText : MonoBehaviour
{
    [SerializeField] private Text text;
    [SerializeField] private AudioSource scrollAudio;
    [SerializeField] private Animator sparkle;
    [SerializeField] private Image sparkleImage;
    private int initScore;
    private bool canUpdateScore;

    private void OnEnable()
    {
        GameManager.OnGameWon += ShowScrollingScore;
    }

    private void OnDisable()
    {
        GameManager.OnGameWon -= ShowScrollingScore;
    }

    private void Awake()
    {
        initScore = Player.GetScore();
        text.text = initScore.ToString();
    }

    private void ShowScrollingScore()
    {
        StartCoroutine(ScoreAnimation());
    }

    private IEnumerator ScoreAnimation()
    {
        // The count waits 4.5 seconds after the win event before starting.
        yield return new WaitForSeconds(4.5f);
        int currentScore = Player.GetScore();
        sparkleImage.enabled = true;
        sparkle.SetBool("UP", true);
        float t = 0;
        while (initScore != currentScore)
        {
            // t grows by the frame time, and Lerp clamps it at 1, which returns currentScore
            // exactly and ends the loop. For example, with initScore 100, currentScore 200 and t
            // 0.016, Lerp gives 101.6 and the floor gives 101.
            initScore = Mathf.FloorToInt(Mathf.Lerp(
                initScore, currentScore, t));
            t += Time.deltaTime;
            text.text = initScore.ToString();
            // The sound plays only while effects are not switched off.
            if(!scrollAudio.isPlaying && !PlayerPrefsX.GetBool("IsFxOff"))
                scrollAudio.Play();
            yield return null;
        }
        scrollAudio.Stop();
        sparkle.SetBool("UP", false);
        sparkleImage.enabled = false;
    }
}
