using UnityEngine;

using UnityEngine.UI;
using System;
using System.Collections;


public class SocialButtonActive : MonoBehaviour 
{

	private DateTime waitStartTimeYoutube;
	private enum ButtonType {FaceBook, Twitter, GooglePlus, Youtube, DailyVideo, Company};
	[SerializeField] private ButtonType buttonType;

	[SerializeField] private Button thisButton;
	private IEnumerator woodCoroutine;

	/// <summary>
	/// Greys out a reward button whose flag is already set. YouTube and daily video buttons come
	/// back after 7 hours and 1 hour.
	/// </summary>
	void OnEnable () 
	{
			switch(buttonType)
			{
			case ButtonType.FaceBook:
				if(EncryptedPlayerPrefs.GetInt("MUKH_VALO") == 1)
				{
					DisableButton();
				}
				break;

			case ButtonType.Twitter:
				if(EncryptedPlayerPrefs.GetInt("PAKHI_VALO") == 1)
				{
					DisableButton();
				}
				break;

			case ButtonType.GooglePlus:
				if(EncryptedPlayerPrefs.GetInt("YOG_VALO") == 1)
				{
					DisableButton();
				}
				break;

			case ButtonType.Company:
			if(EncryptedPlayerPrefs.GetInt("COMPANY_VALO") == 1)
			{
				DisableButton();
			}
			break;

			case ButtonType.Youtube:
				if(EncryptedPlayerPrefs.GetInt("TUMI_VALO") == 1)
				{
					// If the stored time cannot be parsed, the button stays enabled while the flag
					// stays set.
					bool validYTubeTime = DateTime.TryParse(EncryptedPlayerPrefs.GetString("TUMI_6OBI_CHALAO"), out waitStartTimeYoutube);   

					if(validYTubeTime)
					{
						DateTime waitEndTimeYoutube = waitStartTimeYoutube.AddHours(7);

						if(waitEndTimeYoutube < DateTime.UtcNow) //time is up enable button
						{
							EncryptedPlayerPrefs.SetInt("TUMI_VALO", 0);
						}
						else //time is not up disable button
						{
							DisableButton();
							// Writes the start time back as it was, so the 7 hour wait runs from when the
							// video was played.
							EncryptedPlayerPrefs.SetString("TUMI_6OBI_CHALAO", waitStartTimeYoutube.ToString());
						}
					}
				}
				break;

			case ButtonType.DailyVideo:
				if(EncryptedPlayerPrefs.GetInt("ROJ_6OBI")==1)
				{
					bool validNextTime = DateTime.TryParse(EncryptedPlayerPrefs.GetString("6OBI_ROJ_CHALAO"), out waitStartTimeYoutube);
					
					if(validNextTime)
					{
						DateTime waitEndTimeYoutube = waitStartTimeYoutube.AddHours(1);
						
						if(waitEndTimeYoutube < DateTime.UtcNow) //time is up enable button
						{
							EncryptedPlayerPrefs.SetInt("ROJ_6OBI", 0);
						}
						else //time is not up disable button
						{
							DisableButton();
							// Same as above: the 1 hour wait runs from when the video was played.
							EncryptedPlayerPrefs.SetString("6OBI_ROJ_CHALAO", waitStartTimeYoutube.ToString());
						}
					}
				}
				break;
			}
	}

	/// <summary>
	/// Sets images and texts under this object to half alpha, keeping their colour.
	/// </summary>
	public void DisableButton()
	{
		thisButton.interactable = false;
		Image[] images = GetComponentsInChildren<Image>();
		Text[] texts = GetComponentsInChildren<Text>();

		foreach(Image img in images)
		{
			img.color = new Color(img.color.r, img.color.g, img.color.b, 0.5f);
		}

		foreach(Text txt in texts)
		{
			txt.color = new Color(txt.color.r, txt.color.g, txt.color.b, 0.5f);
		}
	}

}
