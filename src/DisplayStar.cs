/*
 * Activates each star 0.2 seconds apart, then a second later freezes the game by setting the time
 * scale to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DisplayStar : MonoBehaviour
{
    public GameObject[] stars;

    private IEnumerator Start()
    {
        foreach (var star in stars)
        {
            star.SetActive(true);
            yield return new WaitForSeconds(0.2f);
        }
        yield return new WaitForSeconds(1f);
        Time.timeScale = 0f;
    }
}
