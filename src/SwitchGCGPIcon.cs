using UnityEngine;
using UnityEngine.UI;

public class SwitchGCGPIcon : MonoBehaviour {

	public Sprite gameCenterIcon;
	public Sprite googlePlayGamesIcon;

	void Awake(){
		#if UNITY_IOS
		Image image = GetComponent<Image>();
		image.sprite = gameCenterIcon;
		#else
		Image image = GetComponent<Image>();
		image.sprite = googlePlayGamesIcon;
		#endif

	}
}
