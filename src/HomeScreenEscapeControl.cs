/*
 * Maps the Escape key to the current menu depth: Root calls Exit on this object's StartUI, while
 * Depth1 calls Back and Depth2 calls Back2Settings on the assigned startUi.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class HomeScreenEscapeControl : MonoBehaviour {

	[SerializeField]
	StartUI startUi;

	public enum MenuDepth {
		Root,
		Depth1,
		Depth2
	}

	public MenuDepth menuDepth;

	void Start () {
		menuDepth = MenuDepth.Root;	
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			switch (menuDepth) {
			case MenuDepth.Root:
				GetComponent<StartUI> ().Exit ();
				break;

			case MenuDepth.Depth1:
				startUi.Back ();
				break;
			
			case MenuDepth.Depth2:
				startUi.Back2Settings ();
				break;
			}
		}
	}

}
