/*
 * Lazily created singleton that stores audio on/off flags and volumes in PreviewLabs.PlayerPrefs.
 * Keys are the type name plus "Enabled" or "Volume", for example "MusicEnabled". When
 * isGenericControl is false, PrefsName's game slot is appended so each slot keeps its own values.
 * Reads default to 1 (on) and 0.5.
 */
using UnityEngine;

public class GenericSoundControl
{
    private static GenericSoundControl instance;
    /// <summary>
    /// True here and not changed by any shown code, so the shared keys are used.
    /// </summary>
    private bool isGenericControl = true;

    public GenericSoundControl() { }

    public static GenericSoundControl GetInstance()
    {
        if (instance == null)
            instance = new GenericSoundControl();

        return instance;
    }

    public void SetAudio(AudioButton.Type type, int state)
    {
        if(isGenericControl)
            PreviewLabs.PlayerPrefs.SetInt(type.ToString() + "Enabled", state);
        else
            PreviewLabs.PlayerPrefs.SetInt(type.ToString() + "Enabled" + PrefsName.GetInstance().GetGameSlot(), state);
    }

    public int GetAudio(AudioButton.Type type)
    {

        if (isGenericControl)
            return PreviewLabs.PlayerPrefs.GetInt(type.ToString() + "Enabled", 1);
        else
            return PreviewLabs.PlayerPrefs.GetInt(type.ToString() + "Enabled" + PrefsName.GetInstance().GetGameSlot(), 1);
    }

    public void SetVolume(string type, float volume)
    {
        if (isGenericControl)
            PreviewLabs.PlayerPrefs.SetFloat(type.ToString() + "Volume", volume);
        else
            PreviewLabs.PlayerPrefs.SetFloat(type.ToString() + "Volume" + PrefsName.GetInstance().GetGameSlot(), volume);
    }

    public float GetVolume(string type)
    {
        if (isGenericControl)
            return PreviewLabs.PlayerPrefs.GetFloat(type.ToString() + "Volume", 0.5f);
        else
            return PreviewLabs.PlayerPrefs.GetFloat(type.ToString() + "Volume" + PrefsName.GetInstance().GetGameSlot(), 0.5f);
    }
}
