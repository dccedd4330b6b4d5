/*
 * Forwards a UI event to the assigned UIMenu's ReloadLevel, which restarts the active scene.
 */
using UnityEngine;

public class ImageDimensionFix : MonoBehaviour {

	public UIMenu uiMenu;

	public void ReloadLevel(){
		uiMenu.ReloadLevel();
	}
}
