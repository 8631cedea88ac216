// Small replacement for the outside array-prefs helper that Global calls: each array is kept in one
// PlayerPrefs string, its values joined by '|'.
using System.Globalization;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join("|", values));
	}

	public static int[] GetIntArray(string key)
	{
		string[] parts = Split(key);
		var values = new int[parts.Length];
		for (int i = 0; i < parts.Length; i++) values[i] = int.Parse(parts[i], CultureInfo.InvariantCulture);
		return values;
	}

	public static void SetFloatArray(string key, float[] values)
	{
		var parts = new string[values.Length];
		for (int i = 0; i < values.Length; i++) parts[i] = values[i].ToString("R", CultureInfo.InvariantCulture);
		PlayerPrefs.SetString(key, string.Join("|", parts));
	}

	public static float[] GetFloatArray(string key)
	{
		string[] parts = Split(key);
		var values = new float[parts.Length];
		for (int i = 0; i < parts.Length; i++) values[i] = float.Parse(parts[i], CultureInfo.InvariantCulture);
		return values;
	}

	static string[] Split(string key)
	{
		string s = PlayerPrefs.GetString(key);
		return s.Length == 0 ? new string[0] : s.Split('|');
	}
}
