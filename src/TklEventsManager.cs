/*
 * Coordinates every settlement in the scene. Awake caches the TklEvent and BuildingButton objects.
 * The expected order is LoadAndInit, which clears the held-city count, then LoadData, which
 * restores states from the temporary or main PlayerPrefs save, then Init. Init applies a pending
 * battle capture and arranges for the first groups to be enabled. SaveData writes each
 * settlement's ToString joined by ";". The getters sum the monthly rewards of settlements that are
 * held or under siege.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

using PreviewLabs;

public class TklEventsManager : MonoBehaviour {
	public delegate void OnLoadDataFinishEvent();
	public event OnLoadDataFinishEvent OnLoadDataFinish;
	public TklEvent selectedTklEvent;
	public TklEventGroup[] initEventGroups;
	public bool reset=false;
        
	#region Variables
	private TklEvent[] tklEvents;
	private BuildingButton[] buildingButtons;
	private TklEventSaveData saveData;	
	private static TklEventsManager instance;
	public MonthlyReportManager monthlyReportManager;
	#endregion
	
	#region Unity Methods
    void OnDestroy() {
        // Clears the cached instance so GetInstance searches again after this object is gone.
        OnLoadDataFinish = null;
		instance=null;
    }

	void Awake() {	
		
		// Filled once. FindObjectsOfType returns only active objects, so settlements added or
		// activated later are not in these arrays.
		tklEvents = (TklEvent[])FindObjectsOfType(typeof(TklEvent));
		buildingButtons = (BuildingButton[])FindObjectsOfType(typeof(BuildingButton));		
	}
	#endregion
	/// <summary>
	/// Inits the siege system and decide should apply siege captured events
	/// </summary>
	/// <param name="isTemp">If set to <c>true</c> GetTempSave, <c>false</c> GetSave.</param>
	private void Init(bool isTemp) {	
		// In the scene named TKL2, no groups are enabled and no day listener is added.
		if(Application.loadedLevelName=="TKL2") {
			return;
		}
		DevManager devManager=BaseManager<DevManager>.Instance;
		// Dev mode enables the initial groups at once. InitSiegeSystem unsubscribes, but the
		// subscription added below still follows.
		if(devManager!=null && devManager.DevMode) {
			InitSiegeSystem();
		}
		
		if(isTemp) {
			// The flag is 1 after a capture in battle and 0 after none. Both values reset it to
			// -1, so a result is applied once.
			int playerCapturedBuilding=PreviewLabs.PlayerPrefs.GetInt("PlayerCapturedBuilding", -1);
			if(playerCapturedBuilding==1){				
				ApplySiegeCaptured();
				DoneApplyingSiegeCaptured();
			} else if(playerCapturedBuilding==0) {
				DoneApplyingSiegeCaptured();
			}
		}
		
		BaseManager<CalendarManager>.Instance.OnDayPassed+=OnDayPassed;
	}
	
	public void OnDayPassed(int days) {
		    string compare2=BaseManager<CalendarManager>.Instance.GetDate();     
			// On the first day matching this date prefix, the initial groups are enabled and the
			// listener removes itself.
			if(compare2.StartsWith("1810/3/1/1") ) {
				//Handles siegesystem         
				InitSiegeSystem();
			}
	}

	// Init siege system provided it's ready
	void InitSiegeSystem() {
		foreach (TklEventGroup tklEventGroup in initEventGroups) {
			tklEventGroup.SetState(TklEventGroup.TklEventGroupState.ENABLED);			
		}	
		
		BaseManager<CalendarManager>.Instance.OnDayPassed-=OnDayPassed;
	}

	// Applying siege changes is done, return player capture building back to nothing
	void DoneApplyingSiegeCaptured() {
		PreviewLabs.PlayerPrefs.SetInt("PlayerCapturedBuilding", -1);
		
	}

	List<TklEvent> GetCapturedBuildings() {
		TklEvent[] tklEvents = GetTklEvents();
		List<TklEvent> tklEventsTemp=new List<TklEvent>();
		foreach (TklEvent tklEvent in tklEvents) {
			// A settlement under siege still counts as held.
			if(tklEvent.GetState()==TklEvent.EventState.IDLE || tklEvent.GetState()==TklEvent.EventState.SIEGE) {
				tklEventsTemp.Add(tklEvent);
			}
		}
		
		return tklEventsTemp;
	}
		
	void ApplySiegeCaptured() {		
		SiegeDataPrototype siegeDataBattle=SiegePopup.GetBattleSiegeData();
		
		// With no battle data, or no settlement named by its title, nothing is applied.
		if(siegeDataBattle==null) {
			return;
		}
		
		TklEvent tklEventTemp=GetTklEvent(siegeDataBattle.siegeTitle);
		if(!tklEventTemp) {
			return;
		}
		// Not a load, so the reward is paid and a city is counted.
		tklEventTemp.SetState(TklEvent.EventState.IDLE,false);
		int cityCapturedCount=GetCapturedBuildings().Count;
		// This counts held buildings of every type. Only the exact totals 3, 7 and 13 grant an
		// achievement.
		switch (cityCapturedCount) {
		case 3:	// note hardcode
			BaseManager<AchievementManager>.Instance.AddAchievementCount("C1",1);
			break;
		case 7:	// note hardcode
			BaseManager<AchievementManager>.Instance.AddAchievementCount("C2",1);
			break;
		case 13:	// note hardcode
			BaseManager<AchievementManager>.Instance.AddAchievementCount("C3",1);
			break;
		default:
			break;
		}
		
		
		
	}
	
	
	
	#region Save and Load Data
	
	public TklEventData GetTklEventData (string title)
	{		
		// Always reads the temporary save, replacing the cached saveData.
		saveData = GetSaveData (true);
		foreach (TklEventData tklEventData in saveData.tklEventDatas) {
			
			if (tklEventData.eventName == title) {
				return tklEventData;
			}
		}    	
		return null;
	}

	/// <summary>
	/// Each record is applied with isLoadingData set, then its remaining days. Records with no
	/// matching settlement are skipped.
	/// </summary>
	void LoadSaveData(bool isTemp)	{
		saveData = GetSaveData (isTemp);
		
		TklEventData[] tklEventDatas = saveData.tklEventDatas;
		foreach (TklEventData tklEventData in tklEventDatas) {		
			TklEvent tklEvent=GetTklEvent(tklEventData.eventName);
			if (tklEvent) {
				tklEvent.SetState(tklEventData.state,true);
				tklEvent.SetCurrentSiegeDuration(tklEventData.siegeDuration);

				if(tklEvent.GetState()==TklEvent.EventState.IDLE) {
					continue;
				}
				SiegeData siegeData=tklEvent.GetComponent<SiegeData>();
				if(siegeData==null) {
					continue;
				}
				
				// For those Narcel event without siege data
				if(tklEventData.enemySiegeAverageStats==-1) {
					tklEvent.isSieged=false;
				}
				else {
					tklEvent.isSieged=true;
					// The enemy prototype is loaded again, then its stats are overwritten so the
					// enemy keeps its saved strength.
					siegeData=tklEvent.UpdateSiegeData(SiegeManager.Type.EnemySiege);
					siegeData.battleUnitsData.siegeUnitTotalStats=tklEventData.enemySiegeAverageStats;
				}
				
			}
		}
	}
	#endregion
	
	#region State Stuff
	/// <summary>
	/// Counts settlements in whatever state is passed, not only IDLE.
	/// </summary>
	public int GetIdleBuildingsCount(TklEvent.EventState state) {
		TklEvent[] tklEvents=GetTklEvents();
		int count=0;
		foreach(TklEvent tklEventTemp in tklEvents) {
			if(tklEventTemp.GetState()==state) {
				count++;
			}
		}		
		return count;
	}
	
	// Get total monthly reward from capture building
	public int GetTotalMonthlyGold() {
		int total=0;		
		foreach (Reward reward in GetMonthlyRewards() ) {
			total+=reward.gold;
		}		
		return total;
	}// Get total monthly reward from capture building
	public int GetTotalMonthlyKurestal() {
		int total=0;		
		foreach (Reward reward in GetMonthlyRewards() ) {
			total+=reward.kurestal;
		}
		return total;
	}// Get total monthly reward from capture building
	public int GetTotalMonthlyTrainingPoint() {
		int total=0;		
		foreach (Reward reward in GetMonthlyRewards() ) {
			total+=reward.trainingPoint;
		}
		return total;
	}
	#endregion
	
	#region Get
	// Get event based one event name
	public TklEvent GetTklEvent(string eventName) {
		foreach (TklEvent tklEventTemp in tklEvents) {
			// Must have this line else unity will throw a fucking exception [super simlarity]
			if(tklEventTemp && tklEventTemp.name.Equals(eventName)) {
				return tklEventTemp;
			}
		}
		return null;
	}
	
	public TklEvent[] GetTklEvents() {
		return tklEvents;
	}

	private TklEventSaveData GetSaveData(bool isTemp)
	{		
		string saveDataString;
		if (isTemp) {
			// A missing key yields an empty string, which parses to zero records.
			saveDataString = PreviewLabs.PlayerPrefs.GetString (PrefsName.GetInstance().GetTempTKLEventsManagerSave(), string.Empty);
		} else {
			saveDataString = PreviewLabs.PlayerPrefs.GetString (PrefsName.GetInstance().GetTKLEventsManagerSave(), string.Empty);
		}
		
		TklEventSaveData tklEventSaveData = new TklEventSaveData (saveDataString);
    	
		return tklEventSaveData;
	}
	#endregion

	public void SaveData (bool isTemp)
	{		
		if (!isTemp) {
			// A main save first applies the temporary save to the scene, so it writes the states
			// held there.
			LoadSaveData (true);
		}
		
		StringBuilder sb = new StringBuilder ();
		foreach (TklEvent tklEvent in tklEvents) {
			sb.Append (tklEvent.ToString ());
			sb.Append (";");
		}
		
		if (isTemp) {
			PreviewLabs.PlayerPrefs.SetString (PrefsName.GetInstance().GetTempTKLEventsManagerSave(), sb.ToString ());
		} else {
			PreviewLabs.PlayerPrefs.SetString (PrefsName.GetInstance().GetTKLEventsManagerSave(), sb.ToString ());
		}
	}
	
	private void BatchEnableButtons (bool isTrue)
	{
		foreach (BuildingButton button in buildingButtons) {
			button.IsEnabled = isTrue;
		}
	}
	
	public BuildingButton GetBuildingButton (string buildingName)
	{
		foreach (BuildingButton button in buildingButtons) {
			// Returns the first button in array order whose name starts with the given text. "A"
			// also matches "A2".
			if (button.name.StartsWith (buildingName)) {
				return button;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Gets monthly reward based on buildings that is CAPTURED, SIEGED, whose state is SIEGE or IDLE
	/// </summary>
	/// <returns>The monthly rewards.</returns>
	private List<Reward> GetMonthlyRewards() {
		List<Reward >tempRewards=new List<Reward>();
		// Reward cal
		foreach (TklEvent tklEvent in tklEvents) {
			if(tklEvent.GetState()==TklEvent.EventState.SIEGE || tklEvent.GetState()==TklEvent.EventState.IDLE) {
				// These are the live Reward objects, not copies.
				tempRewards.Add(tklEvent.GetComponent<MonthlyReward>().reward);
			}						
		}
		
		return tempRewards;
	}
	// New place to get reward to avoid reference issue
	public Reward[] GetCapturedBuildingMonthRewards() {
		List<Reward >tempRewards=new List<Reward>();
		// Reward cal
		foreach (TklEvent tklEvent in tklEvents) {
			if(tklEvent.GetState()==TklEvent.EventState.SIEGE || tklEvent.GetState()==TklEvent.EventState.IDLE) {
				// Fully clone the reward so it survives the MonthlyReward being destroyed at main menu
				Reward rewardTemp=(Reward) tklEvent.GetComponent<MonthlyReward>().reward.Clone();
				tempRewards.Add(rewardTemp);
			}						
		}		
		return tempRewards.ToArray();
	}
	
	#region Statics
	public static TklEventsManager GetInstance() {
		// Unity's null check also treats a destroyed instance as missing and searches again. It
		// returns null when none exists.
		if (!instance) {			
			instance =GameObject.FindObjectOfType(typeof(TklEventsManager)) as  TklEventsManager;
			if(!instance) {
				return null;
			}
		}
		
		return instance;
	}
	#endregion

	public void LoadAndInit(bool isNewGame, bool isTempDataExist) {
		// The held cities are counted again as the scene's settlements load.
		TklEvent.GetInstance().ClearStatic();
		// Loading comes before Init, so a battle capture is applied on top of the restored states.
		LoadData(isNewGame, isTempDataExist);
		Init(isTempDataExist);
		
	}
	public void LoadData(bool isNewGame, bool isTempDataExist) {
		if (isNewGame) {
			// A new game writes the scene's current states into the temporary save and reads them
			// back, so that save exists from then on.
			SaveData(true);
			LoadSaveData(true);			
		} else if (isTempDataExist) {
			LoadSaveData(true);
		} else {
			LoadSaveData(false);
		}
		if (OnLoadDataFinish != null) {
			// Raised after states are restored, whichever branch ran.
			OnLoadDataFinish();
		}
	}
	
	
}
