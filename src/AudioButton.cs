/*
 * Mutes or restores one audio category, music or sound, from a toggle button, and keeps its on/off
 * flag in saved preferences. Start reads the saved flag through GenericSoundControl and applies
 * it. Clicks flip the state, and any change on the linked UISliderExtender turns the category back
 * on. Applying a state sets the AudioController category volume, taken either from the AudioSlider
 * on sliderCollider or set to zero, and swaps the sprite. OnDisable writes the state back as 1 or
 * 0 and unsubscribes from the slider event.
 */
using UnityEngine;

public class AudioButton : MonoBehaviour
{

    public enum State
    {
        On,
        Off,
    }

    public enum Type
    {
        Music,
        Sound,
    }

    /// <summary>
    /// Holds On, the enum's first member, until Start applies the saved flag.
    /// </summary>
    State state;
    public Type type;
    /// <summary>
    /// Fetched once when the component is constructed and reused for every press sound.
    /// </summary>
    SoundManager _soundManager = SoundManager.GetInstance();
    public Collider sliderCollider; // locator for AudioSlider
    public bool isInit; // check if the object isinit
    public UISprite audioSprite;
    public UISliderExtender uiSliderExtend;
    
    /// <summary>
    /// Plays the click only on press-down, not again on release.
    /// </summary>
    protected void OnPress(bool isTrue)
    {
        if (isTrue)
            _soundManager.PlayClicked();
    }

    /// <summary>
    /// Goes through SetState so the volume and sprite change together with the flag.
    /// </summary>
    void OnClick()
    {
        if (state == State.On)
        {
            SetState(State.Off);
        }
        else if (state == State.Off)
        {
            SetState(State.On);
        }
    }

    /// <summary>
    /// Example: a dial at 0.5 gives 0.5 / 0.9166667 ≈ 0.545 as the category volume, and a dial at
    /// its top gives 1.0. This needs sliderCollider to carry an AudioSlider.
    /// </summary>
    float GetAudioSliderValue()
    {
        // Divides the dial value by 0.9166667, the top of the range UISliderExtender lets the fill
        // reach.
        return sliderCollider.GetComponent<AudioSlider>().GetCurrentValue() / 0.9166667f;
    }

    void Start()
    {
        // With nothing stored, GetAudio returns 1, so the first run starts On. Any value other
        // than 1 counts as Off.
        int savedValue = GenericSoundControl.GetInstance().GetAudio(type);

        if (savedValue == 1)
            SetState(State.On);
        else
            SetState(State.Off);

        isInit = true; // adding on enable messes up the start audio button value
    }

    void OnEnable()
    {
        uiSliderExtend.OnValueChange += OnValueChange; // subscribe to that event for AudioSlider value change event
    }

    /// <summary>
    /// Forces On even if the button was muted, so moving the dial also unmutes. SetState re-reads
    /// the AudioSlider value for the volume.
    /// </summary>
    void OnValueChange(float value)
    {
        SetState(State.On); // set state to on if value is changed!
    }

    void OnDisable()
    {
        // If the object is disabled before Start ran, Start runs here first, so the saved flag is
        // written back rather than the default On.
        if (!isInit)
        {
            Start();
        }

        int savedValue;
        if (state == State.Off)
            savedValue = 0;
        else
            savedValue = 1;

        GenericSoundControl.GetInstance().SetAudio(type, savedValue);
        uiSliderExtend.OnValueChange -= OnValueChange;
    }

    /// <summary>
    /// Applies the volume and sprite first and records the new state last. The parameter shadows
    /// the field, hence this.state.
    /// </summary>
    void SetState(State state)
    {
        switch (state)
        {
            case State.On:
                // type.ToString() gives "Music" or "Sound" as the AudioController category name.
                AudioController.SetCategoryVolume(type.ToString(), GetAudioSliderValue());
                if (type == Type.Music)
                {
                    audioSprite.spriteName = "ui_settings_sound_icon_music_idle";
                }
                else
                {
                    audioSprite.spriteName = "ui_settings_sound_icon_sfx_idle";
                }

                break;

            case State.Off:
                AudioController.SetCategoryVolume(type.ToString(), 0f);

                if (type == Type.Music)
                {
                    audioSprite.spriteName = "ui_settings_sound_icon_music_muted";
                }
                else
                {
                    audioSprite.spriteName = "ui_settings_sound_icon_sfx_muted";
                }
                
                break;
        }

        this.state = state;
    }



    /// <summary>
    /// Re-applies the volume and sprite for the state already held; it reads state but never
    /// changes it.
    /// </summary>
    public void SetState()
    {
        switch (state)
        {
            case State.On:
                AudioController.SetCategoryVolume(type.ToString(), GetAudioSliderValue());

                if (type == Type.Music)
                {
                    audioSprite.spriteName = "ui_settings_sound_icon_music_idle";
                }
                else
                {
                    audioSprite.spriteName = "ui_settings_sound_icon_sfx_idle";
                }

                break;

            case State.Off:
                AudioController.SetCategoryVolume(type.ToString(), 0f);

                if (type == Type.Music)
                {
                    audioSprite.spriteName = "ui_settings_sound_icon_music_muted";
                }
                else
                {
                    audioSprite.spriteName = "ui_settings_sound_icon_sfx_muted";
                }

                break;
        }
    }
}
