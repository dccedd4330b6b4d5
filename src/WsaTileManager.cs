/*
 * Waits one frame after Start begins, then encodes the serialized texture as PNG bytes and passes
 * them to UpdateTile.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WsaTileManager : MonoBehaviour {
	
	[SerializeField]
	Texture2D texture;

	IEnumerator Start () {
		
		// Yielding once delays the encoding until the next frame.
		yield return null;
        TakeScreenshotToTile();
	}

	void TakeScreenshotToTile(){
		byte[] pngBytes=texture.EncodeToPNG();
		UpdateTile(pngBytes);
	
	}

	void UpdateTile(byte[] pngBytes){
	}

}
