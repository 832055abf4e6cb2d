/*
 * Handles clicks on a map building that can start a siege. A press plays the click sound. A click
 * marks this building's TklEvent as the selected one, stops game time and fills the siege popup
 * with the building's SiegeData and MonthlyReward. If the calendar tutorial is on, the click also
 * ends the siege tutorial.
 */
using UnityEngine;

/// <summary>
/// This component is placed on the buildings that will trigger a battle (siege).
/// Provides support method for passing Siege related data
/// </summary>
public class BuildingButton : MonoBehaviour
{
    private SoundManager _soundManager = SoundManager.GetInstance();

    public GameObject siegePopUp;

    private bool _isEnabled = false;

    public bool IsEnabled
    {
        get { return _isEnabled; }
        set
        {
            // NGUI finds click targets by raycasting against colliders, so turning the collider
            // off stops this building from receiving presses and clicks.
            collider.enabled = value;
            _isEnabled = value;
        }
    }

    private void Reset()
    {
        // Reset runs in the editor when the component is added or reset, and fills the popup
        // reference with the scene object named "Siege".
        siegePopUp = GameObject.Find("Siege");
    }
	
    protected void OnPress(bool isTrue)
    {
		if (isTrue){
		_soundManager.PlayClicked();
		}
    }

    private void OnClick()
    {
        TklEvent tklEvent = GetComponent<TklEvent>();
        // The popup later reads this selection to get the building's state, so it must be set
        // before PopulateSiegePopup runs.
        TklEventsManager.GetInstance().selectedTklEvent = tklEvent;
		
        SiegeData siegeData = GetComponent<SiegeData>();
        MonthlyReward monthlyReward = GetComponent<MonthlyReward>();

        // Game time stays stopped while the popup is open.
        Time.timeScale = 0;
        PopulateSiegePopup(siegeData, monthlyReward);

        if (CalendarManager.Instance.isTutorialOn)
            TutorialManager.GetInstance().EndTutorialForSiege();
    }

    /// <summary>
    /// Workaround for NGUI OnDrag triggers items.
    /// </summary>
    private GameObject thisGO;

    void OnDrag()
    {
        if (thisGO == null)
        {
            thisGO = this.gameObject;
        }

        // A touch that is now over a different object has its pressed target cleared, so a drag
        // that started here does not stay pressed on this building.
        if (UICamera.currentTouch.current != thisGO)
            UICamera.currentTouch.pressed = null;
    }

    private void PopulateSiegePopup(SiegeData data, MonthlyReward monthlyReward)
    {
        siegePopUp.GetComponent<SiegePopup>().PopulateData(data, monthlyReward);
    }
}
