/*
 * Controls the lancer event by the in-game calendar. Initialization picks temporary or regular
 * prefs keys and reads the completed and reward-given flags. A completed event restores the
 * player's choice, grants the reward once and hides the event object. Otherwise it subscribes to
 * OnDayPassed and enables the event at once in dev mode or when it is already enabled, and in any
 * other case it checks today's date right away.
 */
using UnityEngine;

public class EventLancerManager : MonoBehaviour {
	
	public GameObject eventLancerSpearman;
	
	private CalendarManager _calendarManager;
	private int currentYear;
	private int currentMonth;
	
	private int eventYear = 1811;
	private int eventMonth = 2;
	private int eventEndMonth = 3;
	
	public static bool isEventCompleted;
	private bool isRewardGiven;

    /// <summary>
    /// Index 0 is gold and index 1 is kurestal, both paid in EventCompleted and written to prefs by
    /// EventLancerControl.
    /// </summary>
    public int[] eventRewards = new int[] { 2000, 10 };

	
	/// <summary>
	/// Static, so it keeps its value across instances, which is what lets Initialization re-enable
	/// the event without checking the date.
	/// </summary>
	private static bool isEventEnable = false;
	
	private string prefsEventLancer = string.Empty;
	private string prefsPlayerChoice = string.Empty;
	private string prefsRewardGiven = string.Empty;
	
	private PrefsName _prefsName = PrefsName.GetInstance ();
	
	private void Awake ()
	{
		instance = this;	
	}

	/// <summary>
	/// Unsubscribes so the calendar event doesn't call back into a destroyed manager.
	/// </summary>
	void OnDestroy () {
		instance = null;
		if(BaseManager<CalendarManager>.Instance != null)
			BaseManager<CalendarManager>.Instance.OnDayPassed -= OnDayPassed;
	}
	
	private EventLancerControl _evenLancerControl;
	
	public static EventLancerManager instance;
	
	public void Initialization (bool isTempDataExist) {
		
		InitializePrefsName (isTempDataExist);
		int iLancerEventValue = 0;
		
		
		iLancerEventValue = PreviewLabs.PlayerPrefs.GetInt (prefsEventLancer);
		isRewardGiven = PreviewLabs.PlayerPrefs.GetInt (prefsRewardGiven) == 0 ? false : true;
		
		if (iLancerEventValue == 0) {
			isEventCompleted = false;
			EventLancerControl.playersChoice = 0;
		} else {
			isEventCompleted = true;
			EventLancerControl.playersChoice = PreviewLabs.PlayerPrefs.GetInt (prefsPlayerChoice);
			EventCompleted ();
		}
		
		if (!isEventCompleted) {
			_calendarManager = BaseManager<CalendarManager>.Instance;
			_calendarManager.OnDayPassed += new CalendarManager.OnDayPassedEvent (OnDayPassed);
			
			
			if(BaseManager<DevManager>.Instance.DevMode || isEventEnable){
				EnableEvent();
			}else{
				OnDayPassed(0);
			}
		}
	}
	
	private void InitializePrefsName (bool isTempDataExist)
	{
        _prefsName.GetGameSlot();
		if (isTempDataExist) {
			prefsEventLancer = _prefsName.TempEventLancerCompleted ();
			prefsPlayerChoice = _prefsName.TempEventLancerPlayerChoice ();
			prefsRewardGiven = _prefsName.TempEventLancerRewardGiven ();
		} else {
			prefsEventLancer = _prefsName.EventLancerCompleted ();
			prefsPlayerChoice = _prefsName.EventLancerPlayerChoice ();
			prefsRewardGiven = _prefsName.EventLancerRewardGiven ();
		}
	}
	
	void OnDayPassed (int iDay)
	{
		string _sDate = string.Empty;
		
		_sDate = _calendarManager.GetDate ();
		// The first part is parsed as the year and the second as the month: "1811/2/14" gives 1811
		// and 2. An empty date keeps the previous values.
		string[] sDates = _sDate.Split ('/');
		
		if (_sDate != string.Empty) {
			for(int i=0;i<sDates.Length ; i++){
				switch(i){
					case 0:
						currentYear = int.Parse(sDates[i]);
						break;
					case 1:
						currentMonth = int.Parse (sDates[i]);
						break;
				}
			}
		}
		
		if (!isEventEnable) {
			// Opens in month 2 of any year from 1811 on, for example 1812/2, and closes once month
			// 3 arrives.
			if (currentYear >= eventYear && currentMonth == eventMonth) {
				EnableEvent ();
			}
		} else {	
			if (currentMonth == eventEndMonth) {
				DisableEvent ();
			}
		}
	}
	
	void EnableEvent ()
    {
		isEventEnable = true;
		eventLancerSpearman.SetActiveRecursively (true);
        MapTweeningManager.GetInstance().AssignTweeniningObject(eventLancerSpearman);
        MapTweeningManager.GetInstance().TweeningFunction();
	}
	
	void DisableEvent ()
	{
		isEventEnable = false;
		eventLancerSpearman.SetActiveRecursively (false);
	}
	
	void EventCompleted ()
	{
		if (!isRewardGiven) {
            GoldManager.instance.UpdateGold(eventRewards[0]);
            GoldManager.instance.UpdateKurestal(eventRewards[1]);
			isRewardGiven = true;
			// Always writes the temporary reward key, whichever key set Initialization read.
			PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempEventLancerRewardGiven (), 1);
		}
		
		DisableEvent ();
	}
}
