/*
 * When GameManager raises its share events, opens an Android share intent holding a fixed message,
 * BirdCounter's freed bird count, the store link and imageToShare. The last argument aims it at
 * Twitter or Facebook.
 */
using UnityEngine;


public class SocialControl : MonoBehaviour
{


	[SerializeField] private Texture2D imageToShare;
	private string link = "https://play.google.com/store/apps/details?id=com.example.rescuebirds";

	void OnEnable()
	{
		GameManager.OnFbShare += ButtonFaceBook;
		GameManager.OnTwitShare += ButtonTwitter;

	}

	void OnDisable()
	{
		GameManager.OnFbShare -= ButtonFaceBook;
		GameManager.OnTwitShare -= ButtonTwitter;

	}


	public void ButtonTwitter()
	{
		AndroidSocialGate.StartShareIntent("Rescue Birds is a cool game!", "I rescued " + BirdCounter.GetFreeBirdCount() + " birds." + "\nSee if you can beat my score!" + "\n" + link , imageToShare,"twi");
	}

	public void ButtonFaceBook()
	{
		AndroidSocialGate.StartShareIntent("Rescue Birds is a cool game!", "I rescued " + BirdCounter.GetFreeBirdCount() + " birds." + "\nSee if you can beat my score!" + "\n" + link, imageToShare,"facebook.katana");
	}


}
