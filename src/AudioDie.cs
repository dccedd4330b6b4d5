/*
 * Checks once per frame whether the object's AudioSource is still playing, and destroys the whole
 * game object once it has stopped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioDie : MonoBehaviour
{
    private IEnumerator Start()
    {
        AudioSource fxAudio = GetComponent<AudioSource>();

        while (fxAudio.isPlaying)
        {
            yield return null;
        }
        Destroy(gameObject);
    }
}
