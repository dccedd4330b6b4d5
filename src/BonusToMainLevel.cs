/*
 * On the first touch or left click, waits three seconds and then loads the level whose name is
 * stored under "Last Played Level".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BonusToMainLevel : MonoBehaviour
{
    #region Variable_Declarations
    bool hasTouched;
    #endregion

    #region Behaviour_Methods
    void Start()
    {
        hasTouched = false;
    }

    void Update()
    {
        if (Input.touchCount > 0 || Input.GetMouseButtonDown(0))
        {
            // A held touch keeps touchCount above zero every frame, so this flag stops the
            // coroutine from starting more than once.
            if (!hasTouched)
            {
                hasTouched = true;
                StartCoroutine(ILoadLevel());
            }
        }
    }
    #endregion

    #region General_Methods
    #endregion

    #region IEnumerator_Methods
    IEnumerator ILoadLevel()
    {
        yield return new WaitForSeconds(3);
        GameManager.LoadLevel(EncryptedPlayerPrefs.GetString("Last Played Level"));
    }
    #endregion

}
