/*
 * Runs one map settlement's state machine, which drives its icon, clickability, siege countdown,
 * rewards and a shared count of held cities. SetState moves between the five states, swaps the
 * sprite suffix and toggles the collider through IsEnabled. After a change it raises
 * OnStateChange. While in SIEGE, the settlement listens to calendar days, and OnDayPassed counts
 * down to SIEGED, which hands over to AVAILABLE. ToString writes the comma record that
 * TklEventData parses back.
 */
using UnityEngine;
using System.Collections.Generic;

public class TklEvent : MonoBehaviour {

	public delegate void OnStateChangeEvent(GameObject go, EventState cityState);
	public event OnStateChangeEvent OnStateChange;
	/// <summary>
	/// Static, so every settlement shares it. It goes up when a city first becomes IDLE or is
	/// loaded besieged, and down when a lost city returns to AVAILABLE.
	/// </summary>
	private static int _captureCityCount = 0;
	
	public enum EventState
	{
		UNAVAILABLE,
		AVAILABLE,
		IDLE,
		SIEGE,
		SIEGED,
	};

	
	public bool isSieged=false;

	// Default siegeDuration
	[SerializeField] private int siegeDuration=30;
	/// <summary>
	/// Days left in the current siege. It is set to siegeDuration on entering SIEGE and lowered by
	/// OnDayPassed.
	/// </summary>
	private int currentSiegeDuration=0;	
	/// <summary>
	/// Successful defences, counted on each SIEGE to IDLE change. It is written as the last field
	/// of ToString.
	/// </summary>
	private int defendBuildingCount=0;
	[SerializeField] private string capturedIconName="map_icon_settlement_town";
	protected EventState currentState;

	protected UIButton thisUIButton;
	protected UISprite thisUISprite;	
	private bool _isEnabled;
	private static TklEvent instance;
	
	#region Getter and Setter
	public static int CaptureCityCount{
		get {
			// Clamps a negative count to zero and stores the clamp, so readers never see a value
			// below zero.
			if (_captureCityCount<0) {
				_captureCityCount=0;
			}

			return _captureCityCount;
		}
	}

	public bool IsEnabled {
		get {
			return _isEnabled;
		}

		set {
			// The collider is toggled with the flag so a disabled settlement gets no raycast hits.
			_isEnabled=value;
			this.collider.enabled=value;
		}
	}
	#endregion
	#region Unity Methods
	void OnDestroy() {
		// Drops every subscriber so the destroyed settlement keeps no references to its listeners.
		OnStateChange=null;
	}
	
	void Awake () {
		// Looks the parts up only when either is missing. GetUISprite looks the sprite up again if
		// it is still null.
		if (thisUIButton==null || thisUISprite==null)
		{
			thisUIButton = this.GetComponent<UIButton>();			
			thisUISprite = GetComponentInChildren<UISprite>();
		}
	}
	
	void Reset () {

		// Unity calls Reset in the editor when the component is added or reset, so the references
		// are filled in before play.
		thisUIButton = this.GetComponent<UIButton>();		
		thisUISprite = GetComponentInChildren<UISprite>();
	}
	#endregion

	void OnDayPassed(int days) {
		// Example: with 3 days left, passing 2 days leaves 1 and the label shows 1. The next day
		// reaches 0, which is clamped and ends the siege as SIEGED.
		currentSiegeDuration-=days;
		// Update siegeDurationLabel
		IndicatorController iController=BaseManager<IndicatorController>.Instance;		
		iController.UpdateCountDownLabel(currentSiegeDuration);		
		if(currentSiegeDuration<=0) {
			currentSiegeDuration=0;
			SetState(EventState.SIEGED, false);
		}

	}
	/// <summary>
	/// Sets the state of the current event. Return false if nothing changed.
	/// </summary>
	/// <returns><c>true</c>, if state was set, <c>false</c> otherwise.</returns>
	/// <param name="currentState">Current state.</param>
	public virtual bool SetState(EventState currentState, bool isLoadingData=false)
	{
		// Read before the switch so IDLE can pay its reward. SIEGE replaces it with the result of
		// UpdateSiegeData.
		SiegeData siegeData=GetComponent<SiegeData>();
		switch (currentState)
		{
		case EventState.UNAVAILABLE:
			GetUISprite().spriteName = capturedIconName+"_unav";
			IsEnabled=false;
			break;
		case EventState.AVAILABLE:
			
			
			// A settlement that is held (IDLE) or under siege (SIEGE) refuses AVAILABLE. It
			// returns false with no state change and no event.
			if (this.currentState==EventState.SIEGE || this.currentState==EventState.IDLE ) {
				return false;
			}
			
			GetUISprite().spriteName = capturedIconName+"_av";
			IsEnabled=true;
			// Arriving from SIEGED means a held city was lost, so the shared count drops.
			if(SiegeBuildingHelper.GetSiegeBuildingType(this.gameObject.name)==SiegeBuildingType.City && this.currentState==EventState.SIEGED) {
				_captureCityCount--;
			}

			// Coming from SIEGED keeps the existing SiegeData. Any other route loads the default
			// siege prototype.
			if(this.currentState!=EventState.SIEGED) {
				UpdateSiegeData(SiegeManager.Type.DefaultSiege);
			}
			break;
		case EventState.IDLE:
			isSieged=false;
			GetUISprite().spriteName = capturedIconName+"_idle";
			IsEnabled=false;
			
			// Only an entry from a state other than IDLE or SIEGE counts, so a defended city and a
			// repeated IDLE are not counted twice.
			if(SiegeBuildingHelper.GetSiegeBuildingType(this.gameObject.name)==SiegeBuildingType.City && this.currentState!=EventState.IDLE && this.currentState!=EventState.SIEGE) {
				_captureCityCount++;
			}
			// Send out reward						
			if(!isLoadingData) {
				Reward reward = siegeData.reward;
				GoldManager.instance.UpdateGold(reward.gold);
				GoldManager.instance.UpdateKurestal(reward.kurestal);
				GoldManager.instance.UpdateTP(reward.trainingPoint);
			}
			// SIEGE to IDLE is a defence. It detaches the indicator, stops the day countdown,
			// counts the defence and adds to two achievements.
			if( this.currentState==EventState.SIEGE ) {
				IndicatorController iController2=BaseManager<IndicatorController>.Instance;
				iController2.Detach();
				BaseManager<CalendarManager>.Instance.OnDayPassed-=OnDayPassed;
				defendBuildingCount++;	
			
				BaseManager<AchievementManager>.Instance.AddAchievementCount("C4",1);
				BaseManager<AchievementManager>.Instance.AddAchievementCount("C5",1);
			}
			
			break;
		case EventState.SIEGE:
			// Siege effect, animation
			IndicatorController iController=BaseManager<IndicatorController>.Instance;
			iController.AttachTo(this.gameObject);
			iController.UpdateCountDownLabel(siegeDuration);
		
			GetUISprite().spriteName = capturedIconName+"_siege";
			// Every entry restarts the full countdown. When loading, LoadSaveData then overwrites
			// it through SetCurrentSiegeDuration.
			currentSiegeDuration=siegeDuration;

			// Guards against subscribing twice when SIEGE is set again while already besieged.
			if (this.currentState != EventState.SIEGE) {
				BaseManager<CalendarManager>.Instance.OnDayPassed+=OnDayPassed;
			}
			
			// A held city loaded while besieged counts as held; a defence (SIEGE to IDLE) does not count it again.
			if(isLoadingData && this.currentState!=EventState.SIEGE && SiegeBuildingHelper.GetSiegeBuildingType(this.gameObject.name)==SiegeBuildingType.City) {
				_captureCityCount++;
			}
			// Update the derived class siege data
			siegeData=UpdateSiegeData(SiegeManager.Type.EnemySiege);
			// For a live siege the enemy strength is taken from the player's units. When loading,
			// LoadSaveData restores the saved value instead.
			if(!isLoadingData) {
				siegeData.battleUnitsData.siegeUnitTotalStats=GetSiegeUnitAverageStats();
			}
			IsEnabled=true;
			break;
		case EventState.SIEGED:
			IndicatorController iController3=BaseManager<IndicatorController>.Instance;
			iController3.Detach();
			// Marking SIEGED first lets the nested AVAILABLE call pass its SIEGE guard and take
			// the lost-city branch. The early return leaves the sprite, the final state and the
			// event to that nested call.
			this.currentState=EventState.SIEGED;
			SetState(EventState.AVAILABLE);	
			
			BaseManager<CalendarManager>.Instance.OnDayPassed-=OnDayPassed;
			return true;
		}

		// Runs after the sprite name changes so the new icon gets its own pixel size.
		thisUISprite.MakePixelPerfect ();		
		this.currentState = currentState;
		
		if (OnStateChange!=null) {
			// Listeners receive the new state. TklEventGroup counts IDLE as a capture.
			OnStateChange( this.gameObject, currentState );
		}
		return true;
	}	

	/// <summary>
	/// Adds a SiegeData if none exists and fills it from the prototype found by object name and
	/// type. If no prototype is found, it logs and returns the data unchanged.
	/// </summary>
	public SiegeData UpdateSiegeData(SiegeManager.Type type) {
		SiegeData siegeData=null;
		SiegeDataPrototype siegeDataPrototype=null;		
		siegeData=GetComponent<SiegeData>();

		// If only add it, in update case, you dont have to add siegeData
		if(siegeData==null) {	 
			siegeData=this.gameObject.AddComponent<SiegeData>();
		}
		
		siegeDataPrototype=BaseManager<SiegeManager>.Instance.GetSiegeDataPrototype(this.name, type);

		if(siegeDataPrototype==null) {
			Debug.Log(this.gameObject+"a variable is null.");
		} else {
			siegeData.Populate(siegeDataPrototype);
		}
		return siegeData;
	}
	protected UISprite GetUISprite() {
		if (this.thisUISprite==null) {
			thisUISprite= GetComponentInChildren<UISprite>();
			return thisUISprite;
		}
		return this.thisUISprite;
	}

	private UIButton GetUIButton() {
		if(this.thisUIButton==null) {
			thisUIButton=this.GetComponent<UIButton>();
			return thisUIButton;
		}
		return this.thisUIButton;
	}

	public EventState GetState(){
		return currentState;
	}

	public override string ToString() {		
		
		// Stats default to -1 when not sieged or when there is no SiegeData. LoadSaveData reads -1
		// as having no enemy siege data.
		int tempStats=-1;
		if(isSieged){
			if(GetComponent<SiegeData>()!=null) {
				tempStats=GetComponent<SiegeData>().battleUnitsData.siegeUnitTotalStats;
			}
		}
		// Writes five fields: name, state, days left, enemy stats and defences, for example
		// "name,SIEGE,12,45,1".
		return gameObject.name + ","+ currentState.ToString() + "," + currentSiegeDuration + "," + tempStats + "," + defendBuildingCount;
	}

	

	
	public void SetCurrentSiegeDuration(int currentSiegeDuration) {
		this.currentSiegeDuration=currentSiegeDuration;
		// The countdown label changes only for an active siege with days remaining.
		if(GetState()==TklEvent.EventState.SIEGE && currentSiegeDuration!=0) {
			IndicatorController iController=BaseManager<IndicatorController>.Instance;
			// Update siegeDurationLabel
			iController.UpdateCountDownLabel(currentSiegeDuration);
		}
	}

	// Set enemy stats at this case
	private int GetSiegeUnitAverageStats() {
		// Setting isSieged here makes ToString write the computed stats. Integer average: totals
		// of 10, 20 and 25 give 55/3 = 18. An empty list returns 0.
		isSieged=true;
		List<Unit> battleUnitsTemp=PlayerManager.playerBattleUnits;
		int total=0;
		
		if(battleUnitsTemp.Count==0) {
			Debug.Log("battleUnit is 0, please checked. ");				
		}
		
		
		foreach (Unit unit in battleUnitsTemp) {
			
			total+=unit.GetTotalStats();
		}	
		
		if(battleUnitsTemp.Count==0) {			
			
			Debug.Log(this.gameObject+ " Battle units not suspose to be zero.");
			return 0;
		}
		
		
		return total/battleUnitsTemp.Count; 
	}
	#region Statics
	public void ClearStatic() {
		// An instance method that resets the shared static counter, so any instance can be used to
		// call it.
		_captureCityCount=0;
	}
	public static TklEvent GetInstance() {
		if (instance==null) {
			// Caches the first TklEvent found in the scene. It is used to reach the static
			// helpers.
			instance =GameObject.FindObjectOfType(typeof(TklEvent)) as  TklEvent;
		}
		
		return instance;
	}
	#endregion
}

[System.Serializable]
public class TklEventData
{

	public string eventName;
	public TklEvent.EventState state;	
	public int siegeDuration;
	public int enemySiegeAverageStats;
	public int defendBuildingCount;

	public TklEventData (string eventRawData)
	{
		// Expects at least five comma fields. Enum.Parse and int.Parse throw on a bad state name
		// or a bad number.
		string[] eventDatas = eventRawData.Split (',');
		eventName = eventDatas[0];
		state = (TklEvent.EventState) System.Enum.Parse(typeof(TklEvent.EventState), eventDatas[1]);
		siegeDuration=int.Parse(eventDatas[2]);
		enemySiegeAverageStats=int.Parse(eventDatas[3]);
		defendBuildingCount=int.Parse(eventDatas[4]);
	}

	public override string ToString ()
	{
		// Writes only the name and the state.
		return eventName+","+state.ToString();
	}
}
