/*
 * Holds two public float values set in the Inspector; no code here reads them.
 */
using UnityEngine;

public class MushroomAnim : MonoBehaviour {

	public float mnTime;
	public float mxTime;

}
