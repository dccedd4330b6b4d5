/*
 * Places the object at a serialized local position on Awake, by default (0, 0, 101).
 */
using UnityEngine;

public class BgPosSet : MonoBehaviour {

    #region Serializable_Fields
    [SerializeField] Vector3 localPos = new Vector3(0f, 0f, 101f);
    #endregion

    #region MonoBehavior_Methods
    void Awake() {
        transform.localPosition = localPos;
    }
    #endregion
}
