/*
 * Button handlers that each open a page or play the daily video, add a score reward through
 * Player.RunTimeScore, and save the flag that SocialButtonActive checks to grey out that button.
 * The YouTube and daily video handlers also save the current UTC time as text. SocialButtonActive
 * parses that time to keep those buttons off for 7 hours and 1 hour.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SocialRewards : MonoBehaviour 
{
	private DateTime waitStartTimeYoutube;

	public void ButtonOpenCompany()
	{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
		Player.RunTimeScore(2000);
		EncryptedPlayerPrefs.SetInt("COMPANY_VALO", 1);
	}

	public void ButtonFbLike(Button fbButton)
	{
		Application.OpenURL("https://www.facebook.com/examplegames/");
		Player.RunTimeScore(1000);
		EncryptedPlayerPrefs.SetInt("MUKH_VALO", 1);
	}

	public void ButtonTwitterLike(Button twitterButton)
	{
		Application.OpenURL("https://twitter.com/examplegames");
		Player.RunTimeScore(1000);
		EncryptedPlayerPrefs.SetInt("PAKHI_VALO", 1);
	}

	public void ButtonGooglePlusLike(Button gPlusButton)
	{
		Application.OpenURL("https://plus.google.com/u/0/b/000000000000000000000/000000000000000000000");
		Player.RunTimeScore(1000);
		EncryptedPlayerPrefs.SetInt("YOG_VALO", 1);
	}

	public void ButtonYoutube(Button youtubeButton)
	{
		Application.OpenURL("https://www.youtube.com/watch?v=VIDEO_ID");
		Player.RunTimeScore(1000);
		EncryptedPlayerPrefs.SetInt("TUMI_VALO", 1);
		// Stored in the current culture's default DateTime format, which SocialButtonActive reads
		// back with DateTime.TryParse.
		waitStartTimeYoutube = DateTime.UtcNow;
		EncryptedPlayerPrefs.SetString("TUMI_6OBI_CHALAO", waitStartTimeYoutube.ToString());
	}

	public void ButtonDailyVideo()
	{
		GameManager.ShowDailyVideo();
		Player.RunTimeScore(100);
		EncryptedPlayerPrefs.SetInt("ROJ_6OBI", 1);
		waitStartTimeYoutube = DateTime.UtcNow;
		EncryptedPlayerPrefs.SetString ("6OBI_ROJ_CHALAO", waitStartTimeYoutube.ToString());
	}
}
