/*
 * Loads, saves and wipes the game's saved state by driving many singleton managers through
 * PreviewLabs.PlayerPrefs. Each piece of state has two copies: an actual record and a temp working
 * copy. Initialization runs one frame after isStartGame is set. It reads the TempDataExist and
 * GameRecordExist flags and passes isNewGame and isTempDataExist to every manager in a fixed
 * order, then raises OnInit. Loading a battle level writes the temp copy and sets TempDataExist to
 * 1. LateWeekPassedEventHandler commits temp into actual, clears that flag and flushes.
 * DeleteSlotSavedRecord resets one slot's keys by briefly making it the active slot, and the
 * static data string queues such deletions for Start.
 */
using UnityEngine;
using System.Collections.Generic;
using PreviewLabs;
using System;

public class SaveLoadManager : BaseManager<SaveLoadManager>
{
	/// <summary>
	/// Listeners get this manager's GameObject and the isTempDataExist value that the finished
	/// Initialization used.
	/// </summary>
	public delegate void OnInitEvent(GameObject go, bool isTempDataExist);

	/// <summary>
	/// Raised at the end of each Initialization, after every manager has loaded and the loading
	/// screen has been set to Opening.
	/// </summary>
	public event OnInitEvent OnInit;

	/// <summary>
	/// Semicolon-separated slot indices to wipe when Start runs. It is static, so it can be filled
	/// before this component exists. For "1;3;" the split gives "1", "3" and "", so slots 1 and 3
	/// are deleted and the empty piece is skipped. A piece that is not an integer makes int.Parse
	/// throw a FormatException, and then the string is not cleared.
	/// </summary>
	public static string data = string.Empty;

	/// <summary>
	/// Polled in Update. Setting it true runs Initialization once on the next frame, and then it is
	/// reset to false.
	/// </summary>
	public bool isStartGame;
	/// <summary>
	/// Must carry a QuestControl component, because Initialization, SaveActualData and ClearStatic
	/// each fetch it with GetComponent and call it without a null check.
	/// </summary>
	public GameObject quest;
	/// <summary>
	/// Must carry a RecruitmentListControl, which ClearStatic resets.
	/// </summary>
	public GameObject recruitment;
	public TrainingManager training;

	/// <summary>
	/// Every key below is built through this object. GetGameSlot is called before key use, so that
	/// the keys follow the value stored under GameSlot.
	/// </summary>
	private PrefsName _prefsName = PrefsName.GetInstance();
	
	/// <summary>
	/// Raw flag read from prefs. Any value above 0 counts as temp data being present.
	/// </summary>
	private int iTempDataExist = 0;
	/// <summary>
	/// Read only when no temp data exists. A value of 0 or less means the slot has no committed
	/// record.
	/// </summary>
	private int gameRecordExist = 0;
	/// <summary>
	/// Set only on the no-temp-data branch. When temp data exists it keeps its earlier value, which
	/// is false on the first run.
	/// </summary>
	private bool isNewGame = false;
	private bool isTempDataExist = false;
	/// <summary>
	/// Read from prefs during Initialization. Together with BackFromBattle, it decides whether gold
	/// is committed on load.
	/// </summary>
	private int battleType = 0;

	/// <summary>
	/// Drops all OnInit subscribers so that this destroyed object no longer references them.
	/// </summary>
	void OnDestroy()
	{
		OnInit = null;
	}

	/// <summary>
	/// Start runs before this component's first Update. Queued slot deletions therefore finish
	/// before an Initialization requested through isStartGame.
	/// </summary>
	void Start()
	{
		if(data!=string.Empty)
		{
			// Example: "2;" splits into "2" and "", so slot 2 is deleted.
			string[] temp = data.Split(';');
			foreach(string i in temp)
			{
				if(i!=string.Empty)
				{
					DeleteSlotSavedRecord(int.Parse(i));
				}
			}
			// Cleared after processing, so the same slots are not wiped again on a later Start.
			data = string.Empty;
		}
	}

	/// <summary>
	/// No null checks here, so LobbyControl and CalendarManager must already exist whenever this
	/// component is enabled.
	/// </summary>
	void OnEnable()
	{
		// Before a battle level loads, the current state is written to the temp copy.
		LobbyControl.GetInstance().OnLoadBattleLevel += OnLoadBattleLevel;
		// After each LateWeekPassed event, the temp copy is committed to the actual record.
		CalendarManager.Instance.LateWeekPassedEventHandler += SaveTklData;
	}

	/// <summary>
	/// The null checks let unsubscribing go ahead when either singleton no longer exists.
	/// </summary>
	void OnDisable()
	{
		if(LobbyControl.GetInstance() != null)
		{
			LobbyControl.GetInstance().OnLoadBattleLevel -= OnLoadBattleLevel;
		}
		if(CalendarManager.Instance != null)
		{
			CalendarManager.Instance.LateWeekPassedEventHandler -= SaveTklData;
		}
	}

	/// <summary>
	/// Resetting the flag after the call limits each request to exactly one Initialization.
	/// </summary>
	void Update()
	{
		if(isStartGame)
		{
			Initialization();
			isStartGame = false;
		}
	}

	/// <summary>
	/// The calls run in a fixed order, because later managers read data that earlier ones loaded;
	/// see the existing note about the calendar. Every loader receives the same pair of flags. For
	/// example, TempDataExist = 0 and GameRecordExist = 0 give isNewGame = true and isTempDataExist
	/// = false. TempDataExist = 1 gives isTempDataExist = true, and isNewGame keeps its previous
	/// value.
	/// </summary>
	void Initialization()
	{
		LoadingController.GetInstance().Init();
		LoadLobbyChecker.Instance.Init(isTempDataExist);
		// set total slot first!
		_prefsName.GetGameSlot();
		// check that temp data exist or not
		iTempDataExist = PreviewLabs.PlayerPrefs.GetInt(_prefsName.TempDataExist());

		// temp data doesnt exist
		if(iTempDataExist <= 0)
		{
			// No temp copy, so the managers load from the actual record, or start fresh if none
			// exists.
			isTempDataExist = false;
			gameRecordExist = PreviewLabs.PlayerPrefs.GetInt(_prefsName.GameRecordExist());

			// no actual data found now it is firt time start game
			if(gameRecordExist <= 0)
			{
				// For example, a GameRecordExist of 0 (or a missing key read as 0) makes every
				// loader treat the slot as new.
				isNewGame = true;
			}
			else
			{
				isNewGame = false;
			}
		}
		else
		{
			// SaveTempData sets this flag. SaveTklData and DeleteSlotSavedRecord clear it.
			isTempDataExist = true;
		}

		// load achievment
		AchievementManager.Instance.LoadData(isNewGame, isTempDataExist);

		// Player data is loaded before LobbyCharControl builds the characters below.
		PlayerManager.Instance.LoadData (isNewGame, isTempDataExist);

		// load char into a single death unit
		LobbyCharControl.instance.CharacterInitialization (isTempDataExist, true);

		// load game calender
		TklEventsManager.GetInstance().LoadAndInit(isNewGame, isTempDataExist);

		// load gold
		GoldManager.instance.LoadData (isNewGame, isTempDataExist);

		// Both values must be read after GoldManager.LoadData, because the commit below acts on
		// what that load put in place.
		int backfromBattle = PreviewLabs.PlayerPrefs.GetInt(_prefsName.BackFromBattle());
		// Example: battleType 0 and backfromBattle 2 commit gold. battleType 1, or backfromBattle
		// 1 or less, skips the commit.
		battleType = PreviewLabs.PlayerPrefs.GetInt(_prefsName.BattleType());

		// only update when back from non-siege battle
		if(battleType < 1 && backfromBattle > 1)
			GoldManager.instance.SaveTempDataIntoActualData();

		// load quest
		QuestRoyal.instance.Initialization (isNewGame, isTempDataExist);
		// Each quest group loads independently with the same flags.
		QuestGolden.instance.Initialization (isNewGame, isTempDataExist);
		// Same as the group above, with its own keys.
		QuestBlades.instance.Initialization (isNewGame, isTempDataExist);
		// Same as the group above, with its own keys.
		QuestShadow.instance.Initialization (isNewGame, isTempDataExist);

		// Called after the four quest groups have initialized.
		quest.GetComponent<QuestControl>().LoadData (isNewGame, isTempDataExist);

		// load game database class
		ClassDatabaseManager.Instance.LoadData (isNewGame, isTempDataExist);

		// load game speed
		ChangeGameSpeedController.LoadData (isNewGame, isTempDataExist);

		// load upgrade facilties
		UpgradeFacilityManager.GetInstance().LoadData(isNewGame, isTempDataExist);
		// load upgrade class
		UpgradeClassManager.GetInstance().LoadData(isNewGame, isTempDataExist);

		// Siege data loads after the facility and class upgrade managers.
		SiegeManager.Instance.LoadData(isNewGame, isTempDataExist);

		// Only the temp flag is passed. This loader does not receive isNewGame.
		LeagueManager.Instance.Initialization(isTempDataExist);

		// Recruitment loads after the league and class database.
		RecruitmentControl.instance.Initialization (isNewGame, isTempDataExist);

		// Tutorial flags load before the remaining managers.
		TutorialDataManager.GetInstance().Initialization(isNewGame, isTempDataExist);

		// Make sure PP is full on launch
		GoldManager.instance.GetMaxTP(isTempDataExist);

		// needs to be initialized to make unique characters
		// this has to be initialized after calendar manager
		// because notifying & other events listable
		// can't access all data hence unable to perform
		// operations.
		EventUniqueCharManager.instance.InitializeDungeonBosses(isTempDataExist);

		// Dungeon data loads after the unique-character bosses have been set up on the line above.
		DungeonManager.Instance.LoadData(isNewGame,isTempDataExist);

		// load calendar
		CalendarManager.Instance.Initialization(isNewGame, isTempDataExist);

		// load other settings
		LobbyControl.GetInstance().Initialization(isNewGame, isTempDataExist);

		// Battlethon loads after the calendar and lobby settings.
		BattlethonManager.Instance.LoadData(isNewGame, isTempDataExist);

		// This is the second EventUniqueCharManager call. The boss setup ran before the dungeon
		// and calendar loads, and this full initialization runs after them.
		EventUniqueCharManager.instance.Initialization(isTempDataExist);

		// Unique Lancer Unit. If current Lancer Unit has completed 
		// the unique story, if so we need to update it to max level.
		// Because previous version has loaded unit of previous lv.
		EventLancerManager.instance.Initialization(isTempDataExist);

		// Runs before OnInit, so listeners see the loading controller already in its Opening
		// state.
		LoadingDone();

		// The event is null when nothing subscribed, so the check avoids a NullReferenceException.
		if(OnInit!=null)
		{
			OnInit(gameObject, isTempDataExist);
		}

	}

	/// <summary>
	/// Switches the loading controller to Opening once every manager has loaded.
	/// </summary>
	void LoadingDone()
	{
		LoadingController.GetInstance().SetState(LoadingController.State.Opening);
	}

	/// <summary>
	/// The GameObject argument is not used. Any battle-level load saves the temp copy.
	/// </summary>
	void OnLoadBattleLevel(GameObject go)
	{
		SaveTempData();
	}

	/// <summary>
	/// Writes every manager's working state to its temp keys, then sets TempDataExist to 1. The
	/// next Initialization then takes the temp branch, and no manager gets isNewGame set. Managers
	/// with a SaveData(bool) method get true here, while SaveActualData passes false. Of the three
	/// save methods, only SaveTklData calls Flush.
	/// </summary>
	public void SaveTempData()
	{

		// Resolves the keys to the active slot before any manager writes.
		_prefsName.GetGameSlot();
		
		CalendarManager.Instance.SaveTempData();
		LobbyCharControl.instance.SaveTempData();
		PlayerManager.Instance.SaveTempData();
		GoldManager.instance.SaveTempData();
		QuestRoyal.instance.SaveTempData();
		QuestGolden.instance.SaveTempData();
		QuestBlades.instance.SaveTempData();
		QuestShadow.instance.SaveTempData();
		EventUniqueCharManager.instance.SaveTempData();
		RecruitmentControl.instance.SaveTempData();
		LeagueManager.Instance.SaveTempData();
		// These managers use true for their temp save. The same calls in SaveActualData use false.
		ClassDatabaseManager.Instance.SaveData(true);
		ChangeGameSpeedController.SaveData(true);
		SiegeManager.Instance.SaveData(true);
		TklEventsManager.GetInstance().SaveData(true);
		UpgradeFacilityManager.GetInstance().SaveData(true);
		UpgradeClassManager.GetInstance().SaveData(true);
		AchievementManager.Instance.SaveData(true);
		BattlethonManager.Instance.SaveData(true);
		LobbyControl.GetInstance().SaveTempData();
		TutorialDataManager.GetInstance().SaveTempData();
		
		// Set after the managers above have written their temp data, but before the dungeon save
		// on the next line.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempDataExist(), 1);

		// The dungeon is the last manager saved in this method.
		DungeonManager.Instance.SaveData(true);
	}

	/// <summary>
	/// Takes an int so that it can be attached to LateWeekPassedEventHandler. Example: with
	/// TempDataExist at 1, a commit leaves TempDataExist 0 and GameRecordExist 1. The next
	/// Initialization then loads the actual record, with isNewGame false.
	/// </summary>
	public void SaveTklData(int iMonth)
	{
		// Resolves the keys to the active slot before the commit writes anything.
		_prefsName.GetGameSlot();
		
		// The commit must finish before the flags below change, so the flags never describe data
		// that has not been written.
		SaveActualData();

		// With the temp copy now merged, the next load reads the actual record.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempDataExist(), 0);
		// Marks the slot as holding a committed record, so it is no longer treated as a new game.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.GameRecordExist(), 1);
		// Writes the cached preference values to storage. Of the save and delete methods here,
		// only this one flushes.
		PreviewLabs.PlayerPrefs.Flush();
	}

	/// <summary>
	/// Promotes each manager's temp data to its actual keys. It is called only from SaveTklData,
	/// after GetGameSlot.
	/// </summary>
	private void SaveActualData()
	{
		// DeleteSlotSavedRecord sets this flag back to 0.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.SlotOccupied(), 1);

		PlayerManager.Instance.SaveTempDataIntoActualData();
		LobbyCharControl.instance.SaveTempDataIntoActualData();
		GoldManager.instance.SaveTempDataIntoActualData();
		LeagueManager.Instance.SaveTempDataIntoActualData();
		QuestRoyal.instance.SaveTempDataIntoActualData();
		QuestGolden.instance.SaveTempDataIntoActualData();
		QuestBlades.instance.SaveTempDataIntoActualData();
		QuestShadow.instance.SaveTempDataIntoActualData();
		// QuestControl saves its actual data directly with false. SaveTempData has no matching
		// QuestControl call.
		quest.GetComponent<QuestControl>().SaveData(false);
		EventUniqueCharManager.instance.SaveTempDataIntoActualData();
		CalendarManager.Instance.SaveTempDataIntoActualData();
		RecruitmentControl.instance.SaveTempDataIntoActualData();
		// The SaveData(false) calls write the actual record for managers that have no
		// SaveTempDataIntoActualData step.
		ClassDatabaseManager.Instance.SaveData(false);
		ChangeGameSpeedController.SaveData(false);
		SiegeManager.Instance.SaveData(false);
		TklEventsManager.GetInstance().SaveData(false);
		UpgradeFacilityManager.GetInstance().SaveData(false);
		UpgradeClassManager.GetInstance().SaveData(false);
		AchievementManager.Instance.SaveData(false);
		LobbyControl.GetInstance().SaveTempDataIntoActualData();
		TutorialDataManager.GetInstance().SaveTempDataIntoActualData();

		//Save last so that value will be arranged after most of computation has been called.
		BattlethonManager.Instance.SaveData(false);
		// Saved after BattlethonManager, in line with the note above.
		DungeonManager.Instance.SaveData(false);
	}

	/// <summary>
	/// Resets every listed key for slot iSlot, in both its actual and temp forms, to 0, empty or
	/// -1. It then restores the previously active slot and clears in-memory static state. Counted
	/// keys are read before their counts are zeroed, because the counts bound the loops that clear
	/// the indexed keys.
	/// </summary>
	public void DeleteSlotSavedRecord(int iSlot)
	{
		int iTempTotalUnits = 0;
		// The four suffixes for the league status keys and the repeated-league keys.
		string[] leagueNames = { "Village", "City", "Capital", "King" };
		int slotCount = 0;
		// Suffixes 0 to 3 for the per-group quest reputation and story keys.
		int[] slotData = { 0, 1, 2, 3 };

		// Storing the slot index first and then calling GetGameSlot makes every key below resolve
		// to the slot being wiped. The slot that was active before is restored at the end.
		int iActiveSlot = PreviewLabs.PlayerPrefs.GetInt(_prefsName.GameSlot());
		// Overwrites the active slot index. The value saved above in iActiveSlot is written back
		// near the end.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.GameSlot(),iSlot);
		_prefsName.GetGameSlot();

		// get all the units that are exist in game
		iTempTotalUnits = PreviewLabs.PlayerPrefs.GetInt(_prefsName.TotalUnits());
		// Marks the slot as empty, reversing what SaveActualData sets.
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.SlotOccupied(), 0);

		// reset calendar records
		PreviewLabs.PlayerPrefs.SetString(_prefsName.CurrentDate(), string.Empty);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.League(), 0);
		// Four names give four LeagueStatus keys, for example LeagueStatus + "City".
		for(int i=0;i<leagueNames.Length;i++)
		{
			PreviewLabs.PlayerPrefs.SetString (_prefsName.LeagueStatus()+leagueNames[i], string.Empty);
		}
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.LeagueComplete(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.DaysLeftToBattle(), 0);
		PreviewLabs.PlayerPrefs.SetString (_prefsName.NextBattleDate(), string.Empty);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.CurrentMatch(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TotalMatch(), 0);
		PreviewLabs.PlayerPrefs.SetString (_prefsName.BattleDate(), string.Empty);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.BattleType(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.BattleDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.BackFromBattle(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.CompleteOneLeague(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.LastLeagueRewarded(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TotalLeaguePassed(), 0);

		//Manage units - Uses unique PK
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TotalUnits(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TotalRecruitedUnits(), 0);
		// The bound is the unit count read before TotalUnits was zeroed. With 5 units, Unit0 to
		// Unit4 are cleared. Reading it afterwards would give 0 and clear nothing.
		for(int i=0; i<iTempTotalUnits; i++)
		{
			PreviewLabs.PlayerPrefs.SetString (_prefsName.Unit()+i.ToString(), string.Empty);
		}
		PreviewLabs.PlayerPrefs.SetString(_prefsName.BattleUnit(), string.Empty);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.LoadLobbyBefore(), 0);



		// The variable is reused to hold the temp unit count, read before TempTotalUnits is
		// zeroed. This value also bounds the temp unit loop and the experience loop further down.
		iTempTotalUnits = PreviewLabs.PlayerPrefs.GetInt(_prefsName.TempTotalUnits());
		// Both flags at 0 make a later Initialization on this slot treat it as a new game.
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempDataExist(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.GameRecordExist(),0);
		// reset calendar temp records
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempCurrentDate(), string.Empty);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempLeague(), 0);
		// Same four league suffixes, for the temp status keys.
		for(int i=0;i<leagueNames.Length;i++)
		{
			PreviewLabs.PlayerPrefs.SetString (_prefsName.TempLeagueStatus()+leagueNames[i], string.Empty);
		}
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempLeagueComplete(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempDaysLeftToBattle(), 0);
		PreviewLabs.PlayerPrefs.SetString (_prefsName.TempNextBattleDate(), string.Empty);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempCurrentMatch(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTotalMatch(), 0);
		PreviewLabs.PlayerPrefs.SetString (_prefsName.TempBattleDate(), string.Empty);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempBattleType(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempBattleDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempCompleteOneLeague(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempLastLeagueRewarded(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTotalLeaguePassed(), 0);

		//Manage temp units - Uses unique PK
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTotalUnits(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTotalRecruitedUnits(), 0);
		// The bound is the temp unit count read above. For example, 3 clears TempUnit0 to
		// TempUnit2.
		for(int i=0; i<iTempTotalUnits; i++)
		{
			PreviewLabs.PlayerPrefs.SetString (_prefsName.TempUnit()+i.ToString(), string.Empty);
		}
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempBattleUnit(), string.Empty);

		//Resets event lancer story completeness flag.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.EventLancerCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.EventLancerPlayerChoice(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.EventLancerRewardGiven(), 0);

		//Resets event quest flags.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.EventDragonCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.EventKingCompleted(), 0);
		
		//Resets unique quest flags.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniLancerCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniSpearmanCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniSageCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniClericCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniRangerCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniHunterCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniThiefCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.BMShadowCorpsCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniBossBattleMageCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniBossChampionCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniBossJavelineerCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniBossPhantomCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniBossRoyalGuardCompleted(), 0);

		//Reset unique quest day flags.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniLancerDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniSpearmanDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniSageDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniClericDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniRangerDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniHunterDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniThiefDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.BMSelection(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.BMShadowCorpsDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.BMShadowCorpsDaysInterval(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniBossBattleMageDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniBossChampionDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniBossJavelineerDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniBossPhantomDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniBossRoyalGuardDays(), 0);

		//Resets unique quest recruitment flags.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniLancerRecruited(), 0);
		// Only these two unique characters have recruitment flags that are reset.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniSpearmanRecruited(), 0);

		//Resets event quest flags
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.QuestEventEnable(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.QuestEventQuestId(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.QuestEventPkid(), 0);

		//Resets rate us flag
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.RateUsShown(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.RateUsShown2nd(), 0);



		//Resets event lancer story completeness flag.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempEventLancerCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempEventLancerPlayerChoice(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempEventLancerRewardGiven(), 0);
		
		//Resets event quest flags.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempEventDragonCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempEventKingCompleted(), 0);
		
		//Resets unique quest flags.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniLancerCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniSpearmanCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniSageCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniClericCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniRangerCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniHunterCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniThiefCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempBMShadowCorpsCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniBossBattleMageCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniBossChampionCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniBossJavelineerCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniBossPhantomCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniBossRoyalGuardCompleted(), 0);
		
		//Reset unique quest day flags.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniLancerDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniSpearmanDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniSageDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniClericDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniRangerDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniHunterDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniThiefDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempBMSelection(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempBMShadowCorpsDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempBMShadowCorpsDaysInterval(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniBossBattleMageDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniBossChampionDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniBossJavelineerDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniBossPhantomDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniBossRoyalGuardDays(), 0);
		
		//Resets unique quest recruitment flags.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniLancerRecruited(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniSpearmanRecruited(), 0);

		// The temp and actual keys for this unique quest are reset side by side, not within the
		// temp and actual blocks above.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniAndroidGuyDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempUniAndroidGuyCompleted(), 0);

		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniAndroidGuyCompleted(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.UniAndroidGuyDays(), 0);

		//Resets event quest flags
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempQuestEventEnable(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempQuestEventQuestId(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempQuestEventPkid(), 0);

		//Resets rate us flag
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempRateUsShown(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempRateUsShown2nd(), 0);

		// Both copies of the consecutive-loss count go back to 0.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TotalLostConsecutively(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempTotalLostConsecutively(), 0);

		//Manage Quest 
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.CompletedQuest(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempCompletedQuest(), 0);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.QuestDetails(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempQuestDetails(), string.Empty);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.QuestMonth(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempQuestMonth(), 0);
		//Manage Quest stories per royal/golden/etc.
		for(int i=0; i<slotData.Length; i++)
		{
			PreviewLabs.PlayerPrefs.SetInt(_prefsName.QuestReputation()+slotData[i].ToString(), 0);
			PreviewLabs.PlayerPrefs.SetInt(_prefsName.QuestReputationPoint()+slotData[i].ToString(), 0);
			PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempQuestReputation()+slotData[i].ToString(), 0);
			PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempQuestReputationPoint()+slotData[i].ToString(), 0);

			// The story count is read before it is zeroed at the end of this iteration. Example:
			// if QuestTotalStory2 is 3, then QuestStoryPkid20, 21 and 22 and their temp forms are
			// cleared. The slot suffix is one digit, so the joined keys do not collide.
			slotCount = PreviewLabs.PlayerPrefs.GetInt(_prefsName.QuestTotalStory()+slotData[i].ToString());
			for(int j=0; j<slotCount; j++)
			{
				PreviewLabs.PlayerPrefs.SetInt(_prefsName.QuestStoryPkid()+slotData[i].ToString()+j.ToString(), 0);
				PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempQuestStoryPkid()+slotData[i].ToString()+j.ToString(), 0);
			}
			// Zeroed last, because the loop above depends on its old value.
			PreviewLabs.PlayerPrefs.SetInt(_prefsName.QuestTotalStory()+slotData[i].ToString(), 0);
		}

		//Reset Data for Recruitment- done initial load for units and actual recruitment needs to set manually (bcs random data)
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.GetIsTutorialUnitsSaveFileName(), 0);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecUnitsVillage(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecUnitsForest(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecUnitsMountain(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecUnitsCity(), string.Empty);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.RecUnitsY2Added(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.RecUnitsY3Added(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.RecIsTutorialShownRLC(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.RecDaysLeftRLC(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.RecRecruitmentPlaceRLC(), 0);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecUnitsFoundRLC(), string.Empty);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.RecIsAvailableRLC(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.RecIsSearching(), 0);
		// These recruitment keys hold floats, so they are reset with SetFloat.
		PreviewLabs.PlayerPrefs.SetFloat(_prefsName.RecRecruitmentDays(), 0);
		PreviewLabs.PlayerPrefs.SetFloat(_prefsName.RecBaseRecruitmentDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.RecRecruitmentPlace(), 0);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecUnitsFound(), string.Empty);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.RecUniCharacterFound(), 0);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecNumKnightVill(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecNumKnightForr(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecNumKnightMoun(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecNumKnightCity(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecNumArcherVill(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecNumArcherForr(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecNumArcherMoun(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecNumArcherCity(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecNumWarriorVill(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecNumWarriorForr(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecNumWarriorMoun(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecNumWarriorCity(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecNumMageVill(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecNumMageForr(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecNumMageMoun(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecNumMageCity(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecNumThiefVill(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecNumThiefForr(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecNumThiefMoun(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.RecNumThiefCity(), string.Empty);

		// Temp mirror of the recruitment keys above.
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecUnitsVillage(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecUnitsForest(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecUnitsMountain(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecUnitsCity(), string.Empty);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempRecUnitsY2Added(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempRecUnitsY3Added(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempRecIsTutorialShownRLC(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempRecDaysLeftRLC(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempRecRecruitmentPlaceRLC(), 0);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecUnitsFoundRLC(), string.Empty);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempRecIsAvailableRLC(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempRecIsSearching(), 0);
		PreviewLabs.PlayerPrefs.SetFloat(_prefsName.TempRecRecruitmentDays(), 0);
		PreviewLabs.PlayerPrefs.SetFloat(_prefsName.TempRecBaseRecruitmentDays(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempRecRecruitmentPlace(), 0);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecUnitsFound(), string.Empty);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempRecUniCharacterFound(), 0);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumKnightVill(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumKnightForr(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumKnightMoun(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumKnightCity(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumArcherVill(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumArcherForr(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumArcherMoun(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumArcherCity(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumWarriorVill(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumWarriorForr(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumWarriorMoun(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumWarriorCity(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumMageVill(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumMageForr(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumMageMoun(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumMageCity(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumThiefVill(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumThiefForr(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumThiefMoun(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumThiefCity(), string.Empty);

		// Six training entries, indices 0 to 5, each with an actual and a temp key.
		for(int i=0;i<6;i++)
		{
			PreviewLabs.PlayerPrefs.SetString(_prefsName.UnitTraining()+i.ToString(), string.Empty);
			PreviewLabs.PlayerPrefs.SetString(_prefsName.TempUnitTraining()+i.ToString(), string.Empty);
		}

		//Manage class units
		for(int i=0; i<iTempTotalUnits; i++)
		{
			// Bounded by the temp unit count read earlier. Stat keys for indices at or above that
			// count stay untouched.
			PreviewLabs.PlayerPrefs.SetInt(_prefsName.ExpStamina()+i.ToString(), 0);
			PreviewLabs.PlayerPrefs.SetInt(_prefsName.ExpStrength()+i.ToString(), 0);
			PreviewLabs.PlayerPrefs.SetInt(_prefsName.ExpIntelligence()+i.ToString(), 0);
			PreviewLabs.PlayerPrefs.SetInt(_prefsName.ExpAgility()+i.ToString(), 0);

			PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempExpStamina()+i.ToString(), 0);
			PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempExpStrength()+i.ToString(), 0);
			PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempExpIntelligence()+i.ToString(), 0);
			PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempExpAgility()+i.ToString(), 0);
		}
		// Each per-class upgrade string is emptied.
		PreviewLabs.PlayerPrefs.SetString(_prefsName.UpgradeKnight(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.UpgradeWarrior(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.UpgradeThief(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.UpgradeArcher(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.UpgradeMagician(), string.Empty);


		//Manage slots
		for(int i=0; i<5; i++)
		{
			// Five slot entries, indices 0 to 4, each in actual and temp form.
			PreviewLabs.PlayerPrefs.SetString(_prefsName.SlotData()+i.ToString(), string.Empty);
			PreviewLabs.PlayerPrefs.SetString(_prefsName.TempSlotData()+i.ToString(), string.Empty);
		}


		//Manage money
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.Gold(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.Kurestal(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TP(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.FullTP(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempGold(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempKurestal(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempTP(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempFullTP(), 0);
		// League scheduling counters are reset alongside the currency values.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.DaysB4Match(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.LeagueRepeat(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.LeagueMatchDeclare(), 0);

		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempDaysB4Match(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempLeagueRepeat(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempLeagueMatchDeclare(), 0);

		//Reset repeated league records
		for(int i=0;i<leagueNames.Length;i++)
		{
			// The bound is inclusive, so indices 0 to 10 give 11 per league. Across 4 leagues that
			// is 44 actual and 44 temp keys.
			for(int j=0;j<=10;j++)
			{
				PreviewLabs.PlayerPrefs.SetString (_prefsName.RepeatLeagueStatus()+leagueNames[i]+j.ToString(), string.Empty);
				PreviewLabs.PlayerPrefs.SetString (_prefsName.TempRepeatLeagueStatus()+leagueNames[i]+j.ToString(), string.Empty);
			}
		}
		
		// Both copies of the monthly tips message are reset.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.MonthlyTipsMsg(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempMonthlyTipsMsg(), 0);

		// Only the actual form of this flag is reset.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.EndGameResultShown(), 0);

		// Reset class upgrades
		PreviewLabs.PlayerPrefs.SetString(_prefsName.GetUpgradeClassSaveName(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.GetTempUpgradeClassSaveName(), string.Empty);
		
		// Reset facility upgrades
		PreviewLabs.PlayerPrefs.SetString(_prefsName.GetUpgradeFacilitySaveName(), string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.GetTempUpgradeFacilitySaveName(), string.Empty);
		// Reset achievements
		List<AchievementModel> achievements = new List<AchievementModel>(AchievementManager.Instance.GenerateAchievements(DifficultySetting.Insane).Values);
		// Keys are built from the achievementName of each model in the collection generated for
		// DifficultySetting.Insane. Only names in that collection are cleared.
		foreach (AchievementModel achievement in achievements)
		{
			PreviewLabs.PlayerPrefs.SetString(_prefsName.GetAchManagerSave()+achievement.achievementName, string.Empty);
			PreviewLabs.PlayerPrefs.SetString(_prefsName.GetTempAchManagerSave()+achievement.achievementName, string.Empty);
		}
		achievements = null;
		//Reset Siege
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.GetSiegeManagerSaveName(),0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.GetTempSiegeManagerSaveName(),0);
		//Reset event calendar
		PreviewLabs.PlayerPrefs.SetString(_prefsName.GetTKLEventsManagerSave(),string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.GetTempTKLEventsManagerSave(),string.Empty);
		//Reset Game Speed
		PreviewLabs.PlayerPrefs.SetFloat(_prefsName.GetGameSpeedCtrlSaveName(), 0.0f);
		PreviewLabs.PlayerPrefs.SetFloat(_prefsName.GetTempGameSpeedCtrlSaveName(), 0.0f);
		//Reset class database
		PreviewLabs.PlayerPrefs.SetString(_prefsName.GetClassDBSaveName(),string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.GetTempClassDBSaveName(),string.Empty);
		
		//Reset tutorial shown
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.RecIsTutorialShownRLC(), 0);
		// The tutorial-shown flags go back to 0, so those tutorials count as not shown for this
		// slot.
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownConTraining(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownQuest(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownLowTP(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownSiege(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownAchievement(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownUpFacilities(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownLevelUp(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownUpClass(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownClassAdv(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownLevelUp2(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownClassDB(), 0);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.MapLocation(), string.Empty);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempRecIsTutorialShownRLC(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTutorialShownConTraining(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTutorialShownQuest(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTutorialShownLowTP(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTutorialShownSiege(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTutorialShownAchievement(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTutorialShownUpFacilities(), 0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTutorialShownLevelUp(), 0);

		// Battlethon
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.GetTempBattlethonSave(), -1);
		// Both battlethon keys are reset to -1 rather than 0. A check for a cleared battlethon
		// save must compare against -1.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.GetBattlethonSave(), -1);

		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempTutorialShownUpClass(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempTutorialShownClassAdv(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempTutorialShownLevelUp2(), 0);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempTutorialShownClassDB(), 0);
		// Clears the temp map location, matching the actual key cleared above.
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempMapLocation(), string.Empty);

		//Reset dungeon
		PreviewLabs.PlayerPrefs.SetString(_prefsName.GetDungeonManagerSaveName(),string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.GetTempDungeonManagerSaveName(),string.Empty);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.EventLancerReward(),string.Empty);

		// reset TKL records
		PreviewLabs.PlayerPrefs.SetString(_prefsName.GetTKLRecordForAllGeneratedQuestSaveFileName(), string.Empty);
		// Restores the slot that was active before the wipe. The next line re-resolves the keys,
		// so later saves target that slot again.
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.GameSlot(),iActiveSlot);
		_prefsName.GetGameSlot();

		// In-memory static state is cleared on every delete, whichever slot was wiped.
		ClearStatic();
	}

	/// <summary>
	/// Wiping preference keys leaves values held in memory. This method resets those held by the
	/// managers, panels and static fields listed here. Both inspector references, quest and
	/// recruitment, must be assigned for it to run.
	/// </summary>
	public void ClearStatic()
	{
		LeagueManager.Instance.ClearStaticData();
		RecruitmentControl.instance.ClearStaticData();
		// PlayerManager is reset through a static method rather than an instance.
		PlayerManager.ResetData();
		quest.GetComponent<QuestControl>().ClearStaticData();
		EventUniqueCharManager.instance.ClearStatic();
		recruitment.GetComponent<RecruitmentListControl>().Reset();
		LobbyCharControl.instance.ClearStatic();
		training.ClearStatic();
		CalendarManager.Instance.ClearStaticData();
		// The dungeon panel's static siege and info references are set to null.
		DungeonPanel.battleSiegeData = null;
		DungeonPanel.dungeonInfo = null;
		// The battlethon counters are set back to 0.
		BattlethonPanel.BattlethonBattleCount = 0;
		LoadLobbyChecker.lastBattlethon = 0;
		TklEvent.GetInstance().ClearStatic();
		// The calendar's static declaration string is emptied.
		CalendarManager.declaringNextOppoOrLeagueDate = string.Empty;
	}
}
