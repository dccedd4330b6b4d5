/*
 * A pickup that grants special balls. When a "Selected Ball" hits it, it adds howMany to the count
 * stored under the chosen ball's enum name, raises updateSpecialBallCount and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class UnlockBall : MonoBehaviour {
    #region Variable_Declarations
    public BallToUnlock ballToUnlock;
    public enum BallToUnlock {
        BeeBall,
        SpinBall,
        GolaBall,
        TransparentBall,
        TwoBall,
        ThreeBall,
        DimBall,
        PowerBall
    }
    public int howMany = 1;
    #endregion

    #region Behaviour_Methods
    #endregion

    #region Events
    public delegate void UpdateSpecialBallCount();
    public static event UpdateSpecialBallCount updateSpecialBallCount;
    #endregion



    #region General_Methods
    private void OnCollisionEnter(Collision col) {
        // Collisions with any other tag do nothing.
        switch (col.gameObject.tag) {
            case "Selected Ball":
                // The key is the enum name, such as "TwoBall"; with 2 stored and howMany 1, the
                // new count is 3.
                var specialBallCount = EncryptedPlayerPrefs.GetInt(ballToUnlock.ToString());
                var specialBallCountNow = specialBallCount + howMany;
                EncryptedPlayerPrefs.SetInt(ballToUnlock.ToString(), specialBallCountNow);
                if (updateSpecialBallCount != null) updateSpecialBallCount();
                Destroy(gameObject);
                break;
        }
    }
    #endregion
}
