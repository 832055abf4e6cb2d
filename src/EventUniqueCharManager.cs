/*
 * Schedules timed map events for a calendar-driven game: unique recruitable characters,
 * dungeon-boss recruits, a rotating black market, a king's challenge, a quest event that only
 * appears in odd months, and two rate-us prompts. Initialization and InitializeDungeonBosses pick
 * the pref key names, load completion flags and day counters, and show again whatever was active.
 * After that, the calendar's day and month events and the dungeon's progress event drive every
 * change. Each event runs the same cycle: a trigger activates it, OnDayPassed adds elapsed days,
 * and at eventDurationDay it is marked completed and hidden. State lives in public statics shared
 * with other classes; SaveTempData writes it to Temp keys and SaveTempDataIntoActualData copies
 * those keys to the permanent ones.
 */
using UnityEngine;
using System.Collections.Generic;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Scene component reached through the static instance; the last one woken becomes instance.
/// Callers should run InitializeDungeonBosses and Initialization before relying on the statics,
/// because only those methods load the persisted flags and subscribe to the dungeon and calendar
/// events.
/// </summary>
public class EventUniqueCharManager : MonoBehaviour
{
    /// <summary>
    /// Map objects for each event. The code only switches them on and off with SetActiveRecursively
    /// and, for some, hands them to MapTweeningManager, so each must be assigned in the inspector
    /// before its event can fire.
    /// </summary>
    public GameObject uniCharLancer;
	public GameObject uniCharSpearman;
	public GameObject uniCharSage;
	public GameObject uniCharCleric;
	public GameObject uniCharRanger;
	public GameObject uniCharHunter;
	public GameObject uniCharThief;
	public GameObject kingsFight;
	public GameObject BlackMarketGoldenScale;
	public GameObject BlackMarketShadowCorps;
	public GameObject uniBossBattleMage;
	public GameObject uniBossChampion;
	public GameObject uniBossJavelineer;
	public GameObject uniBossPhantom;
	public GameObject uniBossRoyalGuard;
	public GameObject uniAndroidGuy;
	/// <summary>
	/// Only its child named Background is used; KingBuildingStateControl swaps that child's
	/// UISprite name according to KingState.
	/// </summary>
	public Transform kingBuilding;
	public GameObject questEvent;
	public GameObject rateUs;
	/// <summary>
	/// Sources of event quests. OnMonthPassed pools their GetEventQuesList results, and
	/// InsertQuestEventDetails asks one of them, chosen by saved quest id 0–3, for a single quest
	/// by PkId.
	/// </summary>
	public QuestRoyal _questRoyal;
	public QuestGolden _questGolden;
	public QuestBlades _questBlades;
	public QuestShadow _questShadow;
    /// <summary>
    /// Days an activated character or boss stays before OnDayPassed marks it completed. The black
    /// market uses eventDurationDay - 7, so with 14 it closes after 7 counted days.
    /// </summary>
    public int eventDurationDay = 14;
    /// <summary>
    /// Number of OnDayPassed calls the black market waits while closed before it may open again. It
    /// is set when a market opens and counted down by one per call after that market closes.
    /// </summary>
    public int eventInterval = 28;
    /// <summary>
    /// Visibility flags, true while an event's map object is shown. They are not read from prefs:
    /// on load they come back either from their static values in the same session or through the
    /// Activate calls that Initialization makes for day counters above zero.
    /// </summary>
    public static bool isLancerEnable = false;
    public static bool isSpearmanEnable = false;
	public static bool isSageEnable = false;
	public static bool isClericEnable = false;
	public static bool isRangerEnable = false;
	public static bool isHunterEnable = false;
	public static bool isThiefEnable = false;
	public static bool isKingEnable = false;
	public static bool isDragonEnable = false;
	public static bool isBMGoldenScaleEnable = false;
	public static bool isBMShadowCorpsEnable = false;
	public static bool isBattleMageEnable = false;
	public static bool isChampionEnable = false;
	public static bool isJavelineerEnable = false;
	public static bool isPhantomEnable = false;
	public static bool isRoyalGuardEnable = false;
	public static bool isQuestEventEnable = false;
	public static bool isAndroidGuyEnable = false;
	/// <summary>
	/// Completion flags. Once a flag is set, OnDayPassed never activates that character or boss
	/// again. The flags are loaded from prefs at start and written back as 1 to the Temp keys when
	/// an event times out or its character is recruited.
	/// </summary>
	public static bool isLancerCompleted = false;
	public static bool isSpearmanCompleted = false;
	public static bool isSageCompleted = false;
	public static bool isClericCompleted = false;
	public static bool isRangerCompleted = false;
	public static bool isHunterCompleted = false;
	public static bool isThiefCompleted = false;
	public static bool isKingCompleted = false;
	public static bool isDragonCompleted = false;
	public static bool isBMGoldenScaleCompleted = false;
	public static bool isBMShadowCorpsCompleted = false;
	public static bool isBattleMageCompleted = false;
	public static bool isChampionCompleted = false;
	public static bool isJavelineerCompleted = false;
	public static bool isPhantomCompleted = false;
	public static bool isRoyalGuardCompleted = false;
	public static bool isAndroidGuyCompleted = false;
	/// <summary>
	/// Guards the first rate-us popup shown by EnableRateUsPopUp. It is private, unlike the second
	/// flag, which other classes can read.
	/// </summary>
	static bool isRateUsShown = false;
	public static bool isRateUsShown2nd = false;
	/// <summary>
	/// The black-market object currently chosen; OnDayPassed later disables this same object when
	/// the market's time runs out.
	/// </summary>
	private GameObject blackMarketGo;

	/// <summary>
	/// Days each event has been on screen, advanced by the iDay argument of OnDayPassed and
	/// compared with eventDurationDay. A value above zero on load means the event was active when
	/// saved, and Initialization and InitializeDungeonBosses use that to activate it again.
	/// </summary>
	public static int iLancerDayCount = 0;
	public static int iSpearmanDayCount = 0;
	public static int iSageDayCount = 0;
	public static int iClericDayCount = 0;
	public static int iRangerDayCount = 0;
	public static int iHunterDayCount = 0;
	public static int iThiefDayCount = 0;
	public static int iBMGoldenScaleDayCount = 0;
	public static int iBMShadowCorpsDayCount = 0;
	/// <summary>
	/// Countdown for eventInterval; when it is zero, the next OnDayPassed with a captured city may
	/// open a market.
	/// </summary>
	public static int iBMShadowCorpsDayInterval = 0;
	public static int iBattleMageDayCount = 0;
	public static int iChampionDayCount = 0;
	public static int iJavelineerDayCount = 0;
	public static int iPhantomDayCount = 0;
	public static int iRoyalGuardDayCount = 0;
	public static int iAndroidGuyDayCount = 0;
	
	/// <summary>
	/// Saved market choice: -1 for Golden Scale and 1 for Shadow Corps, as set in OnDayPassed.
	/// Initialization treats any value other than -1, including the default 0, as Shadow Corps.
	/// </summary>
	int iBlackMarket = 0;
	/// <summary>
	/// Pref key names, not values. InitializePrefsName fills them with either the Temp key or the
	/// permanent key for the current slot, so they stay empty until that method runs, and every
	/// PlayerPrefs read through them depends on it being called first.
	/// </summary>
	string prefsLeagueStatus = string.Empty;
	string prefsCompletedQuest = string.Empty;
	string prefsTotalLostCon = string.Empty;
	string prefUniLancerCompleted = string.Empty;
	string prefDragonCompleted = string.Empty;
	string prefKingCompleted = string.Empty;
	string prefUniSpearmanCompleted = string.Empty;
	string prefUniSageCompleted = string.Empty;
	string prefUniClericCompleted = string.Empty;
	string prefUniRangerCompleted = string.Empty;
	string prefUniHunterCompleted = string.Empty;
	string prefUniThiefCompleted = string.Empty;
	string prefBMShadowCorpsCompleted = string.Empty;
	string prefBossBattleMageCompleted = string.Empty;
	string prefBossChampionCompleted = string.Empty;
	string prefBossJavelineerCompleted = string.Empty;
	string prefBossPhantomCompleted = string.Empty;
	string prefBossRoyalGuardCompleted = string.Empty;
	string prefAndroidGuyCompleted = string.Empty;
	string prefUniLancerDays = string.Empty;
	string prefUniSpearmanDays = string.Empty;
	string prefUniSageDays = string.Empty;
	string prefUniClericDays = string.Empty;
	string prefUniRangerDays = string.Empty;
	string prefUniHunterDays = string.Empty;
	string prefUniThiefDays = string.Empty;
	string prefBMSelection = string.Empty;
	string prefBMShadowCorpsDays = string.Empty;
	string prefBMShadowCorpsDaysInterval = string.Empty;
	string prefBossBattleMageDays = string.Empty;
	string prefBossChampionDays = string.Empty;
	string prefBossJavelineerDays = string.Empty;
	string prefBossPhantomDays = string.Empty;
	string prefBossRoyalGuardDays = string.Empty;
	string prefAndroidGuyDays = string.Empty;
	string prefsStoryId = string.Empty;
	string prefsQuestEventEnable = string.Empty;
	string prefsQuestEventQuestId = string.Empty;
	string prefsQuestEventPkid = string.Empty;
	string prefsRateUsShown = string.Empty;
	string prefsRateUsShown2nd = string.Empty;
	/// <summary>
	/// Only index 1 is used; InitializePrefsName appends it to the league-status key name.
	/// </summary>
	string[] strleagueList = new string[] {"Village", "City", "Capital", "King"};
	/// <summary>
	/// Identify the pending quest event. The first holds the quest's Id, which selects one of the
	/// four providers (0–3, as in the note on the enum), and the second its PkId within that
	/// provider. -1 means no quest event is pending.
	/// </summary>
	int iQuestEventQuestId = -1;
	int iQuestEventPkid = -1;
	// 0 = Royal, 1 = Golden, 2 = Blades, 3 = Shadow
	public enum UniqueCharacter
	{
		Lancer,
		Spearman,
		Sage,
		Cleric,
		Ranger,
		Hunter,
		Thief,
		BattleMage,
		Champion,
		Javelineer,
		Phantom,
		RoyalGuard,
		AndroidGuy
	}
	
    /// <summary>
    /// Set at the end of Initialization, after saved state has been restored and the first day and
    /// month checks have run.
    /// </summary>
    public bool isInit = false;
    private CalendarManager _calendarManager;
	private LeagueManager _leagueManager;
	private PrefsName _prefsName = PrefsName.GetInstance();
	/// <summary>
	/// The Sage's activation is delayed: once its league condition holds, it waits
	/// iSageWaitingDaysReq counted days. These are instance fields and not among the values
	/// SaveTempData writes, so the wait starts from zero on each new manager.
	/// </summary>
	private bool isSageWaitingForActivation = false;
	private int iSageWaitingDays = 0;
	private int iSageWaitingDaysReq = 3; // day
	/// <summary>
	/// Scratch lists rebuilt by OnMonthPassed. questEventListTotal is cleared and refilled each
	/// time, so quests from earlier months are not carried over.
	/// </summary>
	private List<Quest> questEventListRoyal = new List<Quest>();
	private List<Quest> questEventListGolden = new List<Quest>();
	private List<Quest> questEventListBlades = new List<Quest>();
	private List<Quest> questEventListShadow = new List<Quest>();
	private List<Quest> questEventListTotal = new List<Quest>();
	/// <summary>
	/// The quest currently shown as the quest event. It is static but not saved; after a reload,
	/// InsertQuestEventDetails rebuilds it from iQuestEventQuestId and iQuestEventPkid.
	/// EnableQuestEvent and CompleteQuestEvent dereference it, so it must be non-null when they
	/// run.
	/// </summary>
	public static Quest selectedQuestEvent = null;
	/// <summary>
	/// Month in which the last quest event was completed. Initialization skips quest-event setup
	/// while the current month equals it, and OnMonthPassed resets it to 0 when no new quest is
	/// offered.
	/// </summary>
	private static int iQuestEvCmpltMth = 0;
	
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is null whenever no manager is alive.
	/// </summary>
	public static EventUniqueCharManager instance;
	
	/// <summary>
	/// KingBuildingStateControl casts this to int as an index into the king building sprite list,
	/// so Disable is 0, Enable 1 and Complete 2, and the order must match that list.
	/// </summary>
	public enum KingState
	{
		Disable,
		Enable,
		Complete
	}
	
	/// <summary>
	/// Local positions for the quest-event marker, one per PkId for each provider. EnableQuestEvent
	/// indexes them by the selected quest's PkId, so Royal quests need PkId 0 and the other
	/// providers PkId 0 or 1.
	/// </summary>
	private Vector3[] v3QuestEventRoyal = new Vector3[1]
        {
            new Vector3(-12f, 58f, 0f)
        };
	
	private Vector3[] v3QuestEventGolden = new Vector3[2]
        {
            new Vector3(-12f, -168f, 0f),
            new Vector3(-28f, -84f, 0f)
        };
	
	private Vector3[] v3QuestEventBlades = new Vector3[2]
        {
            new Vector3(113f, 200f, 0f),
            new Vector3(235f, 250f, 0f)
        };
	
	private Vector3[] v3QuestEventShadow = new Vector3[2]
        {
            new Vector3(284f, -85f, 0f),
            new Vector3(300f, -156f, 0f)
        };
	
	/// <summary>
	/// isDragonCompleted stays true from Awake until Initialization replaces it with the stored
	/// value.
	/// </summary>
	void Awake()
	{
		instance = this;
		isDragonCompleted = true;
	}
	
	/// <summary>
	/// Undoes the subscriptions made in InitializeDungeonBosses and Initialization. The calendar
	/// instance is looked up again and null-checked rather than taken from the cached field;
	/// removing a handler that was never added leaves a C# event unchanged.
	/// </summary>
	void OnDestroy()
	{
		instance = null;
		BaseManager<DungeonManager>.Instance.OnDungeonProgressChanged -= OnDungeonProgressChanged;
		_calendarManager = BaseManager<CalendarManager>.Instance;
		if (_calendarManager != null)
		{
			_calendarManager.OnDayPassed -= OnDayPassed;
			_calendarManager.OnMonthPassed -= OnMonthPassed;
		}
	}
	/// <summary>
	/// Restores the dungeon-boss recruits. It subscribes to dungeon progress, resolves key names,
	/// reads each boss's completed flag and day count, and activates again every boss that was on
	/// screen when saved. Otherwise, bosses are only activated by OnDungeonProgressChanged.
	/// </summary>
	public void InitializeDungeonBosses(bool isTempDataExist)
	{
        BaseManager<DungeonManager>.Instance.OnDungeonProgressChanged += OnDungeonProgressChanged;

        InitializePrefsName(isTempDataExist);

			// Any nonzero stored value counts as completed here, whereas Initialization requires a
			// positive value for its flags.
			isBattleMageCompleted = (PlayerPrefs.GetInt(prefBossBattleMageCompleted) == 0) ? false : true;
			isChampionCompleted = (PlayerPrefs.GetInt(prefBossChampionCompleted) == 0) ? false : true;
			isJavelineerCompleted = (PlayerPrefs.GetInt(prefBossJavelineerCompleted) == 0) ? false : true;
			isPhantomCompleted = (PlayerPrefs.GetInt(prefBossPhantomCompleted) == 0) ? false : true;
			isRoyalGuardCompleted = (PlayerPrefs.GetInt(prefBossRoyalGuardCompleted) == 0) ? false : true;
			isAndroidGuyCompleted = (PlayerPrefs.GetInt(prefAndroidGuyCompleted) == 0) ? false : true;
			
			iBattleMageDayCount = PlayerPrefs.GetInt(prefBossBattleMageDays);
			iChampionDayCount = PlayerPrefs.GetInt(prefBossChampionDays);
			iJavelineerDayCount = PlayerPrefs.GetInt(prefBossJavelineerDays);
			iPhantomDayCount = PlayerPrefs.GetInt(prefBossPhantomDays);
			iRoyalGuardDayCount = PlayerPrefs.GetInt(prefBossRoyalGuardDays);
			iAndroidGuyDayCount = PlayerPrefs.GetInt(prefAndroidGuyDays);

        // A positive day count means the boss was active but had not yet timed out. Its count is
        // kept, so OnDayPassed resumes from the saved number of days rather than from zero.
        if (!isBattleMageCompleted && iBattleMageDayCount > 0)
			ActivateBattleMage();

		if (!isChampionCompleted && iChampionDayCount > 0)
			ActivateChampion();

		if (!isJavelineerCompleted && iJavelineerDayCount > 0)
			ActivateJavelineer();

		if (!isPhantomCompleted && iPhantomDayCount > 0)
			ActivatePhantom();

		if (!isRoyalGuardCompleted && iRoyalGuardDayCount > 0)
			ActivateRoyalGuard();

		if (!isAndroidGuyCompleted && iAndroidGuyDayCount > 0)
			ActivateAndroidGuy();
	}
	/// <summary>
	/// Main restore path; it needs CalendarManager and LeagueManager to be available. Order
	/// matters: key names are resolved before any pref is read, completion flags and counters are
	/// loaded before events are shown again, and the final OnDayPassed(0) and quest-event check run
	/// against the restored state.
	/// </summary>
	public void Initialization(bool isTempDataExist)
	{
		_leagueManager = LeagueManager.Instance;
		_calendarManager = BaseManager<CalendarManager>.Instance;
		// These handlers drive every later day and month change; OnDestroy removes them.
		_calendarManager.OnDayPassed += OnDayPassed;
		_calendarManager.OnMonthPassed += OnMonthPassed;
		
		InitializePrefsName(isTempDataExist);
        
		// Only a positive stored value counts as completed.
		if (PlayerPrefs.GetInt(prefUniLancerCompleted) > 0)
		{
			isLancerCompleted = true;
		}
		else
		{
			isLancerCompleted = false;
		}
		if (PlayerPrefs.GetInt(prefUniSpearmanCompleted) > 0)
		{
			isSpearmanCompleted = true;
		}
		else
		{
			isSpearmanCompleted = false;
		}
		if (PlayerPrefs.GetInt(prefUniSageCompleted) > 0)
		{
			isSageCompleted = true;
		}
		else
		{
			isSageCompleted = false;
		}
		if (PlayerPrefs.GetInt(prefUniClericCompleted) > 0)
		{
			isClericCompleted = true;
		}
		else
		{
			isClericCompleted = false;
		}
        if (PlayerPrefs.GetInt(prefUniRangerCompleted) > 0)
        {
            isRangerCompleted = true;
        }
        else
        {
            isRangerCompleted = false;
        }
        if (PlayerPrefs.GetInt(prefUniHunterCompleted) > 0)
        {
            isHunterCompleted = true;
        }
        else
        {
            isHunterCompleted = false;
        }
        if (PlayerPrefs.GetInt(prefUniThiefCompleted) > 0)
        {
            isThiefCompleted = true;
        }
        else
        {
            isThiefCompleted = false;
        }
		
		// A completed king's challenge also switches the building sprite to its Complete state
		// right away.
		if (PlayerPrefs.GetInt(prefKingCompleted) > 0)
		{
			isKingCompleted = true;
			KingBuildingStateControl(KingState.Complete);
		}
		else
		{
			isKingCompleted = false;
		}
		
		if (PlayerPrefs.GetInt(prefDragonCompleted) > 0)
		{
			isDragonCompleted = true;
		}
		else
		{
			isDragonCompleted = false;
		}
		
		if (PlayerPrefs.GetInt(prefBMShadowCorpsCompleted) > 0)
		{
			isBMShadowCorpsCompleted = true;
		}
		else
		{
			isBMShadowCorpsCompleted = false;
		}
        // Saved day counters. They restore progress and, when above zero, mark the event for
        // activation further down.
        iLancerDayCount = PlayerPrefs.GetInt(prefUniLancerDays);
        iSpearmanDayCount = PlayerPrefs.GetInt(prefUniSpearmanDays);
        iSageDayCount = PlayerPrefs.GetInt(prefUniSageDays);
        iClericDayCount = PlayerPrefs.GetInt(prefUniClericDays);
        iRangerDayCount = PlayerPrefs.GetInt(prefUniRangerDays);
        iHunterDayCount = PlayerPrefs.GetInt(prefUniHunterDays);
        iThiefDayCount = PlayerPrefs.GetInt(prefUniThiefDays);
        iBMShadowCorpsDayCount = PlayerPrefs.GetInt(prefBMShadowCorpsDays);
        iBMShadowCorpsDayInterval = PlayerPrefs.GetInt(prefBMShadowCorpsDaysInterval);
		// Quest-event state: the enable flag, provider id and PkId. selectedQuestEvent itself is
		// rebuilt later from these ids.
		isQuestEventEnable = (PlayerPrefs.GetInt(prefsQuestEventEnable) == 0) ? false : true;
		iQuestEventQuestId = PlayerPrefs.GetInt(prefsQuestEventQuestId);
		iQuestEventPkid = PlayerPrefs.GetInt(prefsQuestEventPkid);
		isRateUsShown = (PlayerPrefs.GetInt(prefsRateUsShown) == 0) ? false : true;
		isRateUsShown2nd = (PlayerPrefs.GetInt(prefsRateUsShown2nd) == 0) ? false : true;
				
		// isBMShadowCorpsEnable is static and not loaded from prefs, so this block only acts when
		// a market was already open earlier in the same session. The saved selection picks the
		// object: -1 shows Golden Scale, any other value Shadow Corps.
		if (isBMShadowCorpsEnable)
		{
			iBlackMarket = PlayerPrefs.GetInt(prefBMSelection);
			if (iBlackMarket == -1)
			{
				blackMarketGo = BlackMarketGoldenScale;
				EnableEvent(blackMarketGo);
			}
			else
			{
				blackMarketGo = BlackMarketShadowCorps;
				EnableEvent(blackMarketGo);
			}
		}
		// Objects whose static visibility flag survived are shown again; the one-argument
		// EnableEvent only activates them, without any tween.
		if (isLancerEnable)
		{
			EnableEvent(uniCharLancer);
		}
		if (isSpearmanEnable)
		{
			EnableEvent(uniCharSpearman);
		}
		if (isSageEnable)
		{
			EnableEvent(uniCharSage);
		}
		if (isClericEnable)
		{
			EnableEvent(uniCharCleric);
		}
        if (isRangerEnable)
        {
            EnableEvent(uniCharRanger);
        }
        if (isHunterEnable)
        {
            EnableEvent(uniCharHunter);
        }
        if (isThiefEnable)
        {
            EnableEvent(uniCharThief);
        }
		if (isBattleMageEnable)
			EnableEvent(uniBossBattleMage);
		
		if (isChampionEnable)
			EnableEvent(uniBossChampion);
		
		if (isJavelineerEnable)
			EnableEvent(uniBossJavelineer);
		
		if (isPhantomEnable)
			EnableEvent(uniBossPhantom);
		
		if (isRoyalGuardEnable)
			EnableEvent(uniBossRoyalGuard);
	
		if (isKingEnable)
		{
			EnableEvent(kingsFight);
			KingBuildingStateControl(KingState.Enable);
		}
		
        // check if uni is with player 
        if (!isLancerCompleted)
        {
            // A positive saved day count means the character was on screen when saved. Activate
            // sets its flags and shows it, and the saved count is kept.
            if (iLancerDayCount > 0)
            {
                ActivateLancer();
            }
        }
        if (!isSpearmanCompleted)
        {
            if (iSpearmanDayCount > 0)
            {
                ActivateSpearman();
            }
        }
        if (!isSageCompleted)
        {
            if (iSageDayCount > 0)
            {
                ActivateSage();
            }
        }
        if (!isClericCompleted)
        {
            if (iClericDayCount > 0)
            {
                ActivateCleric();
            }
        }
        if (!isRangerCompleted)
        {
            if (iRangerDayCount > 0)
            {
                ActivateRanger();
            }
        }
        if (!isHunterCompleted)
        {
            if (iHunterDayCount > 0)
            {
                ActivateHunter();
            }
        }
        if (!isThiefCompleted)
        {
            if (iThiefDayCount > 0)
            {
                ActivateThief();
            }
        }
        // Each Day check first
        OnDayPassed(0);
		// check at initialization  when played date is first quest month is even
		string date = _calendarManager.GetDate();
		// Quest events only appear in odd months. The date is split on '/' and its second field is
		// parsed as the month; a second field of '3' gives month 3 and remainder 1, so a quest
		// event may be set up or restored. An empty date skips the whole check.
		if (date != string.Empty)
		{
	        string[] array = date.Split(new char[] { '/' });
	        string s = array[1];
	        int iMonth = int.Parse(s);
            
	        // Three outcomes. If the quest event was already completed this month, nothing
	        // happens. If none is active, OnMonthPassed tries to pick one now. If one was active,
	        // it is restored in an odd month and dropped in an even one.
	        if (iQuestEvCmpltMth != iMonth
	            && !isQuestEventEnable)
	        {
	            if (!isQuestEventEnable)
					// Quest Event: put initialization on Month Passed before anything 
					OnMonthPassed(iMonth);
	        }
	        else if (iQuestEvCmpltMth != iMonth
	            && isQuestEventEnable)
	        {
	            // execute the init now
	            int iRem = 0;
	            // remainder
	            iRem = int.Parse(array[1]) % 2;
	            // if ((Month / 2) remainder 1)
	            if (iRem > 0)
	            {
	                // selectedQuestEvent is not saved, so after a reload it is null and must be
	                // looked up from the stored ids before EnableQuestEvent dereferences it.
	                if (selectedQuestEvent == null && isQuestEventEnable)
	                {
						// insert details again since it is not save in binary file, this is static class
	                    InsertQuestEventDetails();
	                }
	                // if done completing the month just return
	                if (iQuestEventQuestId != -1)
	                {
	                    // The marker is shown with an immediate tween, at the position-table entry
	                    // for its provider and PkId.
	                    EnableQuestEvent(questEvent, true);
	                }
	            }
	            else
	            {
	                // if there is a quest that has passed the quest before the schedule change
	                isQuestEventEnable = false;
	                // A quest carried into an even month is cancelled: the flag is cleared and the
	                // marker hidden, without writing anything to prefs here.
	                DisableEvent(questEvent);
	            }
	        }
		}
		
		
		
		isInit = true;
	}

    #region Save Data

	/// <summary>
	/// Resolves every pref key name for the current game slot. With saved temporary data, the Temp
	/// keys are used, so the game resumes from the in-progress state. Otherwise the permanent keys
	/// are used, and three values (completed quests, consecutive losses and league status) are
	/// first copied into their Temp keys so that later Temp reads match.
	/// </summary>
	void InitializePrefsName(bool isTempDataExist)
	{
		string sLeagueStatus = string.Empty;
		
		_prefsName.GetGameSlot();
		// The league-status key is the slot's league-status name with 'City' appended, so the Sage
		// check in OnDayPassed reads that entry.
		sLeagueStatus = strleagueList[1];
		
        if (isTempDataExist)
        {
        prefsCompletedQuest = _prefsName.TempCompletedQuest();
        prefsTotalLostCon = _prefsName.TempTotalLostConsecutively();
        prefsLeagueStatus = _prefsName.TempLeagueStatus() + sLeagueStatus;
        prefDragonCompleted = _prefsName.TempEventDragonCompleted();
        prefKingCompleted = _prefsName.TempEventKingCompleted();
        prefUniLancerCompleted = _prefsName.TempUniLancerCompleted();
        prefUniSpearmanCompleted = _prefsName.TempUniSpearmanCompleted();
        prefUniSageCompleted = _prefsName.TempUniSageCompleted();
        prefUniClericCompleted = _prefsName.TempUniClericCompleted();
        prefUniRangerCompleted = _prefsName.TempUniRangerCompleted();
        prefUniHunterCompleted = _prefsName.TempUniHunterCompleted();
        prefUniThiefCompleted = _prefsName.TempUniThiefCompleted();
        prefBMShadowCorpsCompleted = _prefsName.TempBMShadowCorpsCompleted();
        prefBossBattleMageCompleted = _prefsName.TempUniBossBattleMageCompleted();
        prefBossChampionCompleted = _prefsName.TempUniBossChampionCompleted();
        prefBossJavelineerCompleted = _prefsName.TempUniBossJavelineerCompleted();
        prefBossPhantomCompleted = _prefsName.TempUniBossPhantomCompleted();
        prefBossRoyalGuardCompleted = _prefsName.TempUniBossRoyalGuardCompleted();
        prefUniLancerDays = _prefsName.TempUniLancerDays();
        prefUniSpearmanDays = _prefsName.TempUniSpearmanDays();
        prefUniSageDays = _prefsName.TempUniSageDays();
        prefUniClericDays = _prefsName.TempUniClericDays();
        prefUniRangerDays = _prefsName.TempUniRangerDays();
        prefUniHunterDays = _prefsName.TempUniHunterDays();
        prefUniThiefDays = _prefsName.TempUniThiefDays();
        prefBMSelection = _prefsName.TempBMSelection();
        prefBMShadowCorpsDays = _prefsName.TempBMShadowCorpsDays();
        prefBMShadowCorpsDaysInterval = _prefsName.TempBMShadowCorpsDaysInterval();
        prefBossBattleMageDays = _prefsName.TempUniBossBattleMageDays();
        prefBossChampionDays = _prefsName.TempUniBossChampionDays();
        prefBossJavelineerDays = _prefsName.TempUniBossJavelineerDays();
        prefBossPhantomDays = _prefsName.TempUniBossPhantomDays();
        prefBossRoyalGuardDays = _prefsName.TempUniBossRoyalGuardDays();
        prefsQuestEventEnable = _prefsName.TempQuestEventEnable();
        prefsQuestEventQuestId = _prefsName.TempQuestEventQuestId();
        prefsQuestEventPkid = _prefsName.TempQuestEventPkid();
        prefsRateUsShown = _prefsName.TempRateUsShown();
        prefsRateUsShown2nd = _prefsName.TempRateUsShown2nd();
        prefAndroidGuyCompleted = _prefsName.TempUniAndroidGuyCompleted();
        prefAndroidGuyDays = _prefsName.TempUniAndroidGuyDays();
        }
        else
        {
            prefsCompletedQuest = _prefsName.CompletedQuest();
            prefsTotalLostCon = _prefsName.TotalLostConsecutively();
            prefsLeagueStatus = _prefsName.LeagueStatus() + sLeagueStatus;
            // Each copy reads the permanent key and writes the matching Temp key. League status
            // uses the string calls because it is stored as text.
            PlayerPrefs.SetInt(_prefsName.TempCompletedQuest(), PlayerPrefs.GetInt(_prefsName.CompletedQuest()));
            PlayerPrefs.SetInt(_prefsName.TempTotalLostConsecutively(), PlayerPrefs.GetInt(_prefsName.TotalLostConsecutively()));
            PlayerPrefs.SetString(_prefsName.TempLeagueStatus() + sLeagueStatus, PlayerPrefs.GetString(_prefsName.LeagueStatus() + sLeagueStatus));
            prefDragonCompleted = _prefsName.EventDragonCompleted();
            prefKingCompleted = _prefsName.EventKingCompleted();
            prefUniLancerCompleted = _prefsName.UniLancerCompleted();
            prefUniSpearmanCompleted = _prefsName.UniSpearmanCompleted();
            prefUniSageCompleted = _prefsName.UniSageCompleted();
            prefUniClericCompleted = _prefsName.UniClericCompleted();
            prefUniRangerCompleted = _prefsName.UniRangerCompleted();
            prefUniHunterCompleted = _prefsName.UniHunterCompleted();
            prefUniThiefCompleted = _prefsName.UniThiefCompleted();
            prefBMShadowCorpsCompleted = _prefsName.BMShadowCorpsCompleted();
            prefBossBattleMageCompleted = _prefsName.UniBossBattleMageCompleted();
            prefBossChampionCompleted = _prefsName.UniBossChampionCompleted();
            prefBossJavelineerCompleted = _prefsName.UniBossJavelineerCompleted();
            prefBossPhantomCompleted = _prefsName.UniBossPhantomCompleted();
            prefBossRoyalGuardCompleted = _prefsName.UniBossRoyalGuardCompleted();
            prefUniLancerDays = _prefsName.UniLancerDays();
            prefUniSpearmanDays = _prefsName.UniSpearmanDays();
            prefUniSageDays = _prefsName.UniSageDays();
            prefUniClericDays = _prefsName.UniClericDays();
            prefUniRangerDays = _prefsName.UniRangerDays();
            prefUniHunterDays = _prefsName.UniHunterDays();
            prefUniThiefDays = _prefsName.UniThiefDays();
            prefBMSelection = _prefsName.BMSelection();
            prefBMShadowCorpsDays = _prefsName.BMShadowCorpsDays();
            prefBMShadowCorpsDaysInterval = _prefsName.BMShadowCorpsDaysInterval();
            prefBossBattleMageDays = _prefsName.UniBossBattleMageDays();
            prefBossChampionDays = _prefsName.UniBossChampionDays();
            prefBossJavelineerDays = _prefsName.UniBossJavelineerDays();
            prefBossPhantomDays = _prefsName.UniBossPhantomDays();
            prefBossRoyalGuardDays = _prefsName.UniBossRoyalGuardDays();
            prefsQuestEventEnable = _prefsName.QuestEventEnable();
            prefsQuestEventQuestId = _prefsName.QuestEventQuestId();
            prefsQuestEventPkid = _prefsName.QuestEventPkid();
            prefsRateUsShown = _prefsName.RateUsShown();
            prefsRateUsShown2nd = _prefsName.RateUsShown2nd();
            prefAndroidGuyCompleted = _prefsName.UniAndroidGuyCompleted();
            prefAndroidGuyDays = _prefsName.UniAndroidGuyDays();
        }
    }
	#endregion
	
	/// <summary>
	/// Daily tick from CalendarManager, also called once with 0 by Initialization. iDay is added to
	/// every running counter, so 0 checks the triggers without advancing the timers. For each
	/// event, the trigger is tested while the event is neither completed nor shown. While it is
	/// shown, its counter grows; at eventDurationDay it is completed, hidden, and its completed
	/// flag is written as 1 to the Temp key.
	/// </summary>
	public void OnDayPassed(int iDay)
	{
		_prefsName.GetGameSlot();
        #region Black Market         
        // The market only runs once at least one city has been captured. Otherwise both of its
        // counters are reset to 0, and its visibility flag is left as it is.
        if (TklEvent.CaptureCityCount > 0)
		{
			if (!isBMShadowCorpsEnable) // if black market is not on screen
			{
				if (iBMShadowCorpsDayInterval <= 0) // if interval is done
				{
					// With ints, Random.Range excludes the upper bound, so iRandIndex is 0–9.
					// Values 0–6 choose Shadow Corps when the QUEST_3 upgrade is active, a 70%
					// chance. Without the upgrade, Golden Scale is always chosen.
					int iRandIndex = Random.Range(0, 10);
					if (iRandIndex < 7 && UpgradeFacilityManager.GetInstance().IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.QUEST_3)) // Shadow Black Market
					{
						blackMarketGo = BlackMarketShadowCorps;
						iBlackMarket = 1;
					}
					else
					{
						blackMarketGo = BlackMarketGoldenScale;
						iBlackMarket = -1;
					}
					isBMShadowCorpsEnable = true;
					EnableEvent(blackMarketGo, false);
					// The countdown below only runs while no market is shown, so this wait starts
					// after the market closes. With eventInterval 28, the closed market waits 28
					// calls and reopens on the next one.
					iBMShadowCorpsDayInterval = eventInterval;
				}
				else
				{
					// Decrements once per call whatever iDay is, so the initial OnDayPassed(0)
					// counts as well.
					iBMShadowCorpsDayInterval--;
				}
			}
			else // if black market is on screen
			{
				// Example with eventDurationDay 14: the market closes when its count reaches 7,
				// for instance after seven daily calls with iDay 1. The count is then reset to 0
				// for the next market.
				iBMShadowCorpsDayCount += iDay;
				if (iBMShadowCorpsDayCount >= eventDurationDay - 7) // if lasted about 7 days
				{
					isBMShadowCorpsEnable = false;
					DisableEvent(blackMarketGo);
					iBMShadowCorpsDayCount = 0;
				}
			}
		}
		else
		{
			iBMShadowCorpsDayInterval = 0;
			iBMShadowCorpsDayCount = 0;
		}
		#endregion
		
		#region Uni Char Lancer And Spearman
		if (!isLancerCompleted) // if uni char lancer is not yet completed
		{
			if (!isLancerEnable)
			{
				// The sign of playersChoice picks the recruit: above 0 offers the Lancer, below 0
				// the Spearman, and 0 neither. Only one of the two can be activated from the
				// lancer event.
				if (EventLancerManager.isEventCompleted && EventLancerControl.playersChoice > 0)
					ActivateLancer();
			}
			else // if uni char lancer is on screen
			{
				iLancerDayCount += iDay;
				if (iLancerDayCount >= eventDurationDay) // if lasted about 14 days
				{
					isLancerCompleted = true;
					isLancerEnable = false;
					RecruitmentControl.isUniLancerForEnable = false;
					DisableEvent(uniCharLancer);
					// Completion is written straight to the Temp key; it reaches the permanent key
					// only through SaveTempDataIntoActualData.
					PlayerPrefs.SetInt(_prefsName.TempUniLancerCompleted(), 1);
				}
			}
		}
		if (!isSpearmanCompleted) // if uni char Spearman is not yet completed
		{
			if (!isSpearmanEnable)
			{
				if (EventLancerManager.isEventCompleted && EventLancerControl.playersChoice < 0)
					ActivateSpearman();
			}
			else // if uni char Spearman is on screen
			{
				iSpearmanDayCount += iDay;
				if (iSpearmanDayCount >= eventDurationDay) // if lasted about 14 days
				{
					isSpearmanCompleted = true;
					isSpearmanEnable = false;
					RecruitmentControl.isUniSpearmanForEnable = false;
					DisableEvent(uniCharSpearman);
					PlayerPrefs.SetInt(_prefsName.TempUniSpearmanCompleted(), 1);
				}
			}
		}
		#endregion
		
		#region Uni Char Sage
		// The Sage needs league 2, a non-empty league-status string with no negative entry, and
		// then a wait of iSageWaitingDaysReq days. A negative entry marks the Sage completed
		// without ever showing it.
		if (!isSageCompleted) // if uni char Sage is not yet completed
		{
			if (!isSageEnable)
			{
				if (_leagueManager == null)
				{
					_leagueManager = LeagueManager.Instance;
				}
				if (!isSageWaitingForActivation)
				{
					if (_leagueManager.league == 2) // League Capital
					{
						string[] sArrStore;
						string sLeagueStatus = string.Empty;
						bool isLeagueStatus = false;
						// The stored status is a '/'-separated list of integers. '1/0/2' has no
						// negative entry and starts the wait, while '1/-1' completes the Sage. An
						// empty string changes nothing, so the test repeats on a later day.
						// int.Parse throws on a non-numeric entry.
						sLeagueStatus = PlayerPrefs.GetString(prefsLeagueStatus);
						if (sLeagueStatus != string.Empty)
						{
							int iStatus = 0;
							sArrStore = sLeagueStatus.Split(new char[] {'/'});
							for (int i = 0; i < sArrStore.Length; i++)
							{
								iStatus = int.Parse(sArrStore[i]);
								if (iStatus < 0)
								{
									isLeagueStatus = true;
									break;
								}
							}
							if (!isLeagueStatus)
							{
								isSageWaitingForActivation = true;
							}
							else
							{
								isSageCompleted = true;
							}
						}
					}
				}
				else
				{
					// With iSageWaitingDaysReq 3 and one day per call, the Sage appears on the
					// third call after the one that started the wait.
					iSageWaitingDays += iDay;
					if (iSageWaitingDays >= iSageWaitingDaysReq)
					{
						ActivateSage();
						isSageWaitingForActivation = false;
					}
				}
			}
			else // if uni char Sage is on screen
			{
				iSageDayCount += iDay;
				if (iSageDayCount >= eventDurationDay) // if lasted about 14 days
				{
					isSageCompleted = true;
					isSageEnable = false;
					RecruitmentControl.isUniSageMouEnable = false;
					DisableEvent(uniCharSage);
					PlayerPrefs.SetInt(_prefsName.TempUniSageCompleted(), 1);
				}
			}
		}
		#endregion
		
		#region Uni Char Cleric
		if (!isClericCompleted) // if uni char Cleric is not yet completed
		{
			if (!isClericEnable)
			{
				int iLostCon = 0;
				iLostCon = PlayerPrefs.GetInt(prefsTotalLostCon);
				// The Cleric is offered once the consecutive-loss count, read from the key chosen
				// in InitializePrefsName, reaches 3 or more.
				if (iLostCon >= 3)
				{
					ActivateCleric();
				}
			}
			else // if uni char Cleric is on screen
			{
				iClericDayCount += iDay;
				if (iClericDayCount >= eventDurationDay) // if lasted about 14 days
				{
					isClericCompleted = true;
					isClericEnable = false;
					RecruitmentControl.isUniClericVilEnable = false;
					DisableEvent(uniCharCleric);
					PlayerPrefs.SetInt(_prefsName.TempUniClericCompleted(), 1);
				}
			}
		}
		#endregion

		#region Uni Char Ranger
		if (!isRangerCompleted) // if uni char Ranger is not yet completed
		{
			if (!isRangerEnable)
			{
				// The Ranger needs more than one captured city, so at least two.
				if (TklEvent.CaptureCityCount > 1)
				{
					ActivateRanger();
				}
			}
			else // if uni char Ranger is on screen
			{
				iRangerDayCount += iDay;
				if (iRangerDayCount >= eventDurationDay) // if lasted about 14 days
				{
					isRangerCompleted = true;
					isRangerEnable = false;
					RecruitmentControl.isUniRangerCityEnable = false;
					DisableEvent(uniCharRanger);
					PlayerPrefs.SetInt(_prefsName.TempUniRangerCompleted(), 1);
				}
			}
		}
		#endregion
		#region Uni Char Hunter
		if (!isHunterCompleted) // if uni char Hunter is not yet completed
		{
			if (!isHunterEnable)
			{
				int iCmpltedQuest = 0;
                iCmpltedQuest = PlayerPrefs.GetInt(prefsCompletedQuest);

                // The Hunter needs at least 60 completed quests, read from the key chosen in
                // InitializePrefsName.
                if (iCmpltedQuest >= 60)
				{
					ActivateHunter();
				}
			}
			else // if uni char Hunter is on screen
			{
				iHunterDayCount += iDay;
				if (iHunterDayCount >= eventDurationDay) // if lasted about 14 days
				{
					isHunterCompleted = true;
					isHunterEnable = false;
					RecruitmentControl.isUniHunterForEnable = false;
					DisableEvent(uniCharHunter);
					PlayerPrefs.SetInt(_prefsName.TempUniHunterCompleted(), 1);
				}
			}
		}
		#endregion
		#region Uni Char Thief
		if (!isThiefCompleted) // if uni char Thief is not yet completed
		{
			// The Thief is checked again every day until gold passes the limit. Equal to the limit
			// is not enough. ActivateThief then shows it with an immediate tween.
			if (!isThiefEnable)
			{	
				if (GoldManager.Gold > 100000) // if gold is greater than 100,000
				{
					ActivateThief();
				}
			}
			else // if uni char Thief is on screen
			{
				iThiefDayCount += iDay;
				if (iThiefDayCount >= eventDurationDay) // if lasted about 14 days
				{
					isThiefCompleted = true;
					isThiefEnable = false;
					RecruitmentControl.isUniThiefCityEnable = false;
					DisableEvent(uniCharThief);
					PlayerPrefs.SetInt(_prefsName.TempUniThiefCompleted(), 1);
				}
			}
		}
		#endregion
		
		#region King's Challenge
		// The king's challenge has no timer. It opens once CalendarManager reports the league
		// complete and stays until isKingCompleted is set. After completion, every tick hides the
		// object and applies the Complete sprite again.
		if (!isKingCompleted) // if King's Challenge is not yet completed
		{
			if (!isKingEnable && CalendarManager.isLeagueComplete)
			{
				isKingEnable = true;
				EnableEvent(kingsFight, false);
				KingBuildingStateControl(KingState.Enable);
			}
		}
		else
		{
			DisableEvent(kingsFight);
			KingBuildingStateControl(KingState.Complete);
		}
		#endregion

		#region Boss Guild Battle Mage
		// Dungeon bosses are never activated here. OnDungeonProgressChanged or
		// InitializeDungeonBosses turn them on; this method only times them out.
		if (!isBattleMageCompleted) // if Boss Guild Battle Mage is not yet completed
		{
			if (isBattleMageEnable)
			{
				iBattleMageDayCount += iDay;
				if (iBattleMageDayCount >= eventDurationDay) // if lasted about 14 days
				{
					isBattleMageCompleted = true;
					isBattleMageEnable = false;
					RecruitmentControl.isUniBattleMageEnable = false;
					DisableEvent(uniBossBattleMage);
					PlayerPrefs.SetInt(_prefsName.TempUniBossBattleMageCompleted(), 1);
				}
			}
		}
		#endregion
		#region Boss Guild Champion
		if (!isChampionCompleted) // if Boss Guild Champion is not yet completed
		{
			if (isChampionEnable)
			{
				iChampionDayCount += iDay;
				if (iChampionDayCount >= eventDurationDay) // if lasted about 14 days
				{
					isChampionCompleted = true;
					isChampionEnable = false;
					RecruitmentControl.isUniChampionEnable = false;
					DisableEvent(uniBossChampion);
					PlayerPrefs.SetInt(_prefsName.TempUniBossChampionCompleted(), 1);
				}
			}
		}
		#endregion
		#region Boss Guild Javelineer
		if (!isJavelineerCompleted) // if Boss Guild Javelineer is not yet completed
		{
			if (isJavelineerEnable)
			{
				iJavelineerDayCount += iDay;
				if (iJavelineerDayCount >= eventDurationDay) // if lasted about 14 days
				{
					isJavelineerCompleted = true;
					isJavelineerEnable = false;
					RecruitmentControl.isUniJavelineerEnable = false;
					DisableEvent(uniBossJavelineer);
					PlayerPrefs.SetInt(_prefsName.TempUniBossJavelineerCompleted(), 1);
				}
			}
		}
		#endregion
		#region Boss Guild Phantom
		if (!isPhantomCompleted) // if Boss Guild Phantom is not yet completed
		{
			if (isPhantomEnable)
			{
				iPhantomDayCount += iDay;
				if (iPhantomDayCount >= eventDurationDay) // if lasted about 14 days
				{
					isPhantomCompleted = true;
					isPhantomEnable = false;
					RecruitmentControl.isUniPhantomEnable = false;
					DisableEvent(uniBossPhantom);
					PlayerPrefs.SetInt(_prefsName.TempUniBossPhantomCompleted(), 1);
				}
			}
		}
		#endregion
		#region Boss Guild Royal Guard
		if (!isRoyalGuardCompleted) // if Boss Guild Royal Guard is not yet completed
		{
			if (isRoyalGuardEnable)
			{
				iRoyalGuardDayCount += iDay;
				if (iRoyalGuardDayCount >= eventDurationDay) // if lasted about 14 days
				{
					isRoyalGuardCompleted = true;
					isRoyalGuardEnable = false;
					RecruitmentControl.isUniRoyalGuardEnable = false;
					DisableEvent(uniBossRoyalGuard);
					PlayerPrefs.SetInt(_prefsName.TempUniBossRoyalGuardCompleted(), 1);
				}
			}
		}
		#endregion

		#region Uni Android Guy
		// Same timeout rule as the bosses above, applied to the Android character.
		if (!isAndroidGuyCompleted)
		{
			if (isAndroidGuyEnable)
			{
				iAndroidGuyDayCount += iDay;
				if (iAndroidGuyDayCount >= eventDurationDay) // if lasted about 14 days
				{
					isAndroidGuyCompleted = true;
					isAndroidGuyEnable = false;
					RecruitmentControl.isUniAndroidGuyEnable = false;
					DisableEvent(uniAndroidGuy);
					PlayerPrefs.SetInt(_prefsName.TempUniAndroidGuyCompleted(), 1);
				}
			}
		}
		#endregion
	}
	
    /// <summary>
    /// Dungeon progress handler. Its arguments are not used: every call checks all six boss
    /// recruits against their dungeon's completion, so a boss appears the first time progress
    /// changes after its dungeon is done. Mapping: Dungeon1 Battle Mage, Dungeon2 Phantom, Dungeon3
    /// Javelineer, Dungeon4 Champion, Dungeon5 Royal Guard, Dungeon6 Android character.
    /// </summary>
    public void OnDungeonProgressChanged(DungeonMap.MapType mType, int iProgress)
    {
        // Until the second rate-us prompt has been shown, a progress change hooks OnDungeonFinish,
        // which unhooks itself when the dungeon panel finishes.
        if (!isRateUsShown2nd)
            BaseManager<DungeonPanel>.Instance.OnFinish += OnDungeonFinish;

        if (!isBattleMageCompleted && !isBattleMageEnable)
        {
            if (BaseManager<DungeonManager>.Instance.IsDungeonCompleted(DungeonMap.MapType.Dungeon1))
                ActivateBattleMage();
        }
        if (!isChampionCompleted && !isChampionEnable)
        {
            if (BaseManager<DungeonManager>.Instance.IsDungeonCompleted(DungeonMap.MapType.Dungeon4))
                ActivateChampion();
        }
        if (!isJavelineerCompleted && !isJavelineerEnable)
        {
            if (BaseManager<DungeonManager>.Instance.IsDungeonCompleted(DungeonMap.MapType.Dungeon3))
                ActivateJavelineer();
        }
        if (!isPhantomCompleted && !isPhantomEnable)
        {
            if (BaseManager<DungeonManager>.Instance.IsDungeonCompleted(DungeonMap.MapType.Dungeon2))
                ActivatePhantom();
        }
        if (!isRoyalGuardCompleted && !isRoyalGuardEnable)
        {
            if (BaseManager<DungeonManager>.Instance.IsDungeonCompleted(DungeonMap.MapType.Dungeon5))
                ActivateRoyalGuard();
        }
        if (!isAndroidGuyCompleted && !isAndroidGuyEnable)
        {
            if (BaseManager<DungeonManager>.Instance.IsDungeonCompleted(DungeonMap.MapType.Dungeon6))
                ActivateAndroidGuy();
        }
    }
	
	/// <summary>
	/// Monthly tick that may start a quest event. All of these must hold: an odd month, no active
	/// object tagged Event, no idle siege buildings, and a league above 1. The providers' lists are
	/// merged and one quest is drawn uniformly; with lists of 1, 2, 2 and 2 quests, each quest has
	/// a 1 in 7 chance.
	/// </summary>
	void OnMonthPassed(int iMonth)
	{
		// Counts buildings in the SIEGE state that are reported as idle; any nonzero count blocks
		// the quest event for this month.
		int iIdleBuildingsCount = TklEventsManager.GetInstance().GetIdleBuildingsCount(TklEvent.EventState.SIEGE);
		bool isExistingEvent = false;
		int iRem = 0;
		// remainder
		// if (Month / 2) remainder 1
		iRem = iMonth % 2;
		// if no other events existing and if no other siege - will be added when other siege appears - 
		isExistingEvent = GetOtherExistingEvent();
		// _leagueManager must already be set by Initialization, because it is dereferenced here.
		if (iRem > 0 && !isExistingEvent && iIdleBuildingsCount == 0 && _leagueManager.league > 1)
		{
			// get list of missions per NPC
			questEventListRoyal = _questRoyal.GetEventQuesList();
			questEventListGolden = _questGolden.GetEventQuesList();
			questEventListBlades = _questBlades.GetEventQuesList();
			questEventListShadow = _questShadow.GetEventQuesList();
			// combine all missions into 1
			questEventListTotal.Clear();
			// Quests are appended in provider order Royal, Golden, Blades, Shadow; the uniform
			// draw below does not depend on that order.
			for (int i = 0; i < questEventListRoyal.Count; i++)
			{
				questEventListTotal.Add(questEventListRoyal[i]);
			}
			for (int i = 0; i < questEventListGolden.Count; i++)
			{
				questEventListTotal.Add(questEventListGolden[i]);
			}
			for (int i = 0; i < questEventListBlades.Count; i++)
			{
				questEventListTotal.Add(questEventListBlades[i]);
			}
			for (int i = 0; i < questEventListShadow.Count; i++)
			{
				questEventListTotal.Add(questEventListShadow[i]);
			}
			// random select existing missions
			if (questEventListTotal.Count > 0)
			{
				// With ints, Random.Range(0, Count) never returns Count, so the index is always
				// valid; an empty pool is skipped by the check above.
				int iRandomQuest = Random.Range(0, questEventListTotal.Count);
				selectedQuestEvent = questEventListTotal[iRandomQuest];
				iQuestEventQuestId = selectedQuestEvent.Id;
				iQuestEventPkid = selectedQuestEvent.PkId;
				isQuestEventEnable = true;
				EnableQuestEvent(questEvent, true);
			}
		}
		else
		{
			// When no quest event starts, the completion month is cleared, so the month check in
			// Initialization no longer matches it.
			iQuestEvCmpltMth = 0;
		}
	}
	
	// this function is called only when initializing 
	void InsertQuestEventDetails()
	{
		// This was not saved in binary format, so insert same info again
		switch (iQuestEventQuestId)
		{
			// Quest ids outside 0–3 match no case and leave selectedQuestEvent null.
			case 0:
				selectedQuestEvent = _questRoyal.GetEventQuest(iQuestEventPkid);
				break;
			case 1:
				selectedQuestEvent = _questGolden.GetEventQuest(iQuestEventPkid);
				break;
			case 2:
				selectedQuestEvent = _questBlades.GetEventQuest(iQuestEventPkid);
				break;
			case 3:
				selectedQuestEvent = _questShadow.GetEventQuest(iQuestEventPkid);
				break;
		}
	}
	
	/// <summary>
	/// Called when the player finishes the quest event. iMonth is stored so that Initialization
	/// does not offer another one in the same month. selectedQuestEvent must be non-null on entry,
	/// because its Id and PkId build the story key.
	/// </summary>
	public void CompleteQuestEvent(int iMonth)
	{
		iQuestEvCmpltMth = iMonth;
		_prefsName.GetGameSlot();
		// The story key is the Temp story prefix followed by Id and PkId as text; Id 2 and PkId 1
		// append '21'.
		prefsStoryId = _prefsName.TempQuestStoryPkid() + selectedQuestEvent.Id.ToString() + selectedQuestEvent.PkId.ToString();
		PlayerPrefs.SetInt(prefsStoryId, 1);
		selectedQuestEvent = null;
		isQuestEventEnable = false;
		DisableEvent(questEvent);
		iQuestEventQuestId = -1;
		iQuestEventPkid = -1;
		// Only the enable flag is written now; the cleared ids reach prefs at the next
		// SaveTempData.
		PlayerPrefs.SetInt(_prefsName.TempQuestEventEnable(), (isQuestEventEnable) ? 1 : 0);
	}
	
	bool GetOtherExistingEvent()
	{
		bool isExistingEvent = false;
		// FindGameObjectsWithTag returns only active objects, so hidden event objects do not block
		// a new quest event.
		GameObject[] goChecker = GameObject.FindGameObjectsWithTag("Event");
		if (goChecker.Length > 0)
		{
			isExistingEvent = true;
		}
		
		return isExistingEvent;
	}
	
	/// <summary>
	/// With isTweenImme true, the object is handed to MapTweeningManager and its tween runs at
	/// once; with false it is only registered. In both cases the object and all its children are
	/// then activated.
	/// </summary>
	void EnableEvent(GameObject go, bool isTweenImme)
	{
		if (isTweenImme)
		{
			MapTweeningManager.GetInstance().AssignTweeniningObject(go);
			MapTweeningManager.GetInstance().TweeningFunction();
		}
		else
		{
			MapTweeningManager.GetInstance().AssignTweeniningObject(go);
		}
		go.SetActiveRecursively(true);
	}
	
    /// <summary>
    /// Same tween handling as EnableEvent, plus placement: the marker's local position comes from
    /// its provider's table, indexed by PkId. Provider ids outside 0–3 fall back to the Royal
    /// table.
    /// </summary>
    private void EnableQuestEvent(GameObject go, bool isTweenImme)
	{
		if (isTweenImme)
		{
			MapTweeningManager.GetInstance().AssignTweeniningObject(go);
			MapTweeningManager.GetInstance().TweeningFunction();
		}
		else
		{
			MapTweeningManager.GetInstance().AssignTweeniningObject(go);
		}
		
		Vector3 v3QuestEvent;
		switch (iQuestEventQuestId)
		{
			case 0:
				v3QuestEvent = v3QuestEventRoyal[selectedQuestEvent.PkId];
				break;
			case 1:
				v3QuestEvent = v3QuestEventGolden[selectedQuestEvent.PkId];
				break;
			case 2:
				v3QuestEvent = v3QuestEventBlades[selectedQuestEvent.PkId];
				break;
			case 3:
				v3QuestEvent = v3QuestEventShadow[selectedQuestEvent.PkId];
				break;
			default:
				v3QuestEvent = v3QuestEventRoyal[selectedQuestEvent.PkId];
				break;
		}
		go.transform.localPosition = v3QuestEvent;
		
		go.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Shows an object with no tweening; used when restoring events on load.
	/// </summary>
	void EnableEvent(GameObject go)
	{
		go.SetActiveRecursively(true);
	}
	
	void DisableEvent(GameObject go)
	{
		go.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Writes the in-memory state to the Temp keys: completion flags as 1 or 0, the lancer event's
	/// result, every day counter, the market selection and countdown, the quest-event ids and both
	/// rate-us flags. Visibility flags and the Sage wait are not written; visibility is rebuilt on
	/// load from the day counters.
	/// </summary>
	public void SaveTempData()
	{
        PlayerPrefs.SetInt(_prefsName.TempEventDragonCompleted(), (isDragonCompleted) ? 1 : 0);
		PlayerPrefs.SetInt(_prefsName.TempEventKingCompleted(), (isKingCompleted) ? 1 : 0);
        PlayerPrefs.SetInt(_prefsName.TempUniLancerCompleted(), (isLancerCompleted) ? 1 : 0);
		PlayerPrefs.SetInt(_prefsName.TempUniSpearmanCompleted(), (isSpearmanCompleted) ? 1 : 0);
		PlayerPrefs.SetInt(_prefsName.TempUniSageCompleted(), (isSageCompleted) ? 1 : 0);
		PlayerPrefs.SetInt(_prefsName.TempUniClericCompleted(), (isClericCompleted) ? 1 : 0);
		PlayerPrefs.SetInt(_prefsName.TempUniRangerCompleted(), (isRangerCompleted) ? 1 : 0);
		PlayerPrefs.SetInt(_prefsName.TempUniHunterCompleted(), (isHunterCompleted) ? 1 : 0);
		PlayerPrefs.SetInt(_prefsName.TempUniThiefCompleted(), (isThiefCompleted) ? 1 : 0);
		PlayerPrefs.SetInt(_prefsName.TempUniBossBattleMageCompleted(), (isBattleMageCompleted) ? 1 : 0);
		PlayerPrefs.SetInt(_prefsName.TempUniBossChampionCompleted(), (isChampionCompleted) ? 1 : 0);
		PlayerPrefs.SetInt(_prefsName.TempUniBossJavelineerCompleted(), (isJavelineerCompleted) ? 1 : 0);
		PlayerPrefs.SetInt(_prefsName.TempUniBossPhantomCompleted(), (isPhantomCompleted) ? 1 : 0);
		PlayerPrefs.SetInt(_prefsName.TempUniBossRoyalGuardCompleted(), (isRoyalGuardCompleted) ? 1 : 0);
		PlayerPrefs.SetInt(_prefsName.TempUniAndroidGuyCompleted(), (isAndroidGuyCompleted) ? 1 : 0);
		
		// The lancer event's own result is saved here too, since OnDayPassed uses it to choose
		// between Lancer and Spearman.
		PlayerPrefs.SetInt(_prefsName.TempEventLancerCompleted(), (EventLancerManager.isEventCompleted) ? 1 : 0);
		PlayerPrefs.SetInt(_prefsName.TempEventLancerPlayerChoice(), EventLancerControl.playersChoice);
		
		PlayerPrefs.SetInt(_prefsName.TempUniLancerDays(), iLancerDayCount);
        PlayerPrefs.SetInt(_prefsName.TempUniSpearmanDays(), iSpearmanDayCount);
		PlayerPrefs.SetInt(_prefsName.TempUniSageDays(), iSageDayCount);
		PlayerPrefs.SetInt(_prefsName.TempUniClericDays(), iClericDayCount);
		PlayerPrefs.SetInt(_prefsName.TempUniRangerDays(), iRangerDayCount);
		PlayerPrefs.SetInt(_prefsName.TempUniHunterDays(), iHunterDayCount);
		PlayerPrefs.SetInt(_prefsName.TempUniThiefDays(), iThiefDayCount);
		PlayerPrefs.SetInt(_prefsName.TempBMSelection(), iBlackMarket);
		PlayerPrefs.SetInt(_prefsName.TempBMShadowCorpsDays(), iBMShadowCorpsDayCount);
		PlayerPrefs.SetInt(_prefsName.TempBMShadowCorpsDaysInterval(), iBMShadowCorpsDayInterval);
		PlayerPrefs.SetInt(_prefsName.TempUniBossBattleMageDays(), iBattleMageDayCount);
		PlayerPrefs.SetInt(_prefsName.TempUniBossChampionDays(), iChampionDayCount);
		PlayerPrefs.SetInt(_prefsName.TempUniBossJavelineerDays(), iJavelineerDayCount);
		PlayerPrefs.SetInt(_prefsName.TempUniBossPhantomDays(), iPhantomDayCount);
		PlayerPrefs.SetInt(_prefsName.TempUniBossRoyalGuardDays(), iRoyalGuardDayCount);
		PlayerPrefs.SetInt(_prefsName.TempUniAndroidGuyDays(), iAndroidGuyDayCount);
		
		PlayerPrefs.SetInt(_prefsName.TempQuestEventEnable(), (isQuestEventEnable) ? 1 : 0);
		PlayerPrefs.SetInt(_prefsName.TempQuestEventQuestId(), iQuestEventQuestId);
		PlayerPrefs.SetInt(_prefsName.TempQuestEventPkid(), iQuestEventPkid);
		PlayerPrefs.SetInt(_prefsName.TempRateUsShown(), (isRateUsShown) ? 1 : 0);
		PlayerPrefs.SetInt(_prefsName.TempRateUsShown2nd(), (isRateUsShown2nd) ? 1 : 0);
	}
	
	/// <summary>
	/// Commits the Temp keys to the permanent keys, one copy per value. It also copies keys that
	/// this class only writes in InitializePrefsName or never writes, such as the completed-quest
	/// and loss counts and the lancer reward flag.
	/// </summary>
	public void SaveTempDataIntoActualData()
	{
		PlayerPrefs.SetInt(_prefsName.EventDragonCompleted(), PlayerPrefs.GetInt(_prefsName.TempEventDragonCompleted()));
		PlayerPrefs.SetInt(_prefsName.EventKingCompleted(), PlayerPrefs.GetInt(_prefsName.TempEventKingCompleted()));
		PlayerPrefs.SetInt(_prefsName.UniLancerCompleted(), PlayerPrefs.GetInt(_prefsName.TempUniLancerCompleted()));
		PlayerPrefs.SetInt(_prefsName.UniSpearmanCompleted(), PlayerPrefs.GetInt(_prefsName.TempUniSpearmanCompleted()));
		PlayerPrefs.SetInt(_prefsName.UniSageCompleted(), PlayerPrefs.GetInt(_prefsName.TempUniSageCompleted()));
		PlayerPrefs.SetInt(_prefsName.UniClericCompleted(), PlayerPrefs.GetInt(_prefsName.TempUniClericCompleted()));
		PlayerPrefs.SetInt(_prefsName.UniRangerCompleted(), PlayerPrefs.GetInt(_prefsName.TempUniRangerCompleted()));
		PlayerPrefs.SetInt(_prefsName.UniHunterCompleted(), PlayerPrefs.GetInt(_prefsName.TempUniHunterCompleted()));
		PlayerPrefs.SetInt(_prefsName.UniThiefCompleted(), PlayerPrefs.GetInt(_prefsName.TempUniThiefCompleted()));
		PlayerPrefs.SetInt(_prefsName.UniBossBattleMageCompleted(), PlayerPrefs.GetInt(_prefsName.TempUniBossBattleMageCompleted()));
		PlayerPrefs.SetInt(_prefsName.UniBossChampionCompleted(), PlayerPrefs.GetInt(_prefsName.TempUniBossChampionCompleted()));
		PlayerPrefs.SetInt(_prefsName.UniBossJavelineerCompleted(), PlayerPrefs.GetInt(_prefsName.TempUniBossJavelineerCompleted()));
		PlayerPrefs.SetInt(_prefsName.UniBossPhantomCompleted(), PlayerPrefs.GetInt(_prefsName.TempUniBossPhantomCompleted()));
		PlayerPrefs.SetInt(_prefsName.UniBossRoyalGuardCompleted(), PlayerPrefs.GetInt(_prefsName.TempUniBossRoyalGuardCompleted()));
		PlayerPrefs.SetInt(_prefsName.UniAndroidGuyCompleted(), PlayerPrefs.GetInt(_prefsName.TempUniAndroidGuyCompleted()));
		PlayerPrefs.SetInt(_prefsName.EventLancerCompleted(), PlayerPrefs.GetInt(_prefsName.TempEventLancerCompleted()));
		PlayerPrefs.SetInt(_prefsName.EventLancerPlayerChoice(), PlayerPrefs.GetInt(_prefsName.TempEventLancerPlayerChoice()));
		PlayerPrefs.SetInt(_prefsName.EventLancerRewardGiven(), PlayerPrefs.GetInt(_prefsName.TempEventLancerRewardGiven()));
		PlayerPrefs.SetInt(_prefsName.UniLancerDays(), PlayerPrefs.GetInt(_prefsName.TempUniLancerDays()));
		PlayerPrefs.SetInt(_prefsName.UniSpearmanDays(), PlayerPrefs.GetInt(_prefsName.TempUniSpearmanDays()));
		PlayerPrefs.SetInt(_prefsName.UniSageDays(), PlayerPrefs.GetInt(_prefsName.TempUniSageDays()));
		PlayerPrefs.SetInt(_prefsName.UniClericDays(), PlayerPrefs.GetInt(_prefsName.TempUniClericDays()));
		PlayerPrefs.SetInt(_prefsName.UniRangerDays(), PlayerPrefs.GetInt(_prefsName.TempUniRangerDays()));
		PlayerPrefs.SetInt(_prefsName.UniHunterDays(), PlayerPrefs.GetInt(_prefsName.TempUniHunterDays()));
		PlayerPrefs.SetInt(_prefsName.UniThiefDays(), PlayerPrefs.GetInt(_prefsName.TempUniThiefDays()));
		PlayerPrefs.SetInt(_prefsName.BMSelection(), PlayerPrefs.GetInt(_prefsName.TempBMSelection()));
		PlayerPrefs.SetInt(_prefsName.BMShadowCorpsDays(), PlayerPrefs.GetInt(_prefsName.TempBMShadowCorpsDays()));
		PlayerPrefs.SetInt(_prefsName.BMShadowCorpsDaysInterval(), PlayerPrefs.GetInt(_prefsName.TempBMShadowCorpsDaysInterval()));
		PlayerPrefs.SetInt(_prefsName.UniBossBattleMageDays(), PlayerPrefs.GetInt(_prefsName.TempUniBossBattleMageDays()));
		PlayerPrefs.SetInt(_prefsName.UniBossChampionDays(), PlayerPrefs.GetInt(_prefsName.TempUniBossChampionDays()));
		PlayerPrefs.SetInt(_prefsName.UniBossJavelineerDays(), PlayerPrefs.GetInt(_prefsName.TempUniBossJavelineerDays()));
		PlayerPrefs.SetInt(_prefsName.UniBossPhantomDays(), PlayerPrefs.GetInt(_prefsName.TempUniBossPhantomDays()));
		PlayerPrefs.SetInt(_prefsName.UniBossRoyalGuardDays(), PlayerPrefs.GetInt(_prefsName.TempUniBossRoyalGuardDays()));
		PlayerPrefs.SetInt(_prefsName.UniAndroidGuyDays(), PlayerPrefs.GetInt(_prefsName.TempUniAndroidGuyDays()));
		PlayerPrefs.SetInt(_prefsName.CompletedQuest(), PlayerPrefs.GetInt(_prefsName.TempCompletedQuest()));
		PlayerPrefs.SetInt(_prefsName.TotalLostConsecutively(), PlayerPrefs.GetInt(_prefsName.TempTotalLostConsecutively()));
		PlayerPrefs.SetInt(_prefsName.QuestEventEnable(), PlayerPrefs.GetInt(_prefsName.TempQuestEventEnable()));
		PlayerPrefs.SetInt(_prefsName.QuestEventQuestId(), PlayerPrefs.GetInt(_prefsName.TempQuestEventQuestId()));
		PlayerPrefs.SetInt(_prefsName.QuestEventPkid(), PlayerPrefs.GetInt(_prefsName.TempQuestEventPkid()));
		PlayerPrefs.SetInt(_prefsName.RateUsShown(), PlayerPrefs.GetInt(_prefsName.TempRateUsShown()));
		PlayerPrefs.SetInt(_prefsName.RateUsShown2nd(), PlayerPrefs.GetInt(_prefsName.TempRateUsShown2nd()));
	}
	
	/// <summary>
	/// Resets every static event flag, counter and quest-event field to its starting value, along
	/// with the lancer event's player choice. Pref values are not changed, and instance fields such
	/// as the Sage wait and the market selection are not reset here.
	/// </summary>
	public void ClearStatic()
	{
		isLancerEnable = false;
		isSpearmanEnable = false;
		isSageEnable = false;
		isClericEnable = false;
		isRangerEnable = false;
		isHunterEnable = false;
		isThiefEnable = false;
		isKingEnable = false;
		isDragonEnable = false;
		isBMGoldenScaleEnable = false;
		isBMShadowCorpsEnable = false;
		isBattleMageEnable = false;
		isChampionEnable = false;
		isJavelineerEnable = false;
		isPhantomEnable = false;
		isRoyalGuardEnable = false;
		isAndroidGuyEnable = false;
		isLancerCompleted = false;
		isSpearmanCompleted = false;
		isSageCompleted = false;
		isClericCompleted = false;
		isRangerCompleted = false;
		isHunterCompleted = false;
		isThiefCompleted = false;
		isKingCompleted = false;
		isDragonCompleted = false;
		isBMGoldenScaleCompleted = false;
		isBMShadowCorpsCompleted = false;
		isBattleMageCompleted = false;
		isChampionCompleted = false;
		isJavelineerCompleted = false;
		isPhantomCompleted = false;
		isRoyalGuardCompleted = false;
		isAndroidGuyCompleted = false;
		iLancerDayCount = 0;
		iSpearmanDayCount = 0;
		iSageDayCount = 0;
		iClericDayCount = 0;
		iRangerDayCount = 0;
		iHunterDayCount = 0;
		iThiefDayCount = 0;
		iBMGoldenScaleDayCount = 0;
		iBMShadowCorpsDayCount = 0;
		iBMShadowCorpsDayInterval = 0;
		iBattleMageDayCount = 0;
		iChampionDayCount = 0;
		iJavelineerDayCount = 0;
		iPhantomDayCount = 0;
		iRoyalGuardDayCount = 0;
		iAndroidGuyDayCount = 0;
		// A playersChoice of 0 means OnDayPassed activates neither the Lancer nor the Spearman.
		EventLancerControl.playersChoice = 0;
		isQuestEventEnable = false;
		selectedQuestEvent = null; // Quest Event
		iQuestEvCmpltMth = 0;
		isRateUsShown = false;
		isRateUsShown2nd = false;
	}
	
	/// <summary>
	/// Each Activate method sets the visibility flag, registers and shows the object, and raises
	/// the matching RecruitmentControl flag. None resets the day counter, so a restored event keeps
	/// its saved count. Lancer, Spearman, Cleric, Ranger and Hunter only register their tween; the
	/// others run it immediately.
	/// </summary>
	void ActivateLancer()
	{
		isLancerEnable = true;
		EnableEvent(uniCharLancer, false);
		RecruitmentControl.isUniLancerForEnable = true;
	}
	
	void ActivateSpearman()
	{
		isSpearmanEnable = true;
		EnableEvent(uniCharSpearman, false);
		RecruitmentControl.isUniSpearmanForEnable = true;
	}
	
	void ActivateSage()
	{
		isSageEnable = true;
		EnableEvent(uniCharSage, true);
		RecruitmentControl.isUniSageMouEnable = true;
	}
	
	void ActivateCleric()
	{
		isClericEnable = true;
		EnableEvent(uniCharCleric, false);
		RecruitmentControl.isUniClericVilEnable = true;
	}
	
	void ActivateRanger()
	{
		isRangerEnable = true;
		EnableEvent(uniCharRanger, false);
		RecruitmentControl.isUniRangerCityEnable = true;
	}
	
	void ActivateHunter()
	{
		isHunterEnable = true;
		EnableEvent(uniCharHunter, false);
		RecruitmentControl.isUniHunterForEnable = true;
	}
	
	void ActivateThief()
	{
		isThiefEnable = true;
		EnableEvent(uniCharThief, true);
		RecruitmentControl.isUniThiefCityEnable = true;
	}
	
	void ActivateBattleMage()
	{
		isBattleMageEnable = true;
		EnableEvent(uniBossBattleMage, true);
		RecruitmentControl.isUniBattleMageEnable = true;
	}
	
	void ActivateChampion()
	{
		isChampionEnable = true;
		EnableEvent(uniBossChampion, true);
		RecruitmentControl.isUniChampionEnable = true;
	}
	
	void ActivateJavelineer()
	{
		isJavelineerEnable = true;
		EnableEvent(uniBossJavelineer, true);
		RecruitmentControl.isUniJavelineerEnable = true;
	}
	
	void ActivatePhantom()
	{
		isPhantomEnable = true;
		EnableEvent(uniBossPhantom, true);
		RecruitmentControl.isUniPhantomEnable = true;
	}
	
	void ActivateRoyalGuard()
	{
		isRoyalGuardEnable = true;
		EnableEvent(uniBossRoyalGuard, true);
		RecruitmentControl.isUniRoyalGuardEnable = true;
	}
	
	void ActivateAndroidGuy()
	{
		isAndroidGuyEnable = true;
		EnableEvent(uniAndroidGuy, true);
		RecruitmentControl.isUniAndroidGuyEnable = true;
	}
	
	/// <summary>
	/// Looks up the child by name on every call, so kingBuilding must have a child named Background
	/// that carries a UISprite.
	/// </summary>
	void KingBuildingStateControl(KingState kingState)
	{
		kingBuilding.FindChild("Background").GetComponent<UISprite>().spriteName = TrainingSpriteEnum.GetInstance().KingBuildingSprite[(int)kingState];
	}

    /// <summary>
    /// Ends a character's event early when it is recruited. The completed flag is set and written
    /// to its Temp key, the visibility and RecruitmentControl flags are cleared, and the object is
    /// hidden. An id with no case, such as 23, does nothing. The day counter keeps its value.
    /// </summary>
    public void DisableRecruitedUniCha(int id)
    {
        switch (id)
        {
            case 22:
                isLancerCompleted = true;
                isLancerEnable = false;
                RecruitmentControl.isUniLancerForEnable = false;
                PlayerPrefs.SetInt(_prefsName.TempUniLancerCompleted(), 1);
                DisableEvent(uniCharLancer);
                break;
            case 24:
                isSpearmanCompleted = true;
                isSpearmanEnable = false;
                RecruitmentControl.isUniSpearmanForEnable = false;
                PlayerPrefs.SetInt(_prefsName.TempUniSpearmanCompleted(), 1);
                DisableEvent(uniCharSpearman);
                break;
            case 32:
                isSageCompleted = true;
                isSageEnable = false;
                RecruitmentControl.isUniSageMouEnable = false;
                PlayerPrefs.SetInt(_prefsName.TempUniSageCompleted(), 1);
                DisableEvent(uniCharSage);
                break;
            case 33:
                isClericCompleted = true;
                isClericEnable = false;
                RecruitmentControl.isUniClericVilEnable = false;
                PlayerPrefs.SetInt(_prefsName.TempUniClericCompleted(), 1);
                DisableEvent(uniCharCleric);
                break;
            case 29:
                isRangerCompleted = true;
                isRangerEnable = false;
                RecruitmentControl.isUniRangerCityEnable = false;
                PlayerPrefs.SetInt(_prefsName.TempUniRangerCompleted(), 1);
                DisableEvent(uniCharRanger);
                break;
            case 28:
                isHunterCompleted = true;
                isHunterEnable = false;
                RecruitmentControl.isUniHunterForEnable = false;
                PlayerPrefs.SetInt(_prefsName.TempUniHunterCompleted(), 1);
                DisableEvent(uniCharHunter);
                break;
            case 26:
                isThiefCompleted = true;
                isThiefEnable = false;
                RecruitmentControl.isUniThiefCityEnable = false;
                PlayerPrefs.SetInt(_prefsName.TempUniThiefCompleted(), 1);
                DisableEvent(uniCharThief);
                break;
            case 36:
                isBattleMageCompleted = true;
                isBattleMageEnable = false;
                RecruitmentControl.isUniBattleMageEnable = false;
                PlayerPrefs.SetInt(_prefsName.TempUniBossBattleMageCompleted(), 1);
                DisableEvent(uniBossBattleMage);
                break;
            case 37:
                isChampionCompleted = true;
                isChampionEnable = false;
                RecruitmentControl.isUniChampionEnable = false;
                PlayerPrefs.SetInt(_prefsName.TempUniBossChampionCompleted(), 1);
                DisableEvent(uniBossChampion);
                break;
            case 38:
                isJavelineerCompleted = true;
                isJavelineerEnable = false;
                RecruitmentControl.isUniJavelineerEnable = false;
                PlayerPrefs.SetInt(_prefsName.TempUniBossJavelineerCompleted(), 1);
                DisableEvent(uniBossJavelineer);
                break;
            case 39:
                isPhantomCompleted = true;
                isPhantomEnable = false;
                RecruitmentControl.isUniPhantomEnable = false;
                PlayerPrefs.SetInt(_prefsName.TempUniBossPhantomCompleted(), 1);
                DisableEvent(uniBossPhantom);
                break;
            case 40:
                isRoyalGuardCompleted = true;
                isRoyalGuardEnable = false;
                RecruitmentControl.isUniRoyalGuardEnable = false;
                PlayerPrefs.SetInt(_prefsName.TempUniBossRoyalGuardCompleted(), 1);
                DisableEvent(uniBossRoyalGuard);
                break;
            case 46:
                isAndroidGuyCompleted = true;
                isAndroidGuyEnable = false;
                RecruitmentControl.isUniAndroidGuyEnable = false;
                PlayerPrefs.SetInt(_prefsName.TempUniAndroidGuyCompleted(), 1);
                DisableEvent(uniAndroidGuy);
                break;
        }
    }

    /// <summary>
    /// First rate-us prompt, queued on the panel manager at most once while the flag stays set;
    /// SaveTempData saves the flag.
    /// </summary>
    public void EnableRateUsPopUp()
    {
        if (!isRateUsShown)
        {
            isRateUsShown = true;
            BaseManager<PanelManager>.Instance.AddToPanelQueue(rateUs, BlockLayer.First);
        }
    }

    /// <summary>
    /// One-shot handler: when a dungeon run ends, it shows the second prompt if Dungeon7 is
    /// completed, then removes itself.
    /// </summary>
    void OnDungeonFinish(DungeonInfo dInfo)
    {
        if (!isRateUsShown2nd && BaseManager<DungeonManager>.Instance.IsDungeonCompleted(DungeonMap.MapType.Dungeon7))
            EnableRateUS();
        
        BaseManager<DungeonPanel>.Instance.OnFinish -= OnDungeonFinish;
    }

    /// <summary>
    /// The flag is set before the panel is queued, so a later finish cannot queue the prompt again.
    /// The handler is removed here as well as in OnDungeonFinish.
    /// </summary>
    void EnableRateUS()
    {
        isRateUsShown2nd = true;
        BaseManager<DungeonPanel>.Instance.OnFinish -= OnDungeonFinish;
        BaseManager<PanelManager>.Instance.AddToPanelQueue(rateUs, BlockLayer.First);
    }
}
