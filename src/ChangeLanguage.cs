/*
 * Picks the UI language at startup and whenever a toggle changes. On the first run it uses the
 * device culture when that is supported, falling back to English; later runs restore the saved
 * index. One index links the languages array, the countries toggles and the SwitchLanguage cases,
 * so their orders must match.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

public class ChangeLanguage : MonoBehaviour
{
	public Toggle[] countries;
	private LanguageManager languageManager;
	private string[] languages = new string[15] { "zh-CN", "en-US", "fr-FR", "de", "it", "ja", "ko-KR", "pt-BR", "ru", "es", "ar", "nl", "ms", "tr", "vi" };

	void Start () 
	{
		languageManager = LanguageManager.Instance;
		// An IFT value of 0 marks a first run, and both branches below set it to 1 so this path
		// runs once.
		if(EncryptedPlayerPrefs.GetInt("IFT") == 0)
		{
			var deviceCulture = languageManager.GetDeviceCultureIfSupported();
			if(deviceCulture == null)
			{
				if(countries.Length > 0)
					countries[1].isOn = true;
				
				SwitchLanguage(1);
				EncryptedPlayerPrefs.SetInt("IFT",1);
			}
			else
			{
				languageManager.ChangeLanguage(deviceCulture);
				
				for (var i=0; i<languages.Length; i++)
				{
					// Matching is by exact languageCode, so a supported culture missing from this
					// list changes the language but saves no index.
					if (languages[i] ==  deviceCulture.languageCode)
					{
						// Toggles follow the languages order, so countries needs more than i
						// entries.
						if(countries.Length > 0)
							countries[i].isOn = true;
						
						SwitchLanguage(i);
						
						EncryptedPlayerPrefs.SetInt("Nirbachito_bhasha",i);
						
						break;
					}
				}
				EncryptedPlayerPrefs.SetInt("IFT",1);
			}
		}
		else
		{
			int index = EncryptedPlayerPrefs.GetInt("Nirbachito_bhasha");
			
			if(countries.Length > 0)
				countries[index].isOn = true;
			
			SwitchLanguage(index);
		}
	}

	/// <summary>
	/// Finds the toggle's position in countries and applies that index; a toggle that is not in the
	/// array does nothing.
	/// </summary>
	public void ToggleLanguage(Toggle toggle)
	{
		for (int i = 0; i < countries.Length; i++) 
		{
			if(countries[i] == toggle)
			{
				SwitchLanguage(i);
				break;
			}
		}
	}

	void SwitchLanguage(int language)
	{
		switch (language) 
		{
		case 0:
			LanguageManager.Instance.ChangeLanguage("zh-CN");
			break;
		case 1:
			LanguageManager.Instance.ChangeLanguage("en-US");
			break;
		case 2:
			LanguageManager.Instance.ChangeLanguage("fr-FR");
			break;
		case 3:
			LanguageManager.Instance.ChangeLanguage("de");
			break;
		case 4:
			LanguageManager.Instance.ChangeLanguage("it");
			break;
		case 5:
			LanguageManager.Instance.ChangeLanguage("ja");
			break;
		case 6:
			LanguageManager.Instance.ChangeLanguage("ko-KR");
			break;
		case 7:
			LanguageManager.Instance.ChangeLanguage("pt-BR");
			break;
		case 8:
			LanguageManager.Instance.ChangeLanguage("ru");
			break;
		case 9:
			LanguageManager.Instance.ChangeLanguage("es");
			break;
		case 10:
			LanguageManager.Instance.ChangeLanguage("ar");
			break;
		case 11:
			LanguageManager.Instance.ChangeLanguage("nl");
			break;
		case 12:
			LanguageManager.Instance.ChangeLanguage("ms");
			break;
		case 13:
			LanguageManager.Instance.ChangeLanguage("tr");
			break;
		case 14:
			LanguageManager.Instance.ChangeLanguage("vi");
			break;
		default:
			LanguageManager.Instance.ChangeLanguage("en-US");
			break;
		}

		// Indices outside 0 to 14 fall back to en-US, yet the raw index is still saved.
		EncryptedPlayerPrefs.SetInt("Nirbachito_bhasha",language);
	}
}
