// Stand-in for the Smart Localization plug-in: a small language manager written from this project's
// calls (ChangeLanguage, BallsTutoUI), not the plug-in's code. Tables are plain key=value text files
// read through Resources: SmartLocalization/Languages (code=name per line) lists the languages,
// SmartLocalization/<code> holds each language's texts.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace SmartLocalization
{
	public class SmartCultureInfo
	{
		public string languageCode;

		public SmartCultureInfo(string languageCode)
		{
			this.languageCode = languageCode;
		}
	}

	public class LanguageManager
	{
		public const string ResourceFolder = "SmartLocalization/";
		public const string DefaultLanguage = "en-US";

		public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguageManager);

		static LanguageManager instance;

		static LanguageManager()
		{
			UnityHost.OnReset += () => instance = null;
		}

		public static LanguageManager Instance
		{
			get
			{
				if (instance == null)
					instance = new LanguageManager();
				return instance;
			}
		}

		public static bool HasInstance { get { return instance != null; } }

		public event ChangeLanguageEventHandler OnChangeLanguage;

		public SmartCultureInfo CurrentlyLoadedCulture { get; private set; }

		Dictionary<string, string> texts = new Dictionary<string, string>();

		LanguageManager()
		{
			ChangeLanguage(DefaultLanguage);
		}

		/// <summary>The languages that have a table.</summary>
		public List<SmartCultureInfo> GetSupportedLanguages()
		{
			var list = new List<SmartCultureInfo>();
			foreach (KeyValuePair<string, string> kv in ReadTable(ResourceFolder + "Languages"))
				list.Add(new SmartCultureInfo(kv.Key));
			return list;
		}

		/// <summary>Loads the table of languageCode and tells the listeners; without a table the current language stays.</summary>
		public void ChangeLanguage(string languageCode)
		{
			SmartCultureInfo culture = GetSupportedLanguages().Find(c => string.Equals(c.languageCode, languageCode, StringComparison.OrdinalIgnoreCase));
			TextAsset asset = culture != null ? Resources.Load<TextAsset>(ResourceFolder + culture.languageCode) : null;
			if (asset == null)
			{
				Debug.Log("LanguageManager: no table for language " + languageCode);
				return;
			}
			texts = Parse(asset.text);
			CurrentlyLoadedCulture = culture;
			OnChangeLanguage?.Invoke(this);
		}

		public void ChangeLanguage(SmartCultureInfo cultureInfo)
		{
			ChangeLanguage(cultureInfo.languageCode);
		}

		/// <summary>The text under key in the current language, or null when it has none.</summary>
		public string GetTextValue(string key)
		{
			if (key != null && texts.TryGetValue(key, out string value))
				return value;
			Debug.Log("LanguageManager: no text for key " + key);
			return null;
		}

		/// <summary>
		/// The supported language of the device's UI culture (same name, else same language), or null.
		/// </summary>
		public SmartCultureInfo GetDeviceCultureIfSupported()
		{
			CultureInfo device = CultureInfo.CurrentUICulture;
			if (string.IsNullOrEmpty(device.Name))
				return null;
			List<SmartCultureInfo> supported = GetSupportedLanguages();
			SmartCultureInfo match = supported.Find(c => string.Equals(c.languageCode, device.Name, StringComparison.OrdinalIgnoreCase));
			if (match == null)
				match = supported.Find(c => string.Equals(c.languageCode.Split('-')[0], device.TwoLetterISOLanguageName, StringComparison.OrdinalIgnoreCase));
			return match;
		}

		static Dictionary<string, string> ReadTable(string path)
		{
			TextAsset asset = Resources.Load<TextAsset>(path);
			return asset != null ? Parse(asset.text) : new Dictionary<string, string>();
		}

		// key=value per line; blank lines and lines starting with # are skipped; \n in a value is a line break.
		static Dictionary<string, string> Parse(string text)
		{
			var table = new Dictionary<string, string>();
			foreach (string raw in text.Split('\n'))
			{
				string line = raw.TrimEnd('\r');
				int eq = line.IndexOf('=');
				if (line.TrimStart().StartsWith("#") || eq <= 0)
					continue;
				table[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
			}
			return table;
		}
	}
}
