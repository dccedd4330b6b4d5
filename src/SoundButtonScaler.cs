/*
 * Holds a RectTransform reference set in the Inspector; its Awake is empty.
 */
using UnityEngine;

public class SoundButtonScaler : MonoBehaviour
{
    public RectTransform soundBttn;

    void Awake()
    {
    }
}
