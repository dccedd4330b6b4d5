using UnityEngine;

public class ButtonClickAudio : MonoBehaviour
{
    [SerializeField] AudioSource clickSource;

    #region ClickAudio
    /// <summary>
    /// called by buttons in unity
    /// </summary>
    public void ButtonClick()
    {
        // Clicks stay silent while effects are switched off.
        if (!PlayerPrefsX.GetBool("IsFxOff"))
        {
            clickSource.Play();
        }
    }
    #endregion
}
