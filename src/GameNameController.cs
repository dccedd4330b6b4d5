/*
 * Runs scene transitions behind a full-screen cover. On start the cover shrinks away. Each
 * OnLoadingLevel event grows the cover back, then loads the named scene asynchronously while
 * scaling a progress bar. The subscription follows enable and disable, so a disabled controller
 * ignores the event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameNameController : MonoBehaviour {
    public GameObject screenCover;  
    public Transform progress;

    void OnEnable()
    {
        GameManager.OnLoadingLevel += LoadLevel;
    }

    void OnDisable()
    {
        GameManager.OnLoadingLevel -= LoadLevel;
    }

    // Use this for initialization
    IEnumerator Start()
    {
        Debug.Log(Time.timeScale);

        //Opening Screen Cover.
        iTween.ScaleTo(screenCover,
         iTween.Hash(
            "scale", Vector3.zero,
            
          "time", 0.5f,
          "easetype",iTween.EaseType.linear));

        // Waits slightly longer than the 0.5 s shrink tween, so the cover is fully gone before it
        // is deactivated.
        yield return new WaitForSeconds(0.6f);
        screenCover.SetActive(false);
    }

    public void LoadLevel(string levelName)
    {
        StartCoroutine(ILevelLoad(levelName));
    }

    IEnumerator ILevelLoad(string  level)
    {

        Debug.Log("loading level");

        //Wait for 1 sec for animationa and sound to finish
        yield return new WaitForSeconds(1);
        

        //Closing screen cover.
        screenCover.SetActive(true);
        screenCover.GetComponent<Image>().color = Color.white;
        iTween.ScaleTo(screenCover,
         iTween.Hash(
          "scale", Vector3.one,
          "time", 0.5f,
          "easetype", iTween.EaseType.linear));

        

        //Wait until Screen Cover engulfs the screen.
        while (screenCover.transform.localScale.x!=1)
        {
            yield return null;
        }

        progress.gameObject.SetActive(true);

        AsyncOperation async = SceneManager.LoadSceneAsync(level);
        while(!async.isDone)
        {
            // Both x and y take async.progress, so the bar grows from zero as the scene loads; for
            // example, progress 0.5 gives half scale.
            progress.localScale = new Vector3(async.progress, async.progress, 1);
            yield return null;
        }
    }
}
