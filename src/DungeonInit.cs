/*
 * Drives one dungeon marker on the world map, deciding whether it is locked, unlocked, in progress
 * or finished and showing that through its icon and collider. Awake subscribes to the save
 * manager's OnInit. Each OnInit runs Init and then subscribes to achievements, and every
 * achievement runs Init again. Init reads the stored progress from DungeonManager and, for a
 * locked marker, checks its unlock condition, either unlocking at once or hooking a calendar or
 * end-game event that unlocks later. All state changes go through the CurrentState setter, which
 * also tells DungeonManager when a dungeon becomes Available.
 */
using UnityEngine;
using Shared.HoodEvents;
using Fabric;

public class DungeonInit : MonoBehaviour {
    public enum DungeonConditionToUnlock
    {
        Dungeon1Condition,
        Dungeon2Condition,
        Dungeon3Condition,
        Dungeon4Condition,
        Dungeon5Condition,
        Dungeon6Condition,
        Dungeon7Condition
    }

    /// <summary>
    /// Raised only on a change from NotAvailable to Available, with this marker's object and map
    /// type.
    /// </summary>
    public delegate void OnDungeonUnlockedEvent(GameObject go, DungeonMap.MapType dungeonMap);
    public event OnDungeonUnlockedEvent OnDungeonUnlocked;

    public enum DungeonState
    {
        Nothing,
        NotAvailable,
        Available,
        Explored,
        FinishExplored
    }
    private DungeonState _currentState;
    /// <summary>
    /// The setter refreshes the icon through DungeonHelper on every assignment, even to the same
    /// value, so dungeonIcon must already be cached (Awake does this). Setting Available reports
    /// the unlock to DungeonManager each time. Every state except Nothing sets the collider, and
    /// only FinishExplored disables it.
    /// </summary>
    public DungeonState CurrentState
    {
        get { return _currentState; }
        set
        {
            _currentState = value;
            dungeonIcon.spriteName = BaseManager<DungeonHelper>.Instance.GetDungeonIcon(dungeonMapType, CurrentState);
            dungeonIcon.MakePixelPerfect();
            switch (_currentState)
            {
                case DungeonState.Available:
                    {
                        BaseManager<DungeonManager>.Instance.UnlockDungeonFor(dungeonMapType);
                        this.collider.enabled = true;
                        break;
                    }
                case DungeonState.Explored:
                    {
                        this.collider.enabled = true;
                        break;
                    }
                case DungeonState.FinishExplored:
                    {
                        this.collider.enabled = false;
                        // Finishing the seventh dungeon hides the notification that UnlockDungeon
                        // shows for it.
                        if (condition == DungeonConditionToUnlock.Dungeon7Condition)
                        {
                            completeKingNotification.SetActive(false);
                        }
                        break;
                    }
                case DungeonState.NotAvailable:
                    {
                        this.collider.enabled = true;
                        break;
                    }
            }
        }
    }
    private UISprite dungeonIcon;
	
    public DungeonConditionToUnlock condition;
    public DungeonMap.MapType dungeonMapType;

	public SaveLoadManager saveLoadManager;

    public EndGameControl endGameControl;
    public GameObject completeKingNotification;

	
	private GameObject thisGO;

    /// <summary>
    /// Unlocks only on the call whose week argument is 1, and only then unsubscribes. Calls with
    /// any other week leave the handler attached.
    /// </summary>
    private void OnWeekPassed(int iWeek)
    {
        if (iWeek == 1)
        {
            UnlockDungeon();
            BaseManager<CalendarManager>.Instance.OnWeekPassed -= OnWeekPassed;
        }
    }

    /// <summary>
    /// A one-shot check: the handler removes itself after the first day event whatever the outcome.
    /// Example: if the league is not complete and days is still 0, there is no unlock and no
    /// further attempt from this subscription.
    /// </summary>
    private void OnDayPasssed(int iDay)
    {
        if (CalendarManager.isLeagueComplete)
        {
            UnlockDungeon();
        }
        else
        {
            if (BaseManager<CalendarManager>.Instance.days != 0)
            {
                UnlockDungeon();
            }
        }

        BaseManager<CalendarManager>.Instance.OnDayPassed -= OnDayPasssed;
    }

    /// <summary>
    /// Clears listeners and detaches from the save, achievement, calendar and end-game events so a
    /// destroyed marker gets no more callbacks. The manager checks cover teardown order, when a
    /// manager may already be gone.
    /// </summary>
    private void OnDestroy()
    {
        this.OnDungeonUnlocked = null;
        saveLoadManager.OnInit -= OnInit;

        if (BaseManager<AchievementManager>.Instance != null)
        {
            BaseManager<AchievementManager>.Instance.OnAchievementAchieved -= OnAchievementAchieved;
        }

        if (BaseManager<CalendarManager>.Instance != null)
        {
            BaseManager<CalendarManager>.Instance.OnWeekPassed -= OnWeekPassed;
            BaseManager<CalendarManager>.Instance.OnDayPassed -= OnDayPasssed;
        }

        if (endGameControl != null)
        {
            endGameControl.OnCloseEndGameUI -= OnCloseEndGameUI;
        }
    }

    private void Awake()
    {
        dungeonIcon = GetComponentInChildren<UISprite>();

        saveLoadManager.OnInit += OnInit;
    }

    private void OnAchievementAchieved(AchievementModel achModel)
    {
        Init(false);
    }

    /// <summary>
    /// Once the touch is over a different object, the touch's pressed object is cleared. thisGO
    /// caches the marker's own object on the first drag.
    /// </summary>
    private void OnDrag()
    {
        if (thisGO == null)
            thisGO = this.gameObject;

        if (UICamera.currentTouch.current != thisGO)
        {
            UICamera.currentTouch.pressed = null;
        }
    }

    /// <summary>
    /// isTempDataExists only chooses which saved key the seventh dungeon's check reads.
    /// </summary>
    private void Init(bool isTempDataExists)
    {
        DungeonInfo dInfo = BaseManager<DungeonHelper>.Instance.GetDungeonInfo(dungeonMapType);
        int dungeonProgress = BaseManager<DungeonManager>.Instance.GetDungeonProgressFor(dungeonMapType);

        // Progress 0 makes the marker Available without returning, so the checks below still run.
        // LockDungeon and UnlockDungeon then leave the Available state unchanged.
        if (dungeonProgress == 0)
        {
            CurrentState = DungeonState.Available;
        }
        else if (dungeonProgress > 0)
        {
            // Positive progress means the dungeon was entered. Progress equal to roomNumber (for
            // example 3 of 3 rooms) is finished, and anything else is Explored. Either way, no
            // unlock checks follow.
            if (dungeonProgress == dInfo.roomNumber)
            {
                CurrentState = DungeonState.FinishExplored;
            }
            else
            {
                CurrentState = DungeonState.Explored;
            }
            return;
        }
        // For negative progress this turns Nothing into NotAvailable before the checks, so an
        // unlock from them raises OnDungeonUnlocked.
        LockDungeon();

        // Each condition either unlocks now or subscribes a handler that unlocks later. The weekly
        // handlers wait for week 1, and the daily one tries once.
        switch (condition)
        {
            case DungeonConditionToUnlock.Dungeon1Condition:
                {
                    if (LeagueManager.Instance.TotalLeaguePassed >= 2)
                    {
                        BaseManager<CalendarManager>.Instance.OnWeekPassed += OnWeekPassed;
                    }
                    break;
                }
            case DungeonConditionToUnlock.Dungeon2Condition:
                {
                    TklEvent TklEvent = TklEventsManager.GetInstance().GetTklEvent("Cheviot");
                    if (TklEvent.GetState() == TklEvent.EventState.IDLE
                        || TklEvent.GetState() == TklEvent.EventState.SIEGE
                        || TklEvent.GetState() == TklEvent.EventState.SIEGED
                        || TklEvent.isSieged)
                    {
                        if (BaseManager<PlayerInfoManager>.Instance.Difficulty != DifficultySetting.Tutorial)
                        {
                            UnlockDungeon();
                        }
                    }
                    break;
                }
            case DungeonConditionToUnlock.Dungeon3Condition:
                {
                    if (LeagueManager.Instance.league == 3)
                    {
                        BaseManager<CalendarManager>.Instance.OnWeekPassed += OnWeekPassed;
                    }
                    break;
                }
            case DungeonConditionToUnlock.Dungeon4Condition:
                {
                    // Requires a best record of 10 or more, outside Tutorial difficulty.
                    if (BaseManager<BattlethonManager>.Instance.bestBattlethonMatchRecord > 9 
                        && BaseManager<PlayerInfoManager>.Instance.Difficulty != DifficultySetting.Tutorial)
                    {
                        BaseManager<CalendarManager>.Instance.OnDayPassed += OnDayPasssed;
                    }
                    break;
                }
            case DungeonConditionToUnlock.Dungeon5Condition:
                {
                    if (BaseManager<AchievementManager>.Instance.GetAchievementModel("L6").isAchieved
                        && BaseManager<PlayerInfoManager>.Instance.Difficulty == DifficultySetting.Insane)
                    {
                        BaseManager<CalendarManager>.Instance.OnWeekPassed += OnWeekPassed;
                    }
                    break;
                }
            case DungeonConditionToUnlock.Dungeon6Condition:
                {
                    if (BaseManager<AchievementManager>.Instance.GetAchievementModel("C3").isAchieved)
                    {
                        UnlockDungeon();
                    }
                    break;
                }
            case DungeonConditionToUnlock.Dungeon7Condition:
                {
                    string eventString = string.Empty;
                    // The temp key is read only when OnInit reports temporary data. Runs triggered
                    // by achievements always read the regular key.
                    if (isTempDataExists)
                    {
                        eventString = PrefsName.GetInstance().TempEventKingCompleted();
                    }
                    else
                    {
                        eventString = PrefsName.GetInstance().EventKingCompleted();
                    }
                    // With the -1 default, a missing key never counts as completed. After
                    // completion, the unlock waits until the end-game result has been shown,
                    // either already or when its UI closes.
                    if (PreviewLabs.PlayerPrefs.GetInt(eventString, -1) == 1)
                    {
                        if (PreviewLabs.PlayerPrefs.GetInt(PrefsName.GetInstance().EndGameResultShown()) > 0)
                        {
                            UnlockDungeon();
                        }
                        else
                        {
                            endGameControl.OnCloseEndGameUI += OnCloseEndGameUI;
                        }
                    }
                    break;
                }
        }
        // Dev mode unlocks a locked marker whatever its condition.
        if (BaseManager<DevManager>.Instance.DevMode)
        {
            UnlockDungeon();
        }
    }

    /// <summary>
    /// Unsubscribes first, so each subscription unlocks only once.
    /// </summary>
    void OnCloseEndGameUI(int ratingValue)
    {
        endGameControl.OnCloseEndGameUI -= OnCloseEndGameUI;
        UnlockDungeon();
    }

    private void OnInit(GameObject go, bool isTempDataExists)
    {
		Init(isTempDataExists);

        // Subscribed after Init on every OnInit call, so each achievement re-evaluates this
        // marker.
        BaseManager<AchievementManager>.Instance.OnAchievementAchieved += OnAchievementAchieved;
	}
	
	/// <summary>
	/// Never demotes a marker that is Available, Explored or FinishExplored.
	/// </summary>
	private void LockDungeon()
	{
        if (CurrentState == DungeonState.Nothing || CurrentState == DungeonState.NotAvailable)
        { 
            CurrentState = DungeonState.NotAvailable;
        }
	}

    /// <summary>
    /// Only NotAvailable or Nothing can become Available here. The event fires only when leaving
    /// NotAvailable, so an unlock straight from Nothing is silent.
    /// </summary>
    private void UnlockDungeon()
    {
        if (CurrentState == DungeonState.NotAvailable || CurrentState == DungeonState.Nothing)
        {
            if (CurrentState == DungeonState.NotAvailable)
            {
                if (OnDungeonUnlocked != null)
                {
                    OnDungeonUnlocked(this.gameObject, dungeonMapType);
                }
            }
            CurrentState = DungeonState.Available;
            if (condition == DungeonConditionToUnlock.Dungeon7Condition)
            {
                completeKingNotification.SetActive(true);
            }
        }
    }

    void OnClick()
    {
        // A locked marker ignores clicks. Every other state opens DungeonPanel with this dungeon's
        // catalogue entry.
        if (CurrentState == DungeonState.NotAvailable && CurrentState == DungeonState.NotAvailable) { return; }

        BaseManager<DungeonPanel>.Instance.ShowInit(BaseManager<DungeonHelper>.Instance.GetDungeonInfo(dungeonMapType));
    }
}
