/*
 * Runs an in-game calendar. Update compares Time.time against a per-speed interval and calls
 * AddDay, which rolls over into AddWeek, AddMonth and AddYear at 7 days, 4 weeks and 12 months.
 * Along the way it counts down the days to the next declared league match, ticks unit training and
 * recruitment timers, raises day, week and month events, and shows announcements or reports
 * through the panel queue while setting Time.timeScale to 0. Initialization must run before the
 * clock starts. It restores the saved date string through SetData, applies rewards from a battle
 * the player has just returned from, and settles whether a match is declared. GetDate writes, and
 * SetData reads, one slash-separated string: year, month, week, day, days to match and the
 * declared flag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class CalendarManager : BaseManager<CalendarManager>
{
	/// <summary>
	/// Compared with the name of a queued popup in Update; on a match, that popup's
	/// LeagueAnnouncementManager.isFromNextLeague is cleared before it is shown.
	/// </summary>
	private const string LEAGUE_ANNOUNCEMENT_POPUP_NAME = "LeagueAnnouncement";
	/// <summary>
	/// A queued popup with this name always plays the plain notification sound, even while
	/// goingToBattle is set.
	/// </summary>
	private const string ANNOUNCEMENT_GO_NAME = "Announcement";
	
	/// <summary>
	/// Static, so it keeps its value across instances until ClearStaticData resets it. While true,
	/// AddDay stops the match countdown and the labels show "THE KING".
	/// </summary>
	public static bool isLeagueComplete = false;
	/// <summary>
	/// Indexed directly by the value, so GetTwoDecIntString can return 0 to 9 as two-digit text
	/// without formatting in every frame.
	/// </summary>
	private static string[] cachedFormatterString = new string[]{"00", "01", "02", "03", "04", "05", "06", "07", "08", "09"};
	/// <summary>
	/// Holds the GetDateWithoutDays key of the last week DeclareNextOpponentOrLeague acted on. A
	/// week 3 reached from both Initialization and AddWeek therefore announces only once.
	/// </summary>
	public static string declaringNextOppoOrLeagueDate = string.Empty;
	
    public GameObject countDisplay;
    public GameObject map;
    /// <summary>
    /// Awake reads indices 0 (year), 1 (month), 2 (week), 3 (date bar), 4 (next-league label) and 6
    /// (top label), so the array needs at least seven entries.
    /// </summary>
    public GameObject[] dateDisplay;
    /// <summary>
    /// Seconds of Time.time per in-game day, selected by iGameSpeed. With gameSpeed[iGameSpeed] =
    /// 2, a day passes every two seconds of scaled time.
    /// </summary>
    public float[] gameSpeed;
    public int iGameSpeed;
    public GameObject annoucement;
    public GameObject leagueAnnoucement;
    public GameObject leagueRanking;
    public GameObject leagueAward;
    public GameObject monthlyReport;
    public GameObject quest;
    public GameObject[] units;
    public GameObject recruitment;
    public GameObject recruitmentList;
    public GameObject lobbyMenu;
    public GameObject leagueMgr;
    public GameObject questManager;
    public GameObject tutorialManager;
    public GameObject EndGame;
    public GameObject kingNotification;
    /// <summary>
    /// While true, Annoucement, LeagueAnnouncement and MonthlyReport add to popUpList instead of
    /// showing at once. AddDay sets it when the recruitment search runs past zero days.
    /// </summary>
    public bool isPopUpExist;
    public bool isTutorialOn;
    public BlockLayer blockLayer;
    
    private LeagueManager _leagueManager;
    
    private int currentYear = 1810;
    private int currentMonth = 1;
    private int currentWeek = 1;
    /// <summary>
    /// Normally 1 to 7. AddDay can push it past daysInWeek for one moment before wrapping it.
    /// </summary>
    public float currentDay = 1;
    private float daysInWeek = 7;
    
    private float endTime;
    private List<GameObject> popUpList = new List<GameObject>();
    
    private string strDate = string.Empty;
    /// <summary>
    /// The day last drawn by UpdateDate. It starts at 0, so the first Update always draws the bar.
    /// </summary>
    public float tempDay = 0;
    
    public bool isMatchDeclared;
    /// <summary>
    /// Days until the declared league match. AddDay counts it down only while a match is declared
    /// and the league is incomplete. DeclareBattle reloads it from LeagueManager.GetLeague.
    /// </summary>
    public int days = 28; //next league in 28 days
    
    private string[] strSplitDate;
    /// <summary>
    /// Read from prefs in Initialization and set back to 0 at its end. While it is above 0, AddDay
    /// skips the unit and recruitment ticks and asks LeagueManager to set the battle date.
    /// </summary>
    private int isBackFromBattle = 0;
    /// <summary>
    /// Days the finished battle took. Initialization adds them in one AddDay call, then stores 0.
    /// </summary>
    public int battleDays;
    
    /// <summary>
    /// Read from prefs on return from battle. 1 applies the stored quest rewards; 0 re-declares the
    /// league match and can show the ranking.
    /// </summary>
    public int battleType;
    
	//audio
	private SoundManager _soundManager = SoundManager.GetInstance();
	
	/// <summary>
	/// PopUpControl maps 0 to the league ranking, 1 to the league reward and 2 to the monthly
	/// report.
	/// </summary>
	public int iPopUpState = -1; // -1 is normal state and no button will be pressed. 0 is announcement. 1 is monthly report
	
	//timestamp
	private string prefsCurrentDate = "CurrentDate";
	private PrefsName _prefsName = PrefsName.GetInstance();
	
	public bool isPlayVideo = false;
    
    //label string
    private UILabel _labelYear;
    private UILabel _labelMonth;
    private UILabel _labelWeek;
    private UILabel _labelNextLeague;
	private UILabel _labelNextLeagueTop;
	/// <summary>
	/// With width 1, dateBarFill runs from 0 to 1 as the week progresses.
	/// </summary>
	private float dateBarWidth = 1f;
    
    //date bar
    private GameObject dateBar;
    private float dateBarFill;
    
    //flag to indicate battle coming soon
    private bool goingToBattle = false;
    
    //check game start
    private bool isGameStart = false;
    
    /// <summary>
    /// Lets Update refresh the next-league labels once, on the first frame after Initialization.
    /// </summary>
    private bool isNextLeagueDaysInit;
    
    /// <summary>
    /// Receives the number of days added, not the day of the week, and fires after any week or
    /// month rollover from that call.
    /// </summary>
    public event OnDayPassedEvent OnDayPassed;
	public delegate void OnDayPassedEvent( int iDay );
    
    /// <summary>
    /// AddWeek passes the number of weeks added (1), while Initialization and SaveWeeklyData pass
    /// the current week number.
    /// </summary>
    public event OnWeekPassedEvent OnWeekPassed;
	public delegate void OnWeekPassedEvent( int iWeek );
	
	/// <summary>
	/// Always raised right after OnWeekPassed with the same argument, so its subscribers run after
	/// those of OnWeekPassed.
	/// </summary>
	public event LateWeekPassedDel LateWeekPassedEventHandler;
	public delegate void LateWeekPassedDel( int iWeek );
    
    public event OnMonthPassedEvent OnMonthPassed;
	public delegate void OnMonthPassedEvent( int iMonth );
	
	/// <summary>
	/// Raised by the parameterless OnInit at the end of Initialization, with the restored date.
	/// </summary>
	public event InitDel InitEventHandler;
	public delegate void InitDel( int currentYear, int currentMonth, int currentWeek, float currentDay );
	
	private GoldManager _goldManager;
	
	private RecruitmentControl _recruitmentControl;
	
	public bool isEndlessModeEnable;
	
	//shw if end game result shown before
	private bool isEndGameResultShown = false;
	
	//Quest Var, get Data
	private QuestRoyal _questRoyal;
	private QuestGolden _questGolden;
	private QuestBlades _questBlades;
	private QuestShadow _questShadow;
	private QuestControl _questControl;
	
	/// <summary>
	/// Clears every event so that destroyed subscribers are not kept, and unsubscribes from
	/// SaveLoadManager if it still exists.
	/// </summary>
	private void OnDestroy()
	{	
		OnMonthPassed = null;
		OnDayPassed = null;
		OnWeekPassed = null;
		InitEventHandler = null;
		LateWeekPassedEventHandler = null;
		
		if(BaseManager<SaveLoadManager>.Instance != null)
		{
			BaseManager<SaveLoadManager>.Instance.OnInit -= OnInit;
		}
	}
	
	/// <summary>
	/// Caches the labels and sets the singleton instance before any Initialization call reaches it.
	/// </summary>
	private void Awake()
	{
		_labelYear = dateDisplay[0].GetComponent<UILabel>();
		_labelMonth = dateDisplay[1].GetComponent<UILabel>();
		_labelWeek = dateDisplay[2].GetComponent<UILabel>();
		_labelNextLeague = dateDisplay[4].GetComponent<UILabel>();
		_labelNextLeagueTop = dateDisplay[6].GetComponent<UILabel>();
		dateBar = dateDisplay[3];
		
		_instance = this;
	}
	
	/// <summary>
	/// Order matters here. The prefs keys are chosen before SetData reads the date, and the battle
	/// days are added only after the saved date is restored.
	/// </summary>
	public void Initialization( bool isNewGame, bool isTempDataExist )
	{
		BaseManager<SaveLoadManager>.Instance.OnInit += OnInit;
		
		// A new game outside dev mode starts the objective tutorial and video, and locks the time
		// scale.
		if( isNewGame && !BaseManager<DevManager>.Instance.DevMode )
		{
			tutorialManager.GetComponent<TutorialManager>().tutorialType = TutorialType.GameObjective;
			tutorialManager.SetActive(true);
			isTutorialOn = true;
			isPlayVideo = true;
			LoadingController.GetInstance().lockTimeScale = true;
		}
		
		isGameStart = true;
        // Schedules the first day tick one interval from now.
        endTime = Time.time + gameSpeed[iGameSpeed];
        _leagueManager = LeagueManager.Instance;
        _goldManager = GoldManager.instance;
        _recruitmentControl = RecruitmentControl.instance;
        _questControl = quest.GetComponent<QuestControl>();
        
        // Must precede SetData, which reads the date from prefsCurrentDate.
        InitializePrefsName(isTempDataExist);
        isBackFromBattle = PreviewLabs.PlayerPrefs.GetInt(_prefsName.BackFromBattle());
        SetData(isNewGame, isTempDataExist);
        
        //Update Quest Pts, Gold, Kurestal - Before add day
        if (isBackFromBattle > 0)
		{
			battleType = PreviewLabs.PlayerPrefs.GetInt(_prefsName.BattleType());
			if (battleType == 1)
			{
				//Quest Update Pts, UpdateGold, Kurestal
				string questList = string.Empty;
				// Slash-separated quest record. Fields 0 type, 1 index, 3 gold, 4 kurestal, 5
				// reputation points, 6 id, 7 unique flag; field 2 is not read. An empty record
				// leaves every value at 0.
				questList = PreviewLabs.PlayerPrefs.GetString( _prefsName.TempQuestDetails() );
				string[] strSplit = questList.Split('/');
				int qType = 0;
				int qIndex = 0;
				int qId = 0;
				int qReqPts = 0;
				int qGold = 0;
				int qKurestal = 0;
				bool isUniqueQ = false;
		
				if (questList != string.Empty)
				{
					qType = int.Parse(strSplit[0]);
					qIndex = int.Parse(strSplit[1]);
					qGold = int.Parse(strSplit[3]);
					qKurestal = int.Parse(strSplit[4]);
					qReqPts = int.Parse(strSplit[5]);
					qId = int.Parse(strSplit[6]);
					isUniqueQ = bool.Parse(strSplit[7]);
				}
				QuestType questType = (QuestType)qType;
				// Rewards apply only when the index is above 0. For "1/2/x/100/5/20/7/False", 100
				// gold, 5 kurestal and 20 reputation are granted to quest type 1, and quest 7 is
				// removed.
				if (qIndex > 0)
				{
					_goldManager.UpdateGold(qGold);
					_goldManager.UpdateKurestal(qKurestal);
					switch(questType)
					{
					case QuestType.Royal:
						_questRoyal = questManager.GetComponent<QuestRoyal>();
						_questRoyal.AddReputationPoints(qReqPts);
						break;
					
					case QuestType.Golden:
						_questGolden = questManager.GetComponent<QuestGolden>();
						_questGolden.AddReputationPoints(qReqPts);
						break;
					
					case QuestType.Blade:
						_questBlades = questManager.GetComponent<QuestBlades>();
						_questBlades.AddReputationPoints(qReqPts);
						break;
						
					case QuestType.Shadow:
						_questShadow = questManager.GetComponent<QuestShadow>();
						_questShadow.AddReputationPoints(qReqPts);
						break;
					
					default:
						break;
					}
					
					// Ordinary quests are removed from the quest list. Unique ones go to
					// EventUniqueCharManager with the current month.
					if (!isUniqueQ)
					{
						_questControl.RemoveCompletedQuest(questType, qId);
					}
					else
					{
						EventUniqueCharManager.instance.CompleteQuestEvent(currentMonth);
					}
					
					//Unlock Achievements
					BaseManager<AchievementManager>.Instance.AddAchievementCount("Q1", 1);
					BaseManager<AchievementManager>.Instance.AddAchievementCount("Q2", 1);
					BaseManager<AchievementManager>.Instance.AddAchievementCount("Q3", 1);
					BaseManager<AchievementManager>.Instance.AddAchievementCount("Q4", 1);
				}
			}
		
			battleDays = PreviewLabs.PlayerPrefs.GetInt(_prefsName.BattleDays());
			if(battleType == 0)
			{
				// Forcing the flag false makes DeclareBattle(true) run, which reloads days from
				// LeagueManager before the battle days are subtracted.
				isMatchDeclared = false;
				if(!isMatchDeclared) { DeclareBattle(true); }
			}
			// Runs while isBackFromBattle is still set, so units and recruitment are not ticked.
			// Any week or month rollover still raises its events.
			AddDay(battleDays);
			battleDays = 0;
			//not really set new league days, just finding whats needed set new when going to sleep
			PreviewLabs.PlayerPrefs.SetInt(_prefsName.BattleDays(), battleDays);
		}
		
        // A league battle resumed from temp data replays the month and week events with the
        // current values and opens the league ranking.
        if (isBackFromBattle > 0 && battleType == 0 && isTempDataExist)
        {
        	iPopUpState = 0;
        	if (OnMonthPassed != null)
			{
				OnMonthPassed( currentMonth );
			}
			if( OnWeekPassed != null )
			{
				OnWeekPassed( currentWeek );
			}
			if( LateWeekPassedEventHandler != null )
			{
				LateWeekPassedEventHandler( currentWeek );
			}
            PopUpControl( iPopUpState, false );
        	isMatchDeclared = false;
        }
        
        // DeclareBattle(true) leaves the match undeclared unless the league's days are a whole
        // multiple of 28.
        if(battleType == 0 && !isLeagueComplete)
        {
	        //show next opponent if match not declared => week 3 or 4
	        //and not showing this until end of current week
	        //do not declare at the 1st week to avoid unwanted popup as league result will be shown
	        if(!isMatchDeclared) { DeclareBattle(true); }
	        //if match declared, decrease by 1 day at the start of week 1
	        else if (days <= 0) { DeclareBattle(true); }
        }
        
        //week 4, show next period
        //currentWeek got more than once when refreshAct
        if (currentWeek == 3)
        {
        	DeclareNextOpponentOrLeague();
        }
        
        // Tells CloudManager whether this load follows a battle.
        CloudManager.instance.Init( !(isBackFromBattle == 0) );
        
        // Cleared in memory and in prefs so the next load is not treated as a return from battle.
        isBackFromBattle = 0;
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.BackFromBattle(), 0);
		battleType = 0;
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.BattleType(), battleType);
		
		// Label priority: endless mode first, then a completed league, then an undeclared match.
		if(isEndlessModeEnable)
        {
			isMatchDeclared = false;
			_labelNextLeagueTop.text = "ENDLESS";
			_labelNextLeague.text = "MODE";
        }
        else if(isLeagueComplete)
        {
        	isMatchDeclared = false;
        	_labelNextLeagueTop.text = "CHALLENGE";
        	_labelNextLeague.text = "THE KING";
        }
        else if(!isMatchDeclared)
        {
        	_labelNextLeagueTop.text = "NEXT LEAGUE";
        	_labelNextLeague.text = "TBA";
        }
		
		OnInit();
	}

	private void OnInit()
	{
		if( InitEventHandler != null )
		{
			InitEventHandler( currentYear, currentMonth, currentWeek, currentDay );
		}
	}
	
	/// <summary>
	/// Temp data selects the temp date key; otherwise the actual save key is used.
	/// </summary>
	private void InitializePrefsName( bool isTempDataExist )
	{
		string gameSlot = _prefsName.GetGameSlot();
		if( isTempDataExist )
		{
			prefsCurrentDate = _prefsName.TempCurrentDate();
		}
		else
		{
			prefsCurrentDate = _prefsName.CurrentDate();
		}
	}
	
	/// <summary>
	/// Always locks the time scale. Ranking and reward open for any week, but the monthly report
	/// opens only in week 1. Values other than 0 to 2 only lock the time scale.
	/// </summary>
	public void PopUpControl( int i, bool bShowOnlyMonthlyReport )
	{
		LoadingController.GetInstance().lockTimeScale = true;
		switch (i)
		{
			case 0:
				LeagueRanking(i);
				break;
			
			case 1:
				LeagueReward(i);
				break;
			
			case 2:
				if(currentWeek != 1)
				{
					return;
				}
				if( bShowOnlyMonthlyReport )
				{
					_soundManager.PlayNotification();
				}				
				MonthlyReport(i);
				break;
		}		
	}
	
	
	/// <summary>
	/// Restarts the day interval at the current speed, which drops any progress toward the next
	/// day.
	/// </summary>
	public void ResetTime() 
	{
		endTime = Time.time + gameSpeed[iGameSpeed];
	}
	
	void Update()
	{
		// Shows only the first queued popup and then clears the whole list.
		if (popUpList.Count > 0 && !isPopUpExist)
		{
			GameObject popUp = popUpList[0];
			
			string name = popUp.name;
			if( name.Equals( ANNOUNCEMENT_GO_NAME ) )
			{
				_soundManager.PlayNotification();
			}			
			else if( goingToBattle )
			{
				_soundManager.PlayLeagueComing();
			}
			else
			{
				_soundManager.PlayNotification();
			}
			
			if( name.Equals( LEAGUE_ANNOUNCEMENT_POPUP_NAME ) )
            {
                popUp.GetComponent<LeagueAnnouncementManager>().isFromNextLeague = false;
            }
			
			// Places the popup, queues it on the panel manager and pauses the game.
			popUp.transform.localPosition = popUp.GetComponent<InitPosition>().desiredPosition;
			BaseManager<PanelManager>.Instance.AddToPanelQueue( popUp, blockLayer );
            Time.timeScale = 0;
            LoadingController.GetInstance().lockTimeScale = true;
            popUpList.Clear();
		}
		
		//to update before each day passed event fired
		if( isGameStart )
		{
			if( !isNextLeagueDaysInit )
			{
				if( !_labelNextLeague.text.Equals("TBA") ) 
				{
					_labelNextLeague.text = GetNextLeagueDays( days );
				}
				if( isEndlessModeEnable ) { _labelNextLeagueTop.text = "ENDLESS"; }
				
				isNextLeagueDaysInit = true;
			}
			
			// Adds at most one day per frame, however long the frame ran. Time.time is scaled, so
			// a time scale of 0 set by a popup freezes the calendar.
			float remainingTime = endTime - Time.time;
	
			if (remainingTime < 0)
			{
				AddDay(1);
				endTime = Time.time + gameSpeed[iGameSpeed];
			}
		}
		
		// The labels are rewritten every frame.
		_labelYear.text = currentYear.ToString();
		_labelMonth.text = GetTwoDecIntString( currentMonth );
		_labelWeek.text = GetTwoDecIntString( currentWeek );
		UpdateDate();
	}
	
	/// <summary>
	/// Returns 4 as "04" and 12 as "12". The value must not be negative, since values under 10
	/// index the cache.
	/// </summary>
	private string GetTwoDecIntString( int integer )
	{
		if( integer < 10 )
		{
			return cachedFormatterString[integer];
		}
		return integer.ToString();
	}
	
	/// <summary>
	/// Redraws only when the day changed. Day 3 gives 3/7*100 ≈ 42.86, clamped to 0..100, so
	/// dateBarFill ≈ 0.4286 at width 1; day 7 fills the bar.
	/// </summary>
	private void UpdateDate()
	{
		if (tempDay != currentDay)
		{
			float fill = (currentDay / daysInWeek) * 100;
			if( fill < 0 )
			{
				fill = 0;
			}
			else if( fill > 100 )
			{
				fill = 100;
			}
			dateBarFill = dateBarWidth * fill * 0.01f;
			DateBarControl dateBarControl = dateBar.GetComponent<DateBarControl>();
			dateBarControl.isUpdate = true;
			if(currentDay == 1)
			{
				dateBarControl.isDayOne = true;
			}
			dateBarControl.dateBarValue = dateBarFill;
			tempDay = currentDay;
		}
	}
	
	/// <summary>
	/// -1 gives "TBA", 0 gives "0 Day", 1 gives "1 Day" and 5 gives "5 Days". Endless mode replaces
	/// the text with "MODE", and a completed league with "THE KING".
	/// </summary>
	private string GetNextLeagueDays(int days)
	{
		StringBuilder sbForDay = new StringBuilder();
		string nLeagueDays = string.Empty;
		if( days < 0 )
		{
			sbForDay.Append("TBA");
		}
		else if( days <= 1 )
		{
			sbForDay.Append( days.ToString() );
			sbForDay.Append( " Day" );
		}
		else
		{
			sbForDay.Append( days.ToString() );
			sbForDay.Append( " Days" );
		}
		
		if(isEndlessModeEnable)
		{
			sbForDay = new StringBuilder();
			sbForDay.Append( "MODE" );
		}
		else if(isLeagueComplete)
		{
			sbForDay = new StringBuilder();
			sbForDay.Append( "THE KING" );
		}
		
		nLeagueDays = sbForDay.ToString();

		return nLeagueDays;
	}
	
	public void AddDay(int iDay)
	{
		currentDay += iDay;
		// The countdown runs only while days is at least 0. With days at 3, AddDay(5) leaves -2,
		// which shows "TBA", and later calls no longer change it.
		if(days >= 0 && isMatchDeclared && !isLeagueComplete)
		{
			days = days - iDay;
			// Kept in step with the LeagueManager static so it sees the same countdown.
			LeagueManager.daysB4Match = days;
					
			if(isBackFromBattle > 0)
			{
				_leagueManager.SetBattleDate();
			}
			
			_labelNextLeague.text = GetNextLeagueDays( days );
		}
		else if(isEndlessModeEnable)
		{
			_labelNextLeagueTop.text = "ENDLESS";
			_labelNextLeague.text = "MODE";
		}
		else if(isLeagueComplete)
		{
			_labelNextLeague.text = "THE KING";
		}
		
		// Daily upkeep: training units advance their training, idle units gain one idle day, and
		// slots without unit data are skipped.
		if(isBackFromBattle <= 0)
		{
			foreach(GameObject go in units)
			{
				LobbyUnitManager lUm = go.GetComponent<LobbyUnitManager>();
				if(lUm.unitData != null)
				{
					bool isInTraining = false;
					isInTraining = lUm.unitData.IsInTraining;
					if(isInTraining)
					{
						lUm.UpdateTrainingDays();
					}
					else
					{
						lUm.UpdateUnitDataIdleDays(1);
					}
				}
			}
			
			bool isSearch = false;
			isSearch = RecruitmentControl.isSearching;
			// A search that runs below zero days sets isPopUpExist, so later popups wait in
			// popUpList.
			if(isSearch)
			{
				RecruitmentControl.recruitmentDays--;
				if(RecruitmentControl.recruitmentDays < 0)
				{
					isPopUpExist = true;
				}
			}
			
			bool isRecruitAvail = false;
			isRecruitAvail = RecruitmentListControl.isRecruitmentAvail;
			// The recruitment list resets when its days left reach exactly 0.
			if(isRecruitAvail)
			{
				RecruitmentListControl.daysLeft--;
				if(RecruitmentListControl.daysLeft == 0)
				{
					recruitmentList.GetComponent<RecruitmentListControl>().Reset();
				}
			}
		}
		
		// Fires only when the countdown lands exactly on 0, and opens the battle announcement.
		if(days == 0 && isMatchDeclared && !isLeagueComplete)
		{
			goingToBattle = true;
			Annoucement(true);
		}
		
		// Subtracts one week per call: day 6 plus 4 battle days gives 10, stored as 3. UpdateDate
		// runs first, so the bar shows the wrapped day before the week events fire.
		if (currentDay > daysInWeek)
		{
			currentDay = currentDay - daysInWeek;
			UpdateDate();
			AddWeek(1);
		}
		
		if (OnDayPassed != null)
		{
			OnDayPassed( iDay );
		}
	}
    
    /// <summary>
    /// Acts once per year-month-week key. A declared match gets a next-opponent announcement.
    /// Otherwise, unless the league is complete, days are adjusted, the match is declared without
    /// the 28-day check, and the league announcement opens.
    /// </summary>
    private void DeclareNextOpponentOrLeague()
    {
    	
    	if( declaringNextOppoOrLeagueDate == string.Empty || !declaringNextOppoOrLeagueDate.Equals( GetDateWithoutDays() ) )
    	{
	    	if(isMatchDeclared && !isLeagueComplete)
	    	{
	    		Annoucement(false);
	    	}
	    	else if(!isLeagueComplete)
	    	{
	    		CheckDaysB4MatchUpdate();
	    		DeclareBattle(false);
	    		LeagueAnnouncement();
	    	}
	    	
	    	declaringNextOppoOrLeagueDate = GetDateWithoutDays();
    	}
    }
    
    /// <summary>
    /// Year, month and week joined by spaces; for example, 1810, month 3, week 3 gives "1810 3 3".
    /// </summary>
    public string GetDateWithoutDays()
    {
    	StringBuilder strBuilder = new StringBuilder();
    	string strBlank = " ";
    	strBuilder.Append( currentYear );
    	strBuilder.Append( strBlank );
    	strBuilder.Append( currentMonth );
    	strBuilder.Append( strBlank );
    	strBuilder.Append( currentWeek );
    	
    	return strBuilder.ToString();
    }
    	
	/// <summary>
	/// Week 3 is checked before the wrap, and week 5 becomes week 1 of the next month. The temp
	/// save therefore runs after any rollover and records the new date.
	/// </summary>
	private void AddWeek(int iWeek)
	{
		currentWeek += iWeek;
		
		//week 4, show next period
        //currentWeek got more than once when refreshAct
        if (currentWeek == 3)
        {
        	DeclareNextOpponentOrLeague();
        }

        if (currentWeek > 4)
        {
            currentWeek = 1;
			AddMonth(1);
        }
        
		BaseManager<SaveLoadManager>.Instance.SaveTempData();
        
        if (OnWeekPassed != null)
        {
        	OnWeekPassed( iWeek );
        }
        if( LateWeekPassedEventHandler != null )
		{
			LateWeekPassedEventHandler( iWeek );
		}
	}
	
	/// <summary>
	/// Month 13 becomes month 1 of the next year. The monthly report opens because AddWeek has
	/// already set the week to 1. Quests are reloaded for the new month even while goingToBattle is
	/// set.
	/// </summary>
	private void AddMonth(int iMonth)
	{
		currentMonth += iMonth;
		
		if (currentMonth > 12)
		{
			currentMonth = 1;
			AddYear(1);
		}
		
		if( !goingToBattle )
		{
			if (OnMonthPassed != null)
	        {
	        	OnMonthPassed( currentMonth );
	        }
			PopUpControl(2, true);
		}
		
		_questControl.LoadQuestList(currentMonth, currentWeek, false, true);

		if(days >= 0 && isMatchDeclared && !isLeagueComplete && isBackFromBattle > 0)
		{
			_leagueManager.SetBattleDate();
		}
	}
	
	/// <summary>
	/// The exact comparisons make each unit unlock fire once, as the year first reaches 1811 and
	/// then 1812.
	/// </summary>
	private void AddYear(int iYear)
	{
		currentYear += iYear;
		if (currentYear == 1811)
		{
			_recruitmentControl.AddYear2Units();
		}
		else if (currentYear == 1812)
		{
			_recruitmentControl.AddYear3Units();
		}
	}
	
	/// <summary>
	/// Plays its sound at once. If the popup is queued, Update plays a sound again when it shows
	/// the popup.
	/// </summary>
	private void Annoucement(bool toBattle)
	{
		if( toBattle )
		{
			_soundManager.PlayLeagueComing();
		}
		else
		{
			_soundManager.PlayNotification();
		}
		AnnouncementManager annM = annoucement.GetComponent<AnnouncementManager>();
		annM.isFromNextLeague = false;
		annM.isToBattle = toBattle;
		if (isPopUpExist)
		{
			popUpList.Add(annoucement);
		}
		else
		{
			annoucement.transform.localPosition = annoucement.GetComponent<InitPosition>().desiredPosition;
			BaseManager<PanelManager>.Instance.AddToPanelQueue( annoucement, blockLayer );
		}
		Time.timeScale = 0;
        LoadingController.GetInstance().lockTimeScale = true;
	}
	
	/// <summary>
	/// Ranking points are reset and the sound plays only when the popup shows at once. A queued
	/// league announcement gets neither here.
	/// </summary>
	private void LeagueAnnouncement()
	{
		if (isPopUpExist)
		{
			popUpList.Add(leagueAnnoucement);
		}
		else
		{
			
			//added 20150602 - if new league declared, will reset ranking pts
			_soundManager.PlayNotification();
			_leagueManager.ResetRankingPoints();
			leagueAnnoucement.GetComponent<LeagueAnnouncementManager>().isFromNextLeague = false;
			leagueAnnoucement.transform.localPosition = leagueAnnoucement.GetComponent<InitPosition>().desiredPosition;
			BaseManager<PanelManager>.Instance.AddToPanelQueue( leagueAnnoucement, blockLayer );
		}
		Time.timeScale = 0;
        LoadingController.GetInstance().lockTimeScale = true;
	}
	
	/// <summary>
	/// Goes straight to the panel queue and bypasses popUpList; PopUpControl has already locked the
	/// time scale.
	/// </summary>
	private void LeagueRanking(int jPopUpState)
	{
		leagueRanking.GetComponent<RankingManager>().iPopUpStat = jPopUpState;
		leagueRanking.transform.localPosition = leagueRanking.GetComponent<InitPosition>().desiredPosition;
		BaseManager<PanelManager>.Instance.AddToPanelQueue( leagueRanking, blockLayer );
		Time.timeScale = 0;
	}
	
	private void LeagueReward(int jPopUpState)
	{
		leagueAward.GetComponent<LeagueRewardManager>().iPopUpStat = jPopUpState;
		leagueAward.transform.localPosition = leagueAward.GetComponent<InitPosition>().desiredPosition;
		BaseManager<PanelManager>.Instance.AddToPanelQueue( leagueAward, blockLayer );
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// Refreshes the gold manager's TP before the report reads it.
	/// </summary>
	private void MonthlyReport(int jPopUpState)
	{
		_goldManager.refreshTP();
		monthlyReport.GetComponent<MonthlyReportManager>().iPopUpStat = jPopUpState;
		if (isPopUpExist)
		{
			popUpList.Add(monthlyReport);
		}
		else
		{
			monthlyReport.transform.localPosition = monthlyReport.GetComponent<InitPosition>().desiredPosition;
			BaseManager<PanelManager>.Instance.AddToPanelQueue( monthlyReport, blockLayer );
		}
		Time.timeScale = 0;
		LoadingController.GetInstance().lockTimeScale = true;
	}
	
	/// <summary>
	/// On day 4, the match countdown is reduced by 3, the days already spent this week. Day 1 needs
	/// no change.
	/// </summary>
	private void CheckDaysB4MatchUpdate()
	{
		if(currentDay != 1)
		{
			//when change week => 1
			//days need -1 first
			//then will set days2Match
			int actDay = 0;
			actDay = (int)currentDay - 1;
			_leagueManager.AdjustDaysBeforeMatch(actDay);
		}
		
	}
	
	//check if needs to push next match to the next league
	private void DeclareBattle(bool checkPostpone)
	{
		days = _leagueManager.GetLeague();
		// 28 and 56 declare the match, while 30 leaves 30 % 28 = 2, which shows "TBA". A negative
		// value keeps its sign under %, so -5 is declared and shows "-5 Day".
		if(checkPostpone)
		{
			//Added 20150625 - postpone match due to webs
			//< 28 the declearbattle in next month still increment by -1, check in next 28 days
			float k = 28f;
			float kRemain = 0;
			kRemain = days % k;
			if( kRemain > 0 )
			{
				_labelNextLeague.text = "TBA";
				isMatchDeclared = false;
			}
			else
			{
				if( days <= 1 ) {
						_labelNextLeague.text = days.ToString() + " Day";
					}
					else {
						_labelNextLeague.text = days.ToString() + " Days";
					}
				isMatchDeclared = true;
			}
		}
		else
		{
			if( days <= 1 ) {
				_labelNextLeague.text = days.ToString() + " Day";
			}
			else {
				_labelNextLeague.text = days.ToString() + " Days";
			}
			isMatchDeclared = true;
		}
	}
	
	public void ResetMatch()
	{
		isMatchDeclared = false;
	}
	
	public int GetCurrentYear()
	{
		return currentYear;
	}
	
	/// <summary>
	/// For example "1810/3/2/5/12/True", the format SetData parses back.
	/// </summary>
	public string GetDate()
	{
		string strBlank = "/";
		StringBuilder sbForDate = new StringBuilder();
		sbForDate.Append( currentYear.ToString() );
		sbForDate.Append( strBlank );
		sbForDate.Append( currentMonth.ToString() );
		sbForDate.Append( strBlank );
		sbForDate.Append( currentWeek.ToString() );
		sbForDate.Append( strBlank );
		sbForDate.Append( currentDay.ToString() );
		sbForDate.Append( strBlank );
		sbForDate.Append( days.ToString() );
		sbForDate.Append( strBlank );
		sbForDate.Append( isMatchDeclared.ToString() );
		
		return sbForDate.ToString();
	}
	
	//intialize current year, month, week and day
	private void SetData( bool isNewGame, bool isTempDataExist )
	{
		//get date 1810/1/1/1
		strDate = PreviewLabs.PlayerPrefs.GetString(prefsCurrentDate);
		strSplitDate = strDate.Split('/');
		
		//convert it to a list
		if(strDate != string.Empty)
		{
			// The stored string needs all six fields, and bool.Parse accepts the "True" or "False"
			// that GetDate writes. An empty string keeps the defaults: 1810, month 1, week 1, day
			// 1, 28 days and no declared match.
			for( int i = 0; i < 6; i++ )
			{
				if( i == 0 )
				{
					currentYear = int.Parse(strSplitDate[i]);
				}
				else if( i == 1 )
				{
					currentMonth = int.Parse(strSplitDate[i]);
				}
				else if( i == 2 )
				{
					currentWeek = int.Parse(strSplitDate[i]);
				}
				else if( i == 3 )
				{
					currentDay = int.Parse(strSplitDate[i]);
				}
				else if( i == 4 )
				{
					days = int.Parse(strSplitDate[i]);
				}
				else
				{
					isMatchDeclared = bool.Parse(strSplitDate[i]);
				}
			}
			
			//to load quest and event after set qCurrentMonth
			if((currentYear >= 1810 && currentMonth >= 2) || currentYear > 1810)
			{
				_questControl = quest.GetComponent<QuestControl>();
				_questControl.LoadQuestList(currentMonth, currentWeek, isTempDataExist, false);
			}
		}

        //show next opponent on first load after game
       	//11 Aug 2014 - when league competition start, skip all println, just show league reward when league finish
        if(!isTempDataExist && !isNewGame)
        {
        	
        	int matchCount = _leagueManager.currentMatch;
        	if(!isLeagueComplete)
        	{
	        	if(!isMatchDeclared && matchCount == 0 )
		        {
		            
		            if(currentWeek == 1)
				    {
				    	iPopUpState = 0;
				    	PopUpControl( iPopUpState, false );
				    }
		        }
		        else if(isMatchDeclared)
		        {
		        		//In ACT: 1st Monthly Report (MR), 2nd Next Opponent (NO), 3rd MR, 4th Result/No NO
		        		//if OutAct: 1st MR, 2nd Result/NO, 3rd No Announcemnt
		        	if(matchCount == 0)
	        		{
	        			if(currentWeek == 1) 
			        	{
							PopUpControl( 2, true );
			        	}
	        		}
	        		else if(matchCount > 0)
	        		{
	        			if(currentWeek != 3)
	        			{
		        			iPopUpState = 0;
					    	PopUpControl( iPopUpState, false );
	        			}
	        		}	
		        }
        	}
        	else
        	{
        		if( currentWeek == 1 && currentDay == 1 )
        		{
        			PopUpControl( 2, true );
        		}
        	}
        }

        isEndGameResultShown = !(PreviewLabs.PlayerPrefs.GetInt(_prefsName.EndGameResultShown())==0);
	}
	
	/// <summary>
	/// Writes the date and the current monthly tip index under the temp keys.
	/// </summary>
	public void SaveTempData()
	{
		//monthly Tips
		string strTemp = GetDate();
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempCurrentDate(), strTemp);
		int	iTips = 0;
		iTips = monthlyReport.GetComponent<MonthlyReportManager>().iRandomTips;
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempMonthlyTipsMsg(), iTips);
	}
	
	/// <summary>
	/// The date comes from live state, not from the temp key, while the tip index is copied from
	/// its temp key.
	/// </summary>
	public void SaveTempDataIntoActualData()
	{
		PreviewLabs.PlayerPrefs.SetString(_prefsName.CurrentDate(), GetDate());
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.MonthlyTipsMsg(), PreviewLabs.PlayerPrefs.GetInt(_prefsName.TempMonthlyTipsMsg()));
	}
	
	/// <summary>
	/// Dev mode forces index 3, so gameSpeed needs at least four entries. The new speed applies
	/// from the next scheduled day.
	/// </summary>
	void ChangeGameSpeed(int gameSpeed)
	{
		iGameSpeed = gameSpeed;
		if(BaseManager<DevManager>.Instance.DevMode)
		{
			iGameSpeed = 3;
		}
	}
	
	//checking the other battle battleDays required
	public bool CheckAvailabilityForOtherBattle( int iBattleDaysReq )
	{
		if( !isLeagueComplete && iBattleDaysReq >= days )
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// In endless mode, the king notification opens until the end-game result is marked as shown.
	/// </summary>
	private void OnInit( GameObject go, bool isTempDateExist )
	{
		if(isEndlessModeEnable && !isEndGameResultShown)
		{
			kingNotification.GetComponent<EventLancerControl>().kingState = EventLancerControl.KingState.AfterBattle;
			BaseManager<PanelManager>.Instance.AddToPanelQueue( kingNotification, blockLayer );
		}
	}
	
	/// <summary>
	/// Replays the week events with the current week number without advancing the date.
	/// </summary>
	public void SaveWeeklyData()
	{
		if (OnWeekPassed != null)
        {
        	OnWeekPassed( currentWeek );
        }
        if( LateWeekPassedEventHandler != null )
		{
			LateWeekPassedEventHandler( currentWeek );
		}
	}
	
	/// <summary>
	/// Resets only isLeagueComplete; declaringNextOppoOrLeagueDate keeps its value.
	/// </summary>
	public void ClearStaticData()
	{
		isLeagueComplete = false;
	}
}
