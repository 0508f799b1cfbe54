/*
 * Saves a string array as one preference string: a type code, then each element percent-escaped,
 * so '|' can only be a separator.
 */
using System;
using UnityEngine;

public class PlayerPrefsX
{
	public static void SetStringArray(string key, string[] stringArray)
	{
		string value = ((int)ArrayType.String).ToString();
		foreach (string s in stringArray)
			value += "|" + Uri.EscapeDataString(s);
		PlayerPrefs.SetString(key, value);
	}

	public static string[] GetStringArray(string key)
	{
		string[] parts = PlayerPrefs.GetString(key).Split('|');
		// An unset key reads as empty, so it fails this check and yields no elements.
		if (parts[0] != ((int)ArrayType.String).ToString())
			return new string[0];
		string[] stringArray = new string[parts.Length - 1];
		for (int i = 1; i < parts.Length; i++)
			stringArray[i - 1] = Uri.UnescapeDataString(parts[i]);
		return stringArray;
	}
}
