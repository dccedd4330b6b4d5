/*
 * Keeps the game window at least 640 by 480 and no narrower than about 4:3, and sizes this
 * object's RectTransform to the main camera's aspect. Start waits three frames and records the
 * height. It then runs the fix once and starts a watcher that reruns it whenever the screen height
 * differs from lastHeight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AspectCorrection :MonoBehaviour
{

    /// <summary>
    /// The last seen screen height, which the watcher compares against.
    /// </summary>
    private float lastHeight;

	// Use this for initialization
	private IEnumerator Start ()
	{
        yield return null;
        yield return null; yield return null;

        lastHeight = Screen.height;

	    StartCoroutine(FixResolution());
	    StartCoroutine(FixResRunTime());

    }

    private IEnumerator FixResRunTime()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            if (lastHeight != Screen.height)
            {
                StartCoroutine(FixResolution());
                yield return null;
            }
        }
    }

    private IEnumerator FixResolution()
    {
        if (Screen.width < 640 || Screen.height < 480)
            Screen.SetResolution(640, 480, false);
        else if (Camera.main.aspect < 1.33f)
            Screen.SetResolution(Screen.width, (int)(Screen.width * 0.66f), false);
        else if (!Screen.fullScreen)
        {
            Screen.SetResolution(Screen.width,Screen.height,false);
            Debug.Log("set resolution = " +Screen.width+", "+Screen.height);
        }
            
        yield return new WaitForEndOfFrame();

		var rt = GetComponent<RectTransform>();
        // The height stays fixed at 644 and the width follows the aspect: an aspect of 1.5 gives
        // 972 by 644.
        rt.sizeDelta = new Vector2(648*Camera.main.aspect,644);

        lastHeight = Screen.height;
        Debug.Log(Camera.main.aspect);
    }
}
