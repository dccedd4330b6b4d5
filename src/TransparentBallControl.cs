/*
 * Declares no members, so all its behaviour comes from the BallControl base class.
 */
using SmartLocalization;
using UnityEngine;

public class TransparentBallControl : BallControl {

    #region Variable_Declarations
    #endregion

    #region Behaviour_Methods
    #endregion

    #region General_Methods
    #endregion

    #region IEnumerator_Methods
    #endregion

}
