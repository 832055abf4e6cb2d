/*
 * Sets a shared game time scale from speed buttons, saves and loads it in preferences, and keeps
 * each button's checkbox matching it. The static CurrentTimeScale is the shared state, and setting
 * it also notifies CalendarManager. LoadData picks the new-game default of 1, the temporary save
 * or the normal save, then refreshes every controller under GameSpeedRoot, so
 * GameSpeedRoot.instance must already be set. A click sets the scale to that button's
 * gameSpeedValue and then raises OnClickGameSpeedButton.
 */
using UnityEngine;

public class ChangeGameSpeedController : MonoBehaviour
{
    public delegate void OnClickGameSpeedButtonEvent(GameObject go);
    public event OnClickGameSpeedButtonEvent OnClickGameSpeedButton;

    public static ChangeGameSpeedController instance;
    public float gameSpeedValue = 1f;

    static float _currentTimeScale = 1f;
    public static float CurrentTimeScale
    {
        get
        {
            return _currentTimeScale;
        }
        set
        {
            _currentTimeScale = value;
            // The calendar gets the offset from normal speed as an int (its ChangeGameSpeed takes one): scale 2 sends 1.
            if(BaseManager<CalendarManager>.Instance != null)
                BaseManager<CalendarManager>.Instance.SendMessage("ChangeGameSpeed", (int)(_currentTimeScale - 1f));
        }
    }

    public static void SaveData(bool isTemp)
    {
        // isTemp only chooses which preference key receives the current scale.
        if (isTemp) PreviewLabs.PlayerPrefs.SetFloat(PrefsName.GetInstance().GetTempGameSpeedCtrlSaveName(), CurrentTimeScale);
        else PreviewLabs.PlayerPrefs.SetFloat(PrefsName.GetInstance().GetGameSpeedCtrlSaveName(), CurrentTimeScale);
    }

    static void LoadData(bool isTemp)
    {
        float value = 0f;
        if (isTemp) value = PreviewLabs.PlayerPrefs.GetFloat(PrefsName.GetInstance().GetTempGameSpeedCtrlSaveName());
        else value = PreviewLabs.PlayerPrefs.GetFloat(PrefsName.GetInstance().GetGameSpeedCtrlSaveName());
        CurrentTimeScale = value;
    }
    
    public static void LoadData(bool isNewGame, bool isTempDataExist)
    {
        // A new game also overwrites the normal saved key with 1, so an older speed is not picked
        // up later.
        if (isNewGame)
        {
            PreviewLabs.PlayerPrefs.SetFloat(PrefsName.GetInstance().GetGameSpeedCtrlSaveName(), 1f);
            CurrentTimeScale = 1f;
        }
        else if (isTempDataExist)
        {
            LoadData(true);
        }
        else
        {
            LoadData(false);
        }

        // Passing true includes inactive buttons, so hidden checkboxes are also updated.
        ChangeGameSpeedController[] changeGameSpeedCtrls = GameSpeedRoot.instance.GetComponentsInChildren<ChangeGameSpeedController>(true);
        foreach (ChangeGameSpeedController changeGameSpeedCtrl in changeGameSpeedCtrls) changeGameSpeedCtrl.RefreshCheckBox();
    }

    private void OnDestroy()
    {
        instance = null;
        OnClickGameSpeedButton = null;
    }

    protected void OnClick()
    {
        CurrentTimeScale = gameSpeedValue;

        if (OnClickGameSpeedButton != null) OnClickGameSpeedButton(this.gameObject);
    }

    void OnPress(bool isPressed)
    {
        if(isPressed)
            SoundManager.GetInstance().PlayClicked();
    }

    public void RefreshCheckBox()
    {
        // Matches by object name: scale 2 turns into "2", so a button whose name contains "2" is
        // checked; scale 1.5 needs "1.5" in the name.
        if (this.name.Contains(CurrentTimeScale.ToString())) this.GetComponent<UICheckbox>().isChecked = true;
        else this.GetComponent<UICheckbox>().isChecked = false;
    }
}
