/*
 * Listens for GameManager's game-won event and, one frame later, activates screen and every object
 * in bajis.
 */
using UnityEngine;
using System.Collections;

public class ShowWinScreen : MonoBehaviour 
{
    public GameObject screen;
    public GameObject[] bajis;


	/// <summary>
	/// Paired with the removal in OnDisable, so an inactive object gets no call.
	/// </summary>
	void OnEnable () 
	{
        GameManager.OnGameWon += WinScreen;
	}

	void OnDisable()
	{
        GameManager.OnGameWon -= WinScreen;
    }

    void WinScreen()
    {
        StartCoroutine(IWin());
    }

    IEnumerator IWin()
    {
        yield return null;
        screen.SetActive(true);

        foreach(GameObject baji in bajis)
        {
            baji.SetActive(true);
        }
    }
}
