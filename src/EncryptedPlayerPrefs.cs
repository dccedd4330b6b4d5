using UnityEngine;
using System;
using System.Globalization;
using System.Text;

/// <summary>
/// PlayerPrefs with each value stored encrypted under the same key: the text of the value is XORed
/// with a pass made of a secret and the key, Base64 encoded, and followed by a checksum. A missing
/// or unreadable value reads as the default.
/// </summary>
public static class EncryptedPlayerPrefs
{
	const string secret = "Peppercorn";
	const char separator = '|';

	public static int GetInt(string key)
	{
		return GetInt(key, 0);
	}

	public static int GetInt(string key, int defaultValue)
	{
		int value;
		string text = Decrypt(key);
		if (text != null && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
		{
			return value;
		}
		return defaultValue;
	}

	public static void SetInt(string key, int value)
	{
		Encrypt(key, value.ToString(CultureInfo.InvariantCulture));
	}

	public static float GetFloat(string key)
	{
		float value;
		string text = Decrypt(key);
		if (text != null && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
		{
			return value;
		}
		return 0f;
	}

	public static void SetFloat(string key, float value)
	{
		Encrypt(key, value.ToString("R", CultureInfo.InvariantCulture));
	}

	public static string GetString(string key)
	{
		string text = Decrypt(key);
		return text ?? "";
	}

	public static void SetString(string key, string value)
	{
		Encrypt(key, value ?? "");
	}

	static void Encrypt(string key, string value)
	{
		byte[] data = Xor(key, Encoding.UTF8.GetBytes(value));
		PlayerPrefs.SetString(key, Convert.ToBase64String(data) + separator + Checksum(data));
	}

	/// <summary>
	/// Returns null when the key is missing or its value was not written here or was altered.
	/// </summary>
	static string Decrypt(string key)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			return null;
		}
		string stored = PlayerPrefs.GetString(key, "");
		int split = stored.LastIndexOf(separator);
		if (split < 0)
		{
			return null;
		}
		try
		{
			byte[] data = Convert.FromBase64String(stored.Substring(0, split));
			if (stored.Substring(split + 1) != Checksum(data))
			{
				return null;
			}
			return Encoding.UTF8.GetString(Xor(key, data));
		}
		catch (FormatException)
		{
			return null;
		}
	}

	static byte[] Xor(string key, byte[] data)
	{
		byte[] pass = Encoding.UTF8.GetBytes(secret + key);
		byte[] result = new byte[data.Length];
		for (int i = 0; i < data.Length; i++)
		{
			result[i] = (byte)(data[i] ^ pass[i % pass.Length]);
		}
		return result;
	}

	static string Checksum(byte[] data)
	{
		int sum = 17;
		foreach (byte b in data)
		{
			sum = (sum * 31 + b) & 0xFFFF;
		}
		return sum.ToString("x4");
	}
}
