/*
 * Stores two cursor textures, a forced software cursor mode and a hotspot of (0.5, 0.5).
 */
using UnityEngine;

public class CursorController : MonoBehaviour {

	public Texture2D mouseUpTx;
	public Texture2D mouseDownTx;

	private CursorMode cursorMode = CursorMode.ForceSoftware;
	private Vector2 hotSpot = new Vector2(0.5f, 0.5f);

}
