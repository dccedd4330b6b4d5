/*
 * Sums frame time until three seconds pass, then requests the Main Menu level through GameManager,
 * whose listeners do the loading.
 */
using UnityEngine;
using System.Collections;

public class LoadAfterAnimation : MonoBehaviour {

    // Use this for initialization
    IEnumerator Start()
    {
        float sec = 0;
        while (sec < 3f)
        {
            sec += Time.deltaTime;
            yield return null;
        }
        GameManager.LoadLevel("Main Menu");
    }
}
