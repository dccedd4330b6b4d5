/*
 * On Awake, deactivates the GameObject of each SpriteRenderer on this object or its children whose
 * renderer is disabled.
 */
using UnityEngine;

public class ExtendSprite : MonoBehaviour
{

    // Use this for initialization
    void Awake()
    {
        var spr = GetComponentsInChildren<SpriteRenderer>();

        foreach (var s in spr)
        {
            if (!s.enabled)
            {
                s.gameObject.SetActive(false);
            }
        }
    }
}
