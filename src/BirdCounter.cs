/*
 * Keeps a persisted count in EncryptedPlayerPrefs: IncreaseFreeBirdCount reads it, adds one,
 * writes it back under the same key and then tells GameManager to refresh.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BirdCounter {

    #region Variable_Declarations

    #endregion

    #region Behaviour_Methods

    #endregion

    #region General_Methods
    #endregion

    #region IEnumerator_Methods
    #endregion


    #region Free_Bird
    static public void IncreaseFreeBirdCount()
    {
        int birdCount = GetFreeBirdCount();
        birdCount++;
        // This key must match the one read in GetFreeBirdCount, or the count restarts from a
        // different value.
        EncryptedPlayerPrefs.SetInt("mukto_pakhi", birdCount);
        GameManager.UpdateFreeBirdCount();
    }

    static public int GetFreeBirdCount()
    {
        int birdCount = EncryptedPlayerPrefs.GetInt("mukto_pakhi");
        return birdCount;
    }
    #endregion
}
