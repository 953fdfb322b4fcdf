using UnityEngine;

/// <summary>
/// Bools kept in PlayerPrefs as ints (1 true, 0 false).
/// </summary>
public static class PlayersPrefData
{
	public const string soundStatus = "soundStatus";
	public const string musicStatus = "musicStatus";

	public static bool GetBool(string key, bool defaultValue)
	{
		if(!PlayerPrefs.HasKey(key))
			return defaultValue;
		return PlayerPrefs.GetInt(key) != 0;
	}

	public static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}
}
