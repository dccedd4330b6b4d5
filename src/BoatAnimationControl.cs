/*
 * Pauses the boat's Animation while a ball is dragged and resumes it when the ball dies, by
 * toggling the component from two GameManager events.
 */
using UnityEngine;

public class BoatAnimationControl : MonoBehaviour {
    #region Variable_Declarations
    Animation animBoat;
    #endregion

    #region Behaviour_Methods
    /// <summary>
    /// Each subscription is removed in OnDisable, so a disabled boat receives no calls.
    /// </summary>
    void OnEnable() {
        GameManager.OnBallDragging += StopBoatAnimation;
        GameManager.OnBallDied += ResumeBoatAnimation;
    }
    void OnDisable() {
        GameManager.OnBallDragging -= StopBoatAnimation;
        GameManager.OnBallDied -= ResumeBoatAnimation;
    }
    void Awake() {
        animBoat = GetComponent<Animation>();
    }
    #endregion
    #region General_Methods
    void StopBoatAnimation() {
        animBoat.enabled = false;
    }
    void ResumeBoatAnimation() {
        animBoat.enabled = true;
    }
    #endregion
}
