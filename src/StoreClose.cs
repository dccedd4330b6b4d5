/*
 * Closes the store panel and restores auto-rotation when GameManager reports that the store is
 * closing. It listens only while this object is enabled.
 */
using UnityEngine;

public class StoreClose : MonoBehaviour {

	void OnEnable()
	{
		GameManager.OnStoreOpen += OnStoreOpen;
	}

	void OnDisable()
	{
		GameManager.OnStoreOpen -= OnStoreOpen;
	}

	// Escape in the store raises StoreButtonClick(false).
	void OnStoreOpen(bool willOpen)
	{
		if(!willOpen)
		{
			CloseStore();
		}
	}

	public void CloseStore(  ){
		Screen.orientation = ScreenOrientation.AutoRotation;
		gameObject.SetActive(false);
	}
}
