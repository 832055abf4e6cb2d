using System;

/// <summary>
/// Enum values saved under a key of PreviewLabs.PlayerPrefs, by name.
/// </summary>
public class PlayerPrefsX {

	/// <summary>
	/// A key never saved gives defaultValue.
	/// </summary>
	public static T GetEnum<T>(string key, T defaultValue)
	{
		string value = PreviewLabs.PlayerPrefs.GetString(key, string.Empty);
		if(value == string.Empty)
		{
			return defaultValue;
		}
		return (T)Enum.Parse(typeof(T), value);
	}

	public static void SetEnum<T>(string key, T value)
	{
		PreviewLabs.PlayerPrefs.SetString(key, value.ToString());
	}
}
