// Replacement for the PlayerPrefsX helper, written from its caller (PlayerPrefManager): keeps an int
// array in PlayerPrefs as one comma-separated string.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] values) => PlayerPrefs.SetString(key, string.Join(",", values));

	public static int[] GetIntArray(string key, int defVal, int defSize)
	{
		if (!PlayerPrefs.HasKey(key)) return Enumerable.Repeat(defVal, defSize).ToArray();
		string stored = PlayerPrefs.GetString(key);
		return stored == "" ? new int[0] : stored.Split(',').Select(int.Parse).ToArray();
	}
}
