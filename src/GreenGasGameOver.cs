/*
 * After a random delay between startDelay.x and startDelay.y seconds, turns on particle emission,
 * shifts the start color toward dangerColor, and reports a loss gameOverAfter seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class GreenGasGameOver : MonoBehaviour
{
    [SerializeField]
    Color dangerColor;
    [SerializeField]
    Vector2 startDelay = new Vector2(5f, 10f);
    [SerializeField]
    float gameOverAfter=20f;




    // Use this for initialization
    IEnumerator Start()
    {
        yield return new WaitForSeconds(Random.Range(startDelay.x, startDelay.y));
        StartCoroutine(ParticleController());
        yield return new WaitForSeconds(gameOverAfter);
        GameManager.GameLost();
    }

    IEnumerator ParticleController()
    {
        ParticleSystem ps = GetComponent<ParticleSystem>();
        ParticleSystem.EmissionModule pe = ps.emission;
        pe.enabled = true;
        float t = 0;
        Color startColor = ps.startColor;
        
        while (true)
        {
            // Lerping from the saved startColor with t reaching 1 after gameOverAfter seconds
            // makes the color fully dangerColor as GameLost fires; Color.Lerp clamps t beyond 1.
            ps.startColor = Color.Lerp(startColor, dangerColor, t);
            t += Time.deltaTime / gameOverAfter;
            
            yield return null;
        }
    }
}
