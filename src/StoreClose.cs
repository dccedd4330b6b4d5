using UnityEngine;

/// <summary>
/// Closes the store window and lets the screen rotate freely again.
/// </summary>
public class StoreClose : MonoBehaviour {

	public void CloseStore(  ){
		Screen.orientation = ScreenOrientation.AutoRotation;
		gameObject.SetActive(false);
	}
}
