/*
 * Ties a UISliderExtender dial to one audio category's volume. On enable it loads the saved volume
 * into the dial and subscribes to its changes. Each change is scaled and sent to AudioController
 * and kept in currentValue, which AudioButton reads when unmuting. On disable that value is saved
 * and the handler is removed.
 */
using UnityEngine;

public class AudioSlider : MonoBehaviour
{
    public enum Type
    {
        Music,
        Sound,
    }
    public Type type;
    float currentValue;
    bool isInit;

    protected void OnEnable()
    {
        LoadSavedVolumeToPlayerPrefs();
        GetComponent<UISliderExtender>().OnValueChange += OnValueChange;
        isInit = true;
    }

    protected void OnDisable()
    {
        // Loads first if disabled before any enable, so the saved volume is not overwritten with
        // 0.
        if (!isInit)
            OnEnable();

        SaveVolumeToPlayerPrefs();
        GetComponent<UISliderExtender>().OnValueChange -= OnValueChange;
    }

    protected void OnValueChange(float value)
    {
        AudioController.SetCategoryVolume(type.ToString(), (float)(value) / 0.9166667f);

        currentValue = value;
    }

    public float GetCurrentValue()
    {
        return currentValue;
    }

    void LoadSavedVolumeToPlayerPrefs()
    {
        float volume = GenericSoundControl.GetInstance().GetVolume(type.ToString());

        GetComponent<UISliderExtender>().Init((float)volume);
        currentValue = volume;
    }

    void SaveVolumeToPlayerPrefs()
    {
        GenericSoundControl.GetInstance().SetVolume(type.ToString(), currentValue);
    }
}
