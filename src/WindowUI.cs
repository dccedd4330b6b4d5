/*
 * Declares a MonoBehaviour with no members, so attaching it changes nothing at runtime.
 */
using UnityEngine;

public class WindowUI : MonoBehaviour {

}
