/*
 * After startDelay seconds, starts growing the child particle system's start size toward 10, and
 * reports a loss gameOverAfter seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameOverTimeSpan : MonoBehaviour {
    [SerializeField]
    float startDelay;
    [SerializeField]
    float gameOverAfter=20f;

    // Use this for initialization
    IEnumerator Start ()
    {
		yield return new WaitForSeconds(startDelay);
        StartCoroutine(ParticleController());
        yield return new WaitForSeconds(gameOverAfter);
        GameManager.GameLost();      
    }

    IEnumerator ParticleController()
    {
        ParticleSystem ps = GetComponentInChildren<ParticleSystem>();
        float t = 0;
        while (true)
        {
            // Lerping from the current size while t climbs to 1 over gameOverAfter seconds makes
            // the size reach 10 when the loss fires.
            ps.startSize = Mathf.Lerp(ps.startSize, 10, t);
            t += Time.deltaTime / gameOverAfter;
            yield return null;
        }
    }
}
