// Stand-in for the PlayerPrefsX plugin: int arrays kept in PlayerPrefs as one comma-separated string.
using System;
using System.Globalization;
using UnityEngine;

public class PlayerPrefsX
{
	public static bool SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", Array.ConvertAll(intArray, v => v.ToString(CultureInfo.InvariantCulture))));
		return true;
	}

	/// An array of defaultSize filled with defaultValue when the key is missing.
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			int[] filled = new int[defaultSize];
			Array.Fill(filled, defaultValue);
			return filled;
		}
		string text = PlayerPrefs.GetString(key);
		return text.Length == 0 ? new int[0] : Array.ConvertAll(text.Split(','), v => int.Parse(v, CultureInfo.InvariantCulture));
	}
}
