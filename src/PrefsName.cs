/*
 * Builds the string keys under which game state is saved and loaded through
 * PreviewLabs.PlayerPrefs, so every caller reads and writes a value under one agreed name. Most
 * keys are a fixed base name followed by the current slot number, which keeps each save slot's
 * data apart. A parallel set puts "Temp" in front of the base name, so a second copy of the same
 * state can sit beside the live one. The slot number lives on the shared instance from GetInstance
 * and changes only when GetGameSlot reads the stored slot, so that call must come first. A few
 * keys carry no slot suffix and are shared by all slots.
 */
using UnityEngine;

/// <summary>
/// Holds no saved values itself. Each method only returns a key string, and the caller passes it to
/// PlayerPrefs to get or set the value.
/// </summary>
public class PrefsName
{
    /// <summary>
    /// Base names that the methods join with the slot number. The string value, not the constant's
    /// name, is what ends up in storage. Changing a value therefore stops the game from finding
    /// anything saved under the old text.
    /// </summary>
    private const string TKL_RECORD_FOR_ALL_GENERATED_QUESTS = "TKLRecordForAllGeneratedQuests";
    private const string IS_TUTORIAL_UNITS_SAVE_FILE_NAME = "IsTutorialUnits";
    private const string LAST_BATTLETHON_MONTH = "LastBattlethonMonth";
    /// <summary>
    /// Used without a slot suffix, because it holds which slot is active and has to be readable
    /// before any slot is known.
    /// </summary>
    private const string gameSlot = "GameSlot";
    /// <summary>
    /// Used in two forms: bare by IndividualSlotOccupied and with the slot suffix by SlotOccupied,
    /// so the two yield different keys.
    /// </summary>
    private const string slotOccupied = "SlotOccupied";
    /// <summary>
    /// Like slotOccupied, this is used bare by IndividualCurrentDate and with the slot by
    /// CurrentDate.
    /// </summary>
    private const string currentDate = "CurrentDate";
    private const string league = "League";
    private const string prevLeague = "PrevLeague";
    private const string leagueStatus = "LeagueStatus";
    private const string leagueComplete = "LeagueComplete";
    private const string daysLeftToBattle = "DaysLeftToBattle";
    private const string nextBattleDate = "BattleDate";
    private const string currentMatch = "CurrentMatch";
    private const string totalMatch = "TotalMatch";
    private const string battleDate = "BattleDate";
    private const string battleType = "BattleType";
    private const string battleDays = "BattleDays";
    private const string backFromBattle = "BackFromBattle";
    private const string completeOneLeague = "CompleteOneLeague";
    private const string lastLeagueRewarded = "LastLeagueRewarded";
    private const string totalUnits = "TotalUnits";
    private const string totalRecruitedUnits = "TotalRecruitedUnits";
    private const string unit = "Unit";
    private const string battleUnit = "BattleUnit";
    private const string tempDataExist = "TempDataExist";
    private const string gameRecordExist = "GameRecordExist";
    private const string loadLobbyBefore = "LoadLobbyBefore";
    private const string eventLancerCompleted = "EventLancerCompleted";
    /// <summary>
    /// The stored text is just "PlayerChoice", without the event prefix the constant's name
    /// suggests, so EventLancerPlayerChoice yields keys such as "PlayerChoice1".
    /// </summary>
    private const string eventLancerPlayerChoice = "PlayerChoice";
    private const string eventLancerReward = "EventLancerReward";
    private const string eventLancerRewardGiven = "EventLancerRewardGiven";
    private const string eventDragonCompleted = "EventDragonCompleted";
    private const string eventKingCompleted = "EventKingCompleted";
    private const string uniLancerCompleted = "UniLancerCompleted";
    private const string uniSpearmanCompleted = "UniSpearmanCompleted";
    private const string uniSageCompleted = "UniSageCompleted";
    private const string uniClericCompleted = "UniClericCompleted";
    private const string uniRangerCompleted = "UniRangerCompleted";
    private const string uniHunterCompleted = "UniHunterCompleted";
    private const string uniThiefCompleted = "UniThiefCompleted";
    private const string uniBossBattleMageCompleted = "UniBossBattleMageCompleted";
    private const string uniBossChampionCompleted = "UniBossChampionCompleted";
    private const string uniBossJavelineerCompleted = "UniBossJavelineerCompleted";
    private const string uniBossPhantomCompleted = "UniBossPhantomCompleted";
    private const string uniBossRoyalGuardCompleted = "UniBossRoyalGuardCompleted";
    private const string bMShadowCorpsCompleted = "BMShadowCorpsCompleted";
    private const string uniLancerDays = "UniLancerDays";
    private const string uniSpearmanDays = "UniSpearmanDays";
    private const string uniSageDays = "UniSageDays";
    private const string uniClericDays = "UniClericDays";
    private const string uniRangerDays = "UniRangerDays";
    private const string uniHunterDays = "UniHunterDays";
    private const string uniThiefDays = "UniThiefDays";
    /// <summary>
    /// Unlike its neighbours, this value starts with a lower-case letter, and that casing is
    /// carried into every key built from it.
    /// </summary>
    private const string bMSelection = "bMSelection";
    private const string bMShadowCorpsDays = "BMShadowCorpsDays";
    private const string bMShadowCorpsDaysInterval = "BMShadowCorpsDaysInterval";
    private const string uniBossBattleMageDays = "UniBossBattleMageDays";
    private const string uniBossChampionDays = "UniBossChampionDays";
    private const string uniBossJavelineerDays = "UniBossJavelineerDays";
    private const string uniBossPhantomDays = "UniBossPhantomDays";
    private const string uniBossRoyalGuardDays = "UniBossRoyalGuardDays";
    private const string uniLancerRecruited = "UniLancerRecruited";
    private const string uniSpearmanRecruited = "UniSpearmanRecruited";
    private const string questEventEnable = "QuestEventEnable";
    private const string questEventDays = "QuestEventDays";
    private const string questEventQuestId = "QuestEventQuestId";
    private const string questEventPkid = "QuestEventPkid";
    private const string totalLostConsecutively = "TotalLostConsecutively";
    private const string completedQuest = "CompletedQuest";
    private const string questDetails = "QuestDetails";
    private const string questStoryPkid = "QuestStoryPkid";
    private const string questReputation = "QuestReputation";
    private const string questReputationPoint = "QuestReputationPoint";
    private const string questMonth = "QuestMonth";
    private const string questTotalStory = "QuestTotalStory";
    private const string recUnitsVillage = "RecUnitsVillage";
    private const string recUnitsForest = "RecUnitsForest";
    private const string recUnitsMountain = "RecUnitsMountain";
    private const string recUnitsCity = "RecUnitsCity";
    private const string recUnitsY2Added = "RecUnitsY2Added";
    private const string recUnitsY3Added = "RecUnitsY3Added";
    private const string recDaysLeftRLC = "RecDaysLeftRLC";
    private const string recRecruitmentPlaceRLC = "RecRecruitmentPlaceRLC";
    private const string recUnitsFoundRLC = "RecUnitsFoundRLC";
    private const string recIsAvailableRLC = "RecIsAvailableRLC";
    private const string recIsSearching = "RecIsSearching";
    private const string recRecruitmentDays = "RecRecruitmentDays";
    private const string recBaseRecruitmentDays = "RecBaseRecruitmentDays";
    private const string recRecruitmentPlace = "RecRecruitmentPlace";
    private const string recUnitsFound = "RecUnitsFound";
    private const string recUniCharacterFound = "RecUniCharacterFound";
    private const string recNumKnightVill = "RecNumKnightVill";
    private const string recNumKnightForr = "RecNumKnightForr";
    private const string recNumKnightMoun = "RecNumKnightMoun";
    private const string recNumKnightCity = "RecNumKnightCity";
    private const string recNumArcherVill = "RecNumArcherVill";
    private const string recNumArcherForr = "RecNumArcherForr";
    private const string recNumArcherMoun = "RecNumArcherMoun";
    private const string recNumArcherCity = "RecNumArcherCity";
    private const string recNumWarriorVill = "RecNumWarriorVill";
    private const string recNumWarriorForr = "RecNumWarriorForr";
    private const string recNumWarriorMoun = "RecNumWarriorMoun";
    private const string recNumWarriorCity = "RecNumWarriorCity";
    private const string recNumMageVill = "RecNumMageVill";
    private const string recNumMageForr = "RecNumMageForr";
    private const string recNumMageMoun = "RecNumMageMoun";
    private const string recNumMageCity = "RecNumMageCity";
    private const string recNumThiefVill = "RecNumThiefVill";
    private const string recNumThiefForr = "RecNumThiefForr";
    private const string recNumThiefMoun = "RecNumThiefMoun";
    private const string recNumThiefCity = "RecNumThiefCity";
    private const string unitTraining = "UnitTraining";
    private const string expStamina = "ExpStamina";
    private const string expStrength = "ExpStrength";
    private const string expIntelligence = "ExpIntelligence";
    private const string expAgility = "ExpAgility";
    /// <summary>
    /// The five upgrade names are returned without a slot suffix, so all slots read the same
    /// upgrade keys.
    /// </summary>
    private const string upgradeKnight = "UpgradeKnight";
    private const string upgradeWarrior = "UpgradeWarrior";
    private const string upgradeThief = "UpgradeThief";
    private const string upgradeArcher = "UpgradeArcher";
    private const string upgradeMagician = "UpgradeMagician";
    private const string slotData = "SlotData";
    private const string gold = "Gold";
    private const string kurestal = "Kurestal";
    private const string tp = "TP";
    private const string fullTP = "FullTP";
    private const string daysB4Match = "DaysB4Match";
    private const string leagueRepeat = "LeagueRepeat";
    private const string repeatLeagueStatus = "RepeatLeagueStatus";
    private const string leagueMatchDeclare = "LeagueMatchDeclare";
    private const string monthlyTipsMsg = "MonthlyTipsMsg";
    private const string totalLeaguePassed = "TotalLeaguePassed";
    private const string rateUsShown = "RateUsShown";
    private const string rateUsShown2nd = "RateUsShown2nd";
    private const string recIsTutorialShownRLC = "RecIsTutorialShownRLC";
    /// <summary>
    /// The menu music and sound keys are returned without a slot suffix and are shared across
    /// slots.
    /// </summary>
    private const string isMenuMusicOff = "IsMenuMusicOff";
    private const string isMenuSoundOff = "IsMenuSoundOff";
    private const string mapLocation = "MapLocation";
    private const string backgroundId = "BackgroundId";
    private const string tutorialShownConTraining = "TutorialShownConTraining";
    private const string tutorialShownQuest = "TutorialShownQuest";
    private const string tutorialShownLowTP = "TutorialShownLowTP";
    private const string tutorialShownSiege = "TutorialShownSiege";
    private const string tutorialShownAchievement = "TutorialShownAchievement";
    private const string tutorialShownUpFacilities = "TutorialShownUpFacilities";
    private const string tutorialShownLevelUp = "TutorialShownLevelUp";
    private const string tutorialShownUpClass = "TutorialShownUpClass";
    private const string tutorialShownClassAdv = "TutorialShownClassAdv";
    private const string tutorialShownLevelUp2 = "TutorialShownLevelUp2";
    private const string tutorialShownClassDB = "TutorialShownClassDB";
    private const string endGameResultShown = "EndGameResultShown";
    /// <summary>
    /// Its text matches the "Temp" literal that most Temp methods write inline, so keys come out
    /// the same whichever form a method uses.
    /// </summary>
    private const string temp = "Temp";


    /// <summary>
    /// Created lazily by GetInstance and shared by the code that goes through it. The public
    /// constructor can still make other instances, and each of those keeps its own slotNumber.
    /// </summary>
    static PrefsName instance = null;
    /// <summary>
    /// Suffix added to per-slot keys. It starts as "0", so keys built before GetGameSlot runs refer
    /// to slot 0; Gold() would return "Gold0".
    /// </summary>
    private string slotNumber = "0";
    /// <summary>
    /// Integer form of the slot last read by GetGameSlot. It is public, but assigning it does not
    /// touch slotNumber, so keys follow only what GetGameSlot last read.
    /// </summary>
    public int iGameSlot;

    /// <summary>
    /// Public and empty. An instance made here starts at slot "0" and does not share state with the
    /// one from GetInstance.
    /// </summary>
    public PrefsName()
    {
    }

    /// <summary>
    /// Returns the shared instance and creates it on the first call. The new instance starts with
    /// slotNumber "0" until GetGameSlot updates it.
    /// </summary>
    public static PrefsName GetInstance()
    {
        if (instance == null)
        {
            instance = new PrefsName();
        }

        return instance;
    }

    /// <summary>
    /// Uses the cached slotNumber without re-reading storage; with slot 1 cached it returns
    /// "LastBattlethonMonth1".
    /// </summary>
    public string GetLastBattlethonMonthSaveFileName(){
		string sFileName = LAST_BATTLETHON_MONTH + slotNumber;
		return sFileName;
	}

	/// <summary>
	/// Returns the bare key, so callers can write the active slot number under the same name
	/// GetGameSlot later reads.
	/// </summary>
	public string GameSlot()
	{
		return gameSlot;
	}

	/// <summary>
	/// Reads the active slot from storage and caches it in both iGameSlot and slotNumber, so every
	/// later per-slot key on this instance uses that slot. For example, a stored value of 2 makes
	/// slotNumber "2", and League() then returns "League2". The method also returns the new suffix.
	/// </summary>
	public string GetGameSlot()
	{
		// The call goes through the fully qualified PreviewLabs.PlayerPrefs, so the slot comes
		// from that store and not UnityEngine.PlayerPrefs, even though UnityEngine is imported.
		iGameSlot = PreviewLabs.PlayerPrefs.GetInt(gameSlot);
		slotNumber = iGameSlot.ToString();
		return slotNumber;
	}

	/// <summary>
	/// Uses the cached slot without refreshing it; with slot 0 cached it returns
	/// "TKLRecordForAllGeneratedQuests0".
	/// </summary>
	public string GetTKLRecordForAllGeneratedQuestSaveFileName(){
		string sFileName = TKL_RECORD_FOR_ALL_GENERATED_QUESTS + slotNumber;
		return sFileName;
	}

	/// <summary>
	/// Returns the bare "SlotOccupied" key with no slot suffix, unlike SlotOccupied(). The local
	/// variable's name has no effect on the result.
	/// </summary>
	public string IndividualSlotOccupied()
	{
		string eventLancerCompleted = string.Empty;
		eventLancerCompleted = slotOccupied;
		return eventLancerCompleted;
	}

	/// <summary>
	/// Appends the cached slot to the constant, so slot 3 gives "IsTutorialUnits3".
	/// </summary>
	public string GetIsTutorialUnitsSaveFileName(){
		string isTutorialUnitsSaveFileName = IS_TUTORIAL_UNITS_SAVE_FILE_NAME + slotNumber;
		return isTutorialUnitsSaveFileName;
	}

	/// <summary>
	/// A local declared here hides the constant of the same name. The PrefsName qualifier is what
	/// reaches the constant; without it the line would add the empty local to slotNumber and return
	/// just "0" for slot 0.
	/// </summary>
	public string SlotOccupied()
	{
		string slotOccupied = string.Empty;
		slotOccupied = PrefsName.slotOccupied + slotNumber;
		return slotOccupied;
	}

	/// <summary>
	/// Returns the bare "CurrentDate" key, shared by all slots, as opposed to the per-slot key from
	/// CurrentDate().
	/// </summary>
	public string IndividualCurrentDate()
	{
		string activeQuestDays = string.Empty;
		activeQuestDays = currentDate;
		return activeQuestDays;
	}

	/// <summary>
	/// Per-slot date key; with slot 1 cached it returns "CurrentDate1". The local's name does not
	/// affect the key.
	/// </summary>
	public string CurrentDate()
	{
		string gameOverStatus = string.Empty;
		gameOverStatus = currentDate + slotNumber;
		return gameOverStatus;
	}

	/// <summary>
	/// Returns "League" plus the slot, such as "League2". The local's name is unrelated to
	/// RecUnitsForest() and does not change the key.
	/// </summary>
	public string League()
	{
		string recUnitsForest = string.Empty;
		recUnitsForest = league + slotNumber;
		return recUnitsForest;
	}

	/// <summary>
	/// Built the same way from the prevLeague constant; slot 0 gives "PrevLeague0".
	/// </summary>
	public string PrevLeague()
	{
		string recUnitsForest = string.Empty;
		recUnitsForest = prevLeague + slotNumber;
		return recUnitsForest;
	}

	/// <summary>
	/// The local's name plays no part; the key is "LeagueStatus" plus the slot.
	/// </summary>
	public string LeagueStatus()
	{
		string recUnitsMountain = string.Empty;
		recUnitsMountain = leagueStatus + slotNumber;
		return recUnitsMountain;
	}

	/// <summary>
	/// Returns "LeagueComplete" plus the slot. The local variable's name has no bearing on the key.
	/// </summary>
	public string LeagueComplete()
	{
		string playerGender = string.Empty;
		playerGender = leagueComplete + slotNumber;
		return playerGender;
	}

	/// <summary>
	/// Returns "DaysLeftToBattle" plus the slot, regardless of what the local is called.
	/// </summary>
	public string DaysLeftToBattle()
	{
		string playerName = string.Empty;
		playerName = daysLeftToBattle + slotNumber;
		return playerName;
	}

	/// <summary>
	/// Builds the key from the literal "BattleDate" rather than from a constant, so editing the
	/// nextBattleDate constant would not change what this method returns.
	/// </summary>
	public string NextBattleDate()
	{
		string nextBattleDate = string.Empty;
		nextBattleDate = "BattleDate" + slotNumber;
		return nextBattleDate;
	}

	/// <summary>
	/// Qualified with PrefsName because the local of the same name hides the constant. The same
	/// pattern recurs in most methods below.
	/// </summary>
	public string CurrentMatch()
	{
		string currentMatch = string.Empty;
		currentMatch = PrefsName.currentMatch + slotNumber;
		return currentMatch;
	}

	public string TotalMatch()
	{
		string totalMatch = string.Empty;
		totalMatch = PrefsName.totalMatch + slotNumber;
		return totalMatch;
	}

	/// <summary>
	/// Also uses the literal "BattleDate". Its text matches the battleDate constant, so switching
	/// to the constant would leave stored keys unchanged.
	/// </summary>
	public string BattleDate()
	{
		string battleDate = string.Empty;
		battleDate = "BattleDate" + slotNumber;
		return battleDate;
	}

	public string BattleType()
	{
		string battleType = string.Empty;
		battleType = PrefsName.battleType + slotNumber;
		return battleType;
	}

	/// <summary>
	/// Returns "BattleDays" plus the slot, such as "BattleDays1".
	/// </summary>
	public string BattleDays()
	{
		string battleDays = string.Empty;
		battleDays = PrefsName.battleDays + slotNumber;
		return battleDays;
	}

	/// <summary>
	/// Per-slot flag key built from backFromBattle; with slot 2 it yields "BackFromBattle2".
	/// </summary>
	public string BackFromBattle()
	{
		string backFromBattle = string.Empty;
		backFromBattle = PrefsName.backFromBattle + slotNumber;
		return backFromBattle;
	}

	public string CompleteOneLeague()
	{
		string completeOneLeague = string.Empty;
		completeOneLeague = PrefsName.completeOneLeague + slotNumber;
		return completeOneLeague;
	}

	public string LastLeagueRewarded()
	{
		string lastLeagueRewarded = string.Empty;
		lastLeagueRewarded = PrefsName.lastLeagueRewarded + slotNumber;
		return lastLeagueRewarded;
	}

	/// <summary>
	/// Per-slot unit count key. Its Temp counterpart is TempTotalUnits.
	/// </summary>
	public string TotalUnits()
	{
		string totalUnits = string.Empty;
		totalUnits = PrefsName.totalUnits + slotNumber;
		return totalUnits;
	}

	public string TotalRecruitedUnits()
	{
		string totalRecruitedUnits = string.Empty;
		totalRecruitedUnits = PrefsName.totalRecruitedUnits + slotNumber;
		return totalRecruitedUnits;
	}

	/// <summary>
	/// Returns "Unit" plus the slot, such as "Unit3". This is separate from BattleUnit(), whose
	/// base name differs.
	/// </summary>
	public string Unit()
	{
		string unit = string.Empty;
		unit = PrefsName.unit + slotNumber;
		return unit;
	}

	public string BattleUnit()
	{
		string battleUnit = string.Empty;
		battleUnit = PrefsName.battleUnit + slotNumber;
		return battleUnit;
	}

	/// <summary>
	/// Per-slot key built from loadLobbyBefore; slot 0 gives "LoadLobbyBefore0".
	/// </summary>
	public string LoadLobbyBefore()
	{
		string loadLobbyBefore = string.Empty;
		loadLobbyBefore = PrefsName.loadLobbyBefore + slotNumber;
		return loadLobbyBefore;
	}

	/// <summary>
	/// The event keys that follow all use the same base-plus-slot form, such as
	/// "EventLancerCompleted1".
	/// </summary>
	public string EventLancerCompleted()
	{
		string eventLancerCompleted = string.Empty;
		eventLancerCompleted = PrefsName.eventLancerCompleted + slotNumber;
		return eventLancerCompleted;
	}

	/// <summary>
	/// Because the constant's text is "PlayerChoice", this returns keys like "PlayerChoice0" rather
	/// than a name with the event prefix.
	/// </summary>
	public string EventLancerPlayerChoice()
	{
		string eventLancerPlayerChoice = string.Empty;
		eventLancerPlayerChoice = PrefsName.eventLancerPlayerChoice + slotNumber;
		return eventLancerPlayerChoice;
	}

	/// <summary>
	/// Per-slot reward key, "EventLancerReward" plus the slot. It is distinct from the RewardGiven
	/// key below.
	/// </summary>
	public string EventLancerReward()
	{
		string eventLancerReward = string.Empty;
		eventLancerReward = PrefsName.eventLancerReward + slotNumber;
		return eventLancerReward;
	}

	public string EventLancerRewardGiven()
	{
		string eventLancerRewardGiven = string.Empty;
		eventLancerRewardGiven = PrefsName.eventLancerRewardGiven + slotNumber;
		return eventLancerRewardGiven;
	}

	public string EventDragonCompleted()
	{
		string eventDragonCompleted = string.Empty;
		eventDragonCompleted = PrefsName.eventDragonCompleted + slotNumber;
		return eventDragonCompleted;
	}

	public string EventKingCompleted()
	{
		string eventKingCompleted = string.Empty;
		eventKingCompleted = PrefsName.eventKingCompleted + slotNumber;
		return eventKingCompleted;
	}

	/// <summary>
	/// The Uni...Completed keys for each character follow the same pattern; the Lancer one with
	/// slot 1 is "UniLancerCompleted1".
	/// </summary>
	public string UniLancerCompleted()
	{
		string uniLancerCompleted = string.Empty;
		uniLancerCompleted = PrefsName.uniLancerCompleted + slotNumber;
		return uniLancerCompleted;
	}

	public string UniSpearmanCompleted()
	{
		string uniSpearmanCompleted = string.Empty;
		uniSpearmanCompleted = PrefsName.uniSpearmanCompleted + slotNumber;
		return uniSpearmanCompleted;
	}

	/// <summary>
	/// The local is named for the spearman, but the key comes from uniSageCompleted, so this
	/// returns "UniSageCompleted" plus the slot.
	/// </summary>
	public string UniSageCompleted()
	{
		string uniSpearmanCompleted = string.Empty;
		uniSpearmanCompleted = PrefsName.uniSageCompleted + slotNumber;
		return uniSpearmanCompleted;
	}

	public string UniClericCompleted()
	{
		string uniClericCompleted = string.Empty;
		uniClericCompleted = PrefsName.uniClericCompleted + slotNumber;
		return uniClericCompleted;
	}

	public string UniRangerCompleted()
	{
		string uniRangerCompleted = string.Empty;
		uniRangerCompleted = PrefsName.uniRangerCompleted + slotNumber;
		return uniRangerCompleted;
	}

	public string UniHunterCompleted()
	{
		string uniHunterCompleted = string.Empty;
		uniHunterCompleted = PrefsName.uniHunterCompleted + slotNumber;
		return uniHunterCompleted;
	}

	public string UniThiefCompleted()
	{
		string uniThiefCompleted = string.Empty;
		uniThiefCompleted = PrefsName.uniThiefCompleted + slotNumber;
		return uniThiefCompleted;
	}

	/// <summary>
	/// The boss completion keys keep the same base-plus-slot form, such as
	/// "UniBossBattleMageCompleted2".
	/// </summary>
	public string UniBossBattleMageCompleted()
	{
		string uniBossBattleMageCompleted = string.Empty;
		uniBossBattleMageCompleted = PrefsName.uniBossBattleMageCompleted + slotNumber;
		return uniBossBattleMageCompleted;
	}

	public string UniBossChampionCompleted()
	{
		string uniBossChampionCompleted = string.Empty;
		uniBossChampionCompleted = PrefsName.uniBossChampionCompleted + slotNumber;
		return uniBossChampionCompleted;
	}

	public string UniBossJavelineerCompleted()
	{
		string uniBossJavelineerCompleted = string.Empty;
		uniBossJavelineerCompleted = PrefsName.uniBossJavelineerCompleted + slotNumber;
		return uniBossJavelineerCompleted;
	}

	public string UniBossPhantomCompleted()
	{
		string uniBossPhantomCompleted = string.Empty;
		uniBossPhantomCompleted = PrefsName.uniBossPhantomCompleted + slotNumber;
		return uniBossPhantomCompleted;
	}

	public string UniBossRoyalGuardCompleted()
	{
		string uniBossRoyalGuardCompleted = string.Empty;
		uniBossRoyalGuardCompleted = PrefsName.uniBossRoyalGuardCompleted + slotNumber;
		return uniBossRoyalGuardCompleted;
	}

	/// <summary>
	/// Returns "BMShadowCorpsCompleted" plus the slot. The local's name carries an extra leading
	/// letter that plays no part in the key.
	/// </summary>
	public string BMShadowCorpsCompleted()
	{
		string iBMShadowCorpsCompleted = string.Empty;
		iBMShadowCorpsCompleted = PrefsName.bMShadowCorpsCompleted + slotNumber;
		return iBMShadowCorpsCompleted;
	}

	/// <summary>
	/// The Uni...Days keys mirror the completion keys above, one per character, each with the slot
	/// appended.
	/// </summary>
	public string UniLancerDays()
	{
		string uniLancerDays = string.Empty;
		uniLancerDays = PrefsName.uniLancerDays + slotNumber;
		return uniLancerDays;
	}

	public string UniSpearmanDays()
	{
		string uniSpearmanDays = string.Empty;
		uniSpearmanDays = PrefsName.uniSpearmanDays + slotNumber;
		return uniSpearmanDays;
	}

	/// <summary>
	/// As in UniSageCompleted, the local's name says spearman, but the key is built from
	/// uniSageDays.
	/// </summary>
	public string UniSageDays()
	{
		string uniSpearmanDays = string.Empty;
		uniSpearmanDays = PrefsName.uniSageDays + slotNumber;
		return uniSpearmanDays;
	}

	public string UniClericDays()
	{
		string uniClericDays = string.Empty;
		uniClericDays = PrefsName.uniClericDays + slotNumber;
		return uniClericDays;
	}

	public string UniRangerDays()
	{
		string uniRangerDays = string.Empty;
		uniRangerDays = PrefsName.uniRangerDays + slotNumber;
		return uniRangerDays;
	}

	public string UniHunterDays()
	{
		string uniHunterDays = string.Empty;
		uniHunterDays = PrefsName.uniHunterDays + slotNumber;
		return uniHunterDays;
	}

	public string UniThiefDays()
	{
		string uniThiefDays = string.Empty;
		uniThiefDays = PrefsName.uniThiefDays + slotNumber;
		return uniThiefDays;
	}

	/// <summary>
	/// Keeps the constant's lower-case first letter, so slot 1 gives "bMSelection1".
	/// </summary>
	public string BMSelection()
	{
		string bmSelection = string.Empty;
		bmSelection = PrefsName.bMSelection + slotNumber;
		return bmSelection;
	}

	/// <summary>
	/// Returns "BMShadowCorpsDays" plus the slot.
	/// </summary>
	public string BMShadowCorpsDays()
	{
		string bmShadowCorpsDays = string.Empty;
		bmShadowCorpsDays = PrefsName.bMShadowCorpsDays + slotNumber;
		return bmShadowCorpsDays;
	}

	/// <summary>
	/// The local shares its name with the one in BMShadowCorpsDays, but this key comes from the
	/// Interval constant, so the two methods return different keys.
	/// </summary>
	public string BMShadowCorpsDaysInterval()
	{
		string bmShadowCorpsDays = string.Empty;
		bmShadowCorpsDays = PrefsName.bMShadowCorpsDaysInterval + slotNumber;
		return bmShadowCorpsDays;
	}

	/// <summary>
	/// Boss day-count keys, each the base name plus the cached slot, such as
	/// "UniBossChampionDays0".
	/// </summary>
	public string UniBossBattleMageDays()
	{
		string uniBossBattleMageDays = string.Empty;
		uniBossBattleMageDays = PrefsName.uniBossBattleMageDays + slotNumber;
		return uniBossBattleMageDays;
	}

	public string UniBossChampionDays()
	{
		string uniBossChampionDays = string.Empty;
		uniBossChampionDays = PrefsName.uniBossChampionDays + slotNumber;
		return uniBossChampionDays;
	}

	public string UniBossJavelineerDays()
	{
		string uniBossJavelineerDays = string.Empty;
		uniBossJavelineerDays = PrefsName.uniBossJavelineerDays + slotNumber;
		return uniBossJavelineerDays;
	}

	public string UniBossPhantomDays()
	{
		string uniBossPhantomDays = string.Empty;
		uniBossPhantomDays = PrefsName.uniBossPhantomDays + slotNumber;
		return uniBossPhantomDays;
	}

	public string UniBossRoyalGuardDays()
	{
		string uniBossRoyalGuardDays = string.Empty;
		uniBossRoyalGuardDays = PrefsName.uniBossRoyalGuardDays + slotNumber;
		return uniBossRoyalGuardDays;
	}

	/// <summary>
	/// Per-slot recruitment flag; slot 2 gives "UniLancerRecruited2".
	/// </summary>
	public string UniLancerRecruited()
	{
		string uniLancerRecruited = string.Empty;
		uniLancerRecruited = PrefsName.uniLancerRecruited + slotNumber;
		return uniLancerRecruited;
	}

	public string UniSpearmanRecruited()
	{
		string uniSpearmanRecruited = string.Empty;
		uniSpearmanRecruited = PrefsName.uniSpearmanRecruited + slotNumber;
		return uniSpearmanRecruited;
	}
	
	/// <summary>
	/// The four QuestEvent keys share the slot suffix, so one slot's quest event state never
	/// overwrites another's.
	/// </summary>
	public string QuestEventEnable()
	{
		string questEventEnable = string.Empty;
		questEventEnable = PrefsName.questEventEnable + slotNumber;
		return questEventEnable;
	}
	
	public string QuestEventDays()
	{
		string questEventDays = string.Empty;
		questEventDays = PrefsName.questEventDays + slotNumber;
		return questEventDays;
	}

	public string QuestEventQuestId()
	{
		string questEventQuestId = string.Empty;
		questEventQuestId = PrefsName.questEventQuestId + slotNumber;
		return questEventQuestId;
	}

	public string QuestEventPkid()
	{
		string questEventPkid = string.Empty;
		questEventPkid = PrefsName.questEventPkid + slotNumber;
		return questEventPkid;
	}

	/// <summary>
	/// The local is named questEventPkid, as in the surrounding methods, but the key comes from
	/// totalLostConsecutively.
	/// </summary>
	public string TotalLostConsecutively()
	{
		string questEventPkid = string.Empty;
		questEventPkid = PrefsName.totalLostConsecutively + slotNumber;
		return questEventPkid;
	}

	/// <summary>
	/// This and the quest methods below reuse the local name questEventPkid. Each one's key comes
	/// only from the constant it qualifies with PrefsName.
	/// </summary>
	public string CompletedQuest()
	{
		string questEventPkid = string.Empty;
		questEventPkid = PrefsName.completedQuest + slotNumber;
		return questEventPkid;
	}

	public string QuestDetails()
	{
		string questEventPkid = string.Empty;
		questEventPkid = PrefsName.questDetails + slotNumber;
		return questEventPkid;
	}

	public string QuestStoryPkid()
	{
		string questEventPkid = string.Empty;
		questEventPkid = PrefsName.questStoryPkid + slotNumber;
		return questEventPkid;
	}

	/// <summary>
	/// Returns "QuestReputation" plus the slot. QuestReputationPoint builds a separate key from its
	/// own constant.
	/// </summary>
	public string QuestReputation()
	{
		string questEventPkid = string.Empty;
		questEventPkid = PrefsName.questReputation + slotNumber;
		return questEventPkid;
	}

	public string QuestReputationPoint()
	{
		string questEventPkid = string.Empty;
		questEventPkid = PrefsName.questReputationPoint + slotNumber;
		return questEventPkid;
	}

	public string QuestMonth()
	{
		string questEventPkid = string.Empty;
		questEventPkid = PrefsName.questMonth + slotNumber;
		return questEventPkid;
	}

	/// <summary>
	/// Per-slot key built from questTotalStory, such as "QuestTotalStory1".
	/// </summary>
	public string QuestTotalStory()
	{
		string questEventPkid = string.Empty;
		questEventPkid = PrefsName.questTotalStory + slotNumber;
		return questEventPkid;
	}
	
	/// <summary>
	/// The RecUnits keys cover the four recruitment places named by the constants, each with the
	/// slot suffix.
	/// </summary>
	public string RecUnitsVillage()
	{
		string recUnitsVillage = string.Empty;
		recUnitsVillage = PrefsName.recUnitsVillage + slotNumber;
		return recUnitsVillage;
	}

	public string RecUnitsForest()
	{
		string recUnitsForest = string.Empty;
		recUnitsForest = PrefsName.recUnitsForest + slotNumber;
		return recUnitsForest;
	}

	public string RecUnitsMountain()
	{
		string recUnitsMountain = string.Empty;
		recUnitsMountain = PrefsName.recUnitsMountain + slotNumber;
		return recUnitsMountain;
	}

	/// <summary>
	/// The local is named playerGender, but the key is "RecUnitsCity" plus the slot. The same local
	/// name is reused in the next three methods.
	/// </summary>
	public string RecUnitsCity()
	{
		string playerGender = string.Empty;
		playerGender = PrefsName.recUnitsCity + slotNumber;
		return playerGender;
	}
	
	/// <summary>
	/// Returns "RecUnitsY2Added" plus the slot; Y3 below follows the same form.
	/// </summary>
	public string RecUnitsY2Added()
	{
		string playerGender = string.Empty;
		playerGender = PrefsName.recUnitsY2Added + slotNumber;
		return playerGender;
	}
	
	public string RecUnitsY3Added()
	{
		string playerGender = string.Empty;
		playerGender = PrefsName.recUnitsY3Added + slotNumber;
		return playerGender;
	}
	
	/// <summary>
	/// Per-slot key built from recIsTutorialShownRLC, such as "RecIsTutorialShownRLC0".
	/// </summary>
	public string RecIsTutorialShownRLC()
	{
		string playerGender = string.Empty;
		playerGender = PrefsName.recIsTutorialShownRLC + slotNumber;
		return playerGender;
	}
	
	/// <summary>
	/// The local is named recHappyStatus, but the key comes from recDaysLeftRLC.
	/// </summary>
	public string RecDaysLeftRLC()
	{
		string recHappyStatus = string.Empty;
		recHappyStatus = PrefsName.recDaysLeftRLC + slotNumber;
		return recHappyStatus;
	}
	
	public string RecRecruitmentPlaceRLC()
	{
		string recHappyStatus = string.Empty;
		recHappyStatus = PrefsName.recRecruitmentPlaceRLC + slotNumber;
		return recHappyStatus;
	}
	
	/// <summary>
	/// The local's name plays no part; the key is "RecUnitsFoundRLC" plus the slot.
	/// </summary>
	public string RecUnitsFoundRLC()
	{
		string recIsRecruiting = string.Empty;
		recIsRecruiting = PrefsName.recUnitsFoundRLC + slotNumber;
		return recIsRecruiting;
	}
	
	/// <summary>
	/// The local shares its name with RecBaseRecruitmentDays, but this method returns the
	/// "RecIsAvailableRLC" key, not the recruitment-days key.
	/// </summary>
	public string RecIsAvailableRLC()
	{
		string recBaseRecruitmentDays = string.Empty;
		recBaseRecruitmentDays = PrefsName.recIsAvailableRLC + slotNumber;
		return recBaseRecruitmentDays;
	}

	/// <summary>
	/// Per-slot key built from recIsSearching, such as "RecIsSearching2".
	/// </summary>
	public string RecIsSearching()
	{
		string recIsSearching = string.Empty;
		recIsSearching = PrefsName.recIsSearching + slotNumber;
		return recIsSearching;
	}

	public string RecRecruitmentDays()
	{
		string recRecruitmentDays = string.Empty;
		recRecruitmentDays = PrefsName.recRecruitmentDays + slotNumber;
		return recRecruitmentDays;
	}

	/// <summary>
	/// Returns "RecBaseRecruitmentDays" plus the slot. It is kept apart from RecRecruitmentDays by
	/// its different base name.
	/// </summary>
	public string RecBaseRecruitmentDays()
	{
		string recBaseRecruitmentDays = string.Empty;
		recBaseRecruitmentDays = PrefsName.recBaseRecruitmentDays + slotNumber;
		return recBaseRecruitmentDays;
	}
	
	public string RecRecruitmentPlace()
	{
		string recRecruitmentPlace = string.Empty;
		recRecruitmentPlace = PrefsName.recRecruitmentPlace + slotNumber;
		return recRecruitmentPlace;
	}
	
	public string RecUnitsFound()
	{
		string recUnitsFound = string.Empty;
		recUnitsFound = PrefsName.recUnitsFound + slotNumber;
		return recUnitsFound;
	}
	
	/// <summary>
	/// Returns "RecUniCharacterFound" plus the slot, such as "RecUniCharacterFound1".
	/// </summary>
	public string RecUniCharacterFound()
	{
		string recUniCharacterFound = string.Empty;
		recUniCharacterFound = PrefsName.recUniCharacterFound + slotNumber;
		return recUniCharacterFound;
	}
	
	/// <summary>
	/// This method and the nineteen after it cover five groups (Knight, Archer, Warrior, Mage,
	/// Thief) crossed with four endings (Vill, Forr, Moun, City). Each appends the slot;
	/// RecNumArcherMoun with slot 1 gives "RecNumArcherMoun1".
	/// </summary>
	public string RecNumKnightVill()
	{
		string recNumKnightVill = string.Empty;
		recNumKnightVill = PrefsName.recNumKnightVill + slotNumber;
		return recNumKnightVill;
	}
	
	public string RecNumKnightForr()
	{
		string recNumKnightForr = string.Empty;
		recNumKnightForr = PrefsName.recNumKnightForr + slotNumber;
		return recNumKnightForr;
	}
	
	public string RecNumKnightMoun()
	{
		string recNumKnightMoun = string.Empty;
		recNumKnightMoun = PrefsName.recNumKnightMoun + slotNumber;
		return recNumKnightMoun;
	}

	public string RecNumKnightCity()
	{
		string recNumKnightCity = string.Empty;
		recNumKnightCity = PrefsName.recNumKnightCity + slotNumber;
		return recNumKnightCity;
	}

	/// <summary>
	/// Archer counts, in the same Vill, Forr, Moun, City order as the Knight ones above.
	/// </summary>
	public string RecNumArcherVill()
	{
		string recNumArcherVill = string.Empty;
		recNumArcherVill = PrefsName.recNumArcherVill + slotNumber;
		return recNumArcherVill;
	}
	
	public string RecNumArcherForr()
	{
		string recNumArcherForr = string.Empty;
		recNumArcherForr = PrefsName.recNumArcherForr + slotNumber;
		return recNumArcherForr;
	}

	public string RecNumArcherMoun()
	{
		string recNumArcherMoun = string.Empty;
		recNumArcherMoun = PrefsName.recNumArcherMoun + slotNumber;
		return recNumArcherMoun;
	}

	public string RecNumArcherCity()
	{
		string recNumArcherCity = string.Empty;
		recNumArcherCity = PrefsName.recNumArcherCity + slotNumber;
		return recNumArcherCity;
	}
	
	/// <summary>
	/// Warrior counts, built the same way from their four constants.
	/// </summary>
	public string RecNumWarriorVill()
	{
		string recNumWarriorVill = string.Empty;
		recNumWarriorVill = PrefsName.recNumWarriorVill + slotNumber;
		return recNumWarriorVill;
	}
	
	public string RecNumWarriorForr()
	{
		string recNumWarriorForr = string.Empty;
		recNumWarriorForr = PrefsName.recNumWarriorForr + slotNumber;
		return recNumWarriorForr;
	}

	public string RecNumWarriorMoun()
	{
		string recNumWarriorMoun = string.Empty;
		recNumWarriorMoun = PrefsName.recNumWarriorMoun + slotNumber;
		return recNumWarriorMoun;
	}

	public string RecNumWarriorCity()
	{
		string recNumWarriorCity = string.Empty;
		recNumWarriorCity = PrefsName.recNumWarriorCity + slotNumber;
		return recNumWarriorCity;
	}
	
	/// <summary>
	/// Mage counts; slot 0 gives keys such as "RecNumMageCity0".
	/// </summary>
	public string RecNumMageVill()
	{
		string recNumMageVill = string.Empty;
		recNumMageVill = PrefsName.recNumMageVill + slotNumber;
		return recNumMageVill;
	}
	
	public string RecNumMageForr()
	{
		string recNumMageForr = string.Empty;
		recNumMageForr = PrefsName.recNumMageForr + slotNumber;
		return recNumMageForr;
	}

	public string RecNumMageMoun()
	{
		string recNumMageMoun = string.Empty;
		recNumMageMoun = PrefsName.recNumMageMoun + slotNumber;
		return recNumMageMoun;
	}

	public string RecNumMageCity()
	{
		string recNumMageCity = string.Empty;
		recNumMageCity = PrefsName.recNumMageCity + slotNumber;
		return recNumMageCity;
	}
	
	/// <summary>
	/// Thief counts, the last group of the twenty.
	/// </summary>
	public string RecNumThiefVill()
	{
		string recNumThiefVill = string.Empty;
		recNumThiefVill = PrefsName.recNumThiefVill + slotNumber;
		return recNumThiefVill;
	}
	
	public string RecNumThiefForr()
	{
		string recNumThiefForr = string.Empty;
		recNumThiefForr = PrefsName.recNumThiefForr + slotNumber;
		return recNumThiefForr;
	}
	
	public string RecNumThiefMoun()
	{
		string recNumThiefMoun = string.Empty;
		recNumThiefMoun = PrefsName.recNumThiefMoun + slotNumber;
		return recNumThiefMoun;
	}
	
	public string RecNumThiefCity()
	{
		string recNumThiefCity = string.Empty;
		recNumThiefCity = PrefsName.recNumThiefCity + slotNumber;
		return recNumThiefCity;
	}

	/// <summary>
	/// Per-slot key built from unitTraining, such as "UnitTraining1".
	/// </summary>
	public string UnitTraining()
	{
		string unitTraining = string.Empty;
		unitTraining = PrefsName.unitTraining + slotNumber;
		return unitTraining;
	}

	/// <summary>
	/// The four Exp keys (Stamina, Strength, Intelligence, Agility) are each the base name plus the
	/// slot.
	/// </summary>
	public string ExpStamina()
	{
		string expStamina = string.Empty;
		expStamina = PrefsName.expStamina + slotNumber;
		return expStamina;
	}

	public string ExpStrength()
	{
		string expStrength = string.Empty;
		expStrength = PrefsName.expStrength + slotNumber;
		return expStrength;
	}

	public string ExpIntelligence()
	{
		string expIntelligence = string.Empty;
		expIntelligence = PrefsName.expIntelligence + slotNumber;
		return expIntelligence;
	}

	public string ExpAgility()
	{
		string expAgility = string.Empty;
		expAgility = PrefsName.expAgility + slotNumber;
		return expAgility;
	}
	
	/// <summary>
	/// Returns the constant alone, with no slot appended, so "UpgradeKnight" is the same key for
	/// every slot. The other four Upgrade methods behave the same way.
	/// </summary>
	public string UpgradeKnight()
	{
		string upgradeKnight = string.Empty;
		upgradeKnight = PrefsName.upgradeKnight;
		return upgradeKnight;
	}

	public string UpgradeWarrior()
	{
		string upgradeWarrior = string.Empty;
		upgradeWarrior = PrefsName.upgradeWarrior;
		return upgradeWarrior;
	}

	public string UpgradeThief()
	{
		string upgradeThief = string.Empty;
		upgradeThief = PrefsName.upgradeThief;
		return upgradeThief;
	}

	public string UpgradeArcher()
	{
		string upgradeArcher = string.Empty;
		upgradeArcher = PrefsName.upgradeArcher;
		return upgradeArcher;
	}

	public string UpgradeMagician()
	{
		string upgradeMagician = string.Empty;
		upgradeMagician = PrefsName.upgradeMagician;
		return upgradeMagician;
	}

	/// <summary>
	/// Per-slot key built from slotData, such as "SlotData2".
	/// </summary>
	public string SlotData()
	{
		string slotData = string.Empty;
		slotData = PrefsName.slotData + slotNumber;
		return slotData;
	}

	/// <summary>
	/// Returns "Gold" plus the slot, so slot 2 reads "Gold2" and never touches slot 1's "Gold1".
	/// </summary>
	public string Gold()
	{
		string gold = string.Empty;
		gold = PrefsName.gold + slotNumber;
		return gold;
	}

	/// <summary>
	/// Per-slot key for kurestal, such as "Kurestal0".
	/// </summary>
	public string Kurestal()
	{
		string kurestal = string.Empty;
		kurestal = PrefsName.kurestal + slotNumber;
		return kurestal;
	}

	/// <summary>
	/// The constant is spelled tp in lower case while the key text is "TP"; slot 1 gives "TP1".
	/// </summary>
	public string TP()
	{
		string tP = string.Empty;
		tP = PrefsName.tp + slotNumber;
		return tP;
	}

	/// <summary>
	/// Returns "FullTP" plus the slot. It is distinct from TP() because the base text differs.
	/// </summary>
	public string FullTP()
	{
		string fullTP = string.Empty;
		fullTP = PrefsName.fullTP + slotNumber;
		return fullTP;
	}

	/// <summary>
	/// Per-slot key built from daysB4Match, such as "DaysB4Match1".
	/// </summary>
	public string DaysB4Match()
	{
		string daysB4Match = string.Empty;
		daysB4Match = PrefsName.daysB4Match + slotNumber;
		return daysB4Match;
	}

	/// <summary>
	/// The three league repeat and declaration keys each carry the slot suffix.
	/// </summary>
	public string LeagueRepeat()
	{
		string leagueRepeat = string.Empty;
		leagueRepeat = PrefsName.leagueRepeat + slotNumber;
		return leagueRepeat;
	}

	public string RepeatLeagueStatus()
	{
		string repeatLeagueStatus = string.Empty;
		repeatLeagueStatus = PrefsName.repeatLeagueStatus + slotNumber;
		return repeatLeagueStatus;
	}

	public string LeagueMatchDeclare()
	{
		string leagueMatchDeclare = string.Empty;
		leagueMatchDeclare = PrefsName.leagueMatchDeclare + slotNumber;
		return leagueMatchDeclare;
	}

	/// <summary>
	/// Returns "MonthlyTipsMsg" plus the slot.
	/// </summary>
	public string MonthlyTipsMsg()
	{
		string monthlyTipsMsg = string.Empty;
		monthlyTipsMsg = PrefsName.monthlyTipsMsg + slotNumber;
		return monthlyTipsMsg;
	}
	
	/// <summary>
	/// Per-slot key built from totalLeaguePassed, such as "TotalLeaguePassed3".
	/// </summary>
	public string TotalLeaguePassed()
	{
		string totalLeaguePassed = string.Empty;
		totalLeaguePassed = PrefsName.totalLeaguePassed + slotNumber;
		return totalLeaguePassed;
	}

	/// <summary>
	/// The two rate-us keys are stored per slot, so each slot tracks its own prompts; the second
	/// uses the "RateUsShown2nd" base.
	/// </summary>
	public string RateUsShown()
	{
		string rateUs = string.Empty;
		rateUs = PrefsName.rateUsShown + slotNumber;
		return rateUs;
	}

	public string RateUsShown2nd()
	{
		string rateUs = string.Empty;
		rateUs = PrefsName.rateUsShown2nd + slotNumber;
		return rateUs;
	}

	/// <summary>
	/// This method and the ten after it are per-slot tutorial flags, each the base name plus the
	/// slot, such as "TutorialShownQuest1".
	/// </summary>
	public string TutorialShownConTraining()
	{
		string isTutorialShownConTraining = string.Empty;
		isTutorialShownConTraining = PrefsName.tutorialShownConTraining + slotNumber;
		return isTutorialShownConTraining;
	}

	public string TutorialShownQuest()
	{
		string isTutorialShownQuest = string.Empty;
		isTutorialShownQuest = PrefsName.tutorialShownQuest + slotNumber;
		return isTutorialShownQuest;
	}

	public string TutorialShownLowTP()
	{
		string isTutorialShownLowTP = string.Empty;
		isTutorialShownLowTP = PrefsName.tutorialShownLowTP + slotNumber;
		return isTutorialShownLowTP;
	}

	public string TutorialShownSiege()
	{
		string isTutorialShownSiege = string.Empty;
		isTutorialShownSiege = PrefsName.tutorialShownSiege + slotNumber;
		return isTutorialShownSiege;
	}

	public string TutorialShownAchievement()
	{
		string isTutorialShownAchievement = string.Empty;
		isTutorialShownAchievement = PrefsName.tutorialShownAchievement + slotNumber;
		return isTutorialShownAchievement;
	}

	public string TutorialShownUpFacilities()
	{
		string isTutorialShownUpFacilities = string.Empty;
		isTutorialShownUpFacilities = PrefsName.tutorialShownUpFacilities + slotNumber;
		return isTutorialShownUpFacilities;
	}

	public string TutorialShownLevelUp()
	{
		string isTutorialShownLevelUp = string.Empty;
		isTutorialShownLevelUp = PrefsName.tutorialShownLevelUp + slotNumber;
		return isTutorialShownLevelUp;
	}

	public string TutorialShownUpClass()
	{
		string isTutorialShownUpClass = string.Empty;
		isTutorialShownUpClass = PrefsName.tutorialShownUpClass + slotNumber;
		return isTutorialShownUpClass;
	}

	public string TutorialShownClassAdv()
	{
		string isTutorialShownClassAdv = string.Empty;
		isTutorialShownClassAdv = PrefsName.tutorialShownClassAdv + slotNumber;
		return isTutorialShownClassAdv;
	}

	/// <summary>
	/// Returns "TutorialShownLevelUp2" plus the slot, separate from the TutorialShownLevelUp key.
	/// </summary>
	public string TutorialShownLevelUp2()
	{
		string isTutorialShownLevelUp2 = string.Empty;
		isTutorialShownLevelUp2 = PrefsName.tutorialShownLevelUp2 + slotNumber;
		return isTutorialShownLevelUp2;
	}

	public string TutorialShownClassDB()
	{
		string isTutorialShownClassDB = string.Empty;
		isTutorialShownClassDB = PrefsName.tutorialShownClassDB + slotNumber;
		return isTutorialShownClassDB;
	}
	
	/// <summary>
	/// Per-slot key built from mapLocation, such as "MapLocation0".
	/// </summary>
	public string MapLocation()
	{
		string mapLocation = string.Empty;
		mapLocation = PrefsName.mapLocation + slotNumber;
		return mapLocation;
	}

	/// <summary>
	/// Returns "BackgroundId" plus the slot.
	/// </summary>
	public string BackgroundId()
	{
		string backgroundId = string.Empty;
		backgroundId = PrefsName.backgroundId + slotNumber;
		return backgroundId;
	}

	/// <summary>
	/// The key text begins with "Temp" because of the base name itself, not because of the Temp
	/// prefix pattern; slot 1 gives "TempDataExist1".
	/// </summary>
	public string TempDataExist()
	{
		string tempDataExist = string.Empty;
		tempDataExist = PrefsName.tempDataExist + slotNumber;
		return tempDataExist;
	}

	/// <summary>
	/// Per-slot key built from gameRecordExist, such as "GameRecordExist2".
	/// </summary>
	public string GameRecordExist()
	{
		string gameRecordExist = string.Empty;
		gameRecordExist = PrefsName.gameRecordExist + slotNumber;
		return gameRecordExist;
	}

	/// <summary>
	/// Returns the bare constant, so the music setting is one value shared across all slots.
	/// IsMenuSoundOff works the same way.
	/// </summary>
	public string IsMenuMusicOff()
	{
		string isMenuMusicOff = string.Empty;
		isMenuMusicOff = PrefsName.isMenuMusicOff;
		return isMenuMusicOff;
	}

	public string IsMenuSoundOff()
	{
		string isMenuSoundOff = string.Empty;
		isMenuSoundOff = PrefsName.isMenuSoundOff;
		return isMenuSoundOff;
	}

	/// <summary>
	/// Returns "EndGameResultShown" plus the slot.
	/// </summary>
	public string EndGameResultShown()
	{
		string endGameResultShown = string.Empty;
		endGameResultShown = PrefsName.endGameResultShown + slotNumber;
		return endGameResultShown;
	}

	//--------Battlethon--------
	public string GetBattlethonSave()
	{
		// The space is part of the key, so slot 2 gives "BattlethonMatchNumber 2". Removing it
		// would point at a different stored value.
		return "BattlethonMatchNumber " + slotNumber;
	}

	public string GetTempBattlethonSave()
	{
		// Adds "Temp" directly before the base name but keeps the space before the slot, giving
		// keys such as "TempBattlethonMatchNumber 2".
		return "TempBattlethonMatchNumber " + slotNumber;
	}

	/// <summary>
	/// Returns a fixed key with no slot suffix, so the difficulty setting is shared by all slots.
	/// </summary>
	public string GetDifficultyLevel()
	{
		return "Difficulty";
	}

	//--------Dungeon--------
	public string GetTempDungeonManagerSaveName()
	{
		// Calls GetGameSlot rather than using the cached slotNumber. It re-reads the stored slot
		// and, as a side effect, overwrites slotNumber and iGameSlot for every key built
		// afterwards.
		return "TempDungeonManagerSave" + GetGameSlot();
	}

	public string GetDungeonManagerSaveName()
	{
		// Same as the Temp version: it refreshes the cached slot from storage before appending it.
		return "DungeonManagerSave" + GetGameSlot();
	}

	/// <summary>
	/// Also goes through GetGameSlot, so the suffix is the stored slot at call time rather than a
	/// value cached earlier.
	/// </summary>
	public string UniAndroidGuyCompleted()
	{
		return "UniAndroidGuyCompleted" + GetGameSlot();
	}

	public string UniAndroidGuyDays()
	{
		return "UniAndroidGuyDays" + GetGameSlot();
	}

	/// <summary>
	/// The Temp AndroidGuy keys prefix "Temp" inline and likewise refresh the slot through
	/// GetGameSlot.
	/// </summary>
	public string TempUniAndroidGuyCompleted()
	{
		return "TempUniAndroidGuyCompleted" + GetGameSlot();
	}

	public string TempUniAndroidGuyDays()
	{
		return "TempUniAndroidGuyDays" + GetGameSlot();
	}

	/// <summary>
	/// Temp keys put "Temp" in front of the same base and then append the slot; slot 1 gives
	/// "TempCurrentDate1", beside the live "CurrentDate1".
	/// </summary>
	public string TempCurrentDate()
	{
		string tempCurrentDate = string.Empty;
		tempCurrentDate = "Temp"+PrefsName.currentDate + slotNumber;
		return tempCurrentDate;
	}

	/// <summary>
	/// Returns "TempLeague" plus the slot, the Temp twin of League().
	/// </summary>
	public string TempLeague()
	{
		string leagueTmp = string.Empty;
		leagueTmp = "Temp"+PrefsName.league + slotNumber;
		return leagueTmp;
	}
	
	public string TempPrevLeague()
	{
		string leagueTmp = string.Empty;
		leagueTmp = "Temp"+PrefsName.prevLeague + slotNumber;
		return leagueTmp;
	}

	public string TempLeagueStatus()
	{
		string leagueStatusTmp = string.Empty;
		leagueStatusTmp = "Temp"+PrefsName.leagueStatus + slotNumber;
		return leagueStatusTmp;
	}

	public string TempLeagueComplete()
	{
		string leagueCompleteTmp = string.Empty;
		leagueCompleteTmp = "Temp"+PrefsName.leagueComplete + slotNumber;
		return leagueCompleteTmp;
	}

	/// <summary>
	/// The local's name comes from recruitment code, but the key is "TempDaysLeftToBattle" plus the
	/// slot.
	/// </summary>
	public string TempDaysLeftToBattle()
	{
		string recUnitsFoundTmpRLC = string.Empty;
		recUnitsFoundTmpRLC = "Temp"+PrefsName.daysLeftToBattle + slotNumber;
		return recUnitsFoundTmpRLC;
	}

	public string TempNextBattleDate()
	{
		string recNextbattleDate = string.Empty;
		recNextbattleDate = "Temp" + "BattleDate" + slotNumber;
		return recNextbattleDate;
	}

	/// <summary>
	/// The Temp match and battle keys below mirror the live ones, with "Temp" in front.
	/// </summary>
	public string TempCurrentMatch()
	{
		string currentMatch = string.Empty;
		currentMatch = "Temp"+PrefsName.currentMatch + slotNumber;
		return currentMatch;
	}

	public string TempTotalMatch()
	{
		string totalMatch = string.Empty;
		totalMatch = "Temp"+PrefsName.totalMatch + slotNumber;
		return totalMatch;
	}
	
	public string TempBattleDate()
	{
		string battleDate = string.Empty;
		battleDate = "Temp"+"BattleDate" + slotNumber;
		return battleDate;
	}
	
	public string TempBattleType()
	{
		string battleType = string.Empty;
		battleType = "Temp"+PrefsName.battleType + slotNumber;
		return battleType;
	}
	
	public string TempBattleDays()
	{
		string battleDays = string.Empty;
		battleDays = "Temp"+PrefsName.battleDays + slotNumber;
		return battleDays;
	}
	
	public string TempCompleteOneLeague()
	{
		string completeOneLeague = string.Empty;
		completeOneLeague = "Temp"+PrefsName.completeOneLeague + slotNumber;
		return completeOneLeague;
	}

	public string TempLastLeagueRewarded()
	{
		string lastLeagueRewarded = string.Empty;
		lastLeagueRewarded = "Temp"+PrefsName.lastLeagueRewarded + slotNumber;
		return lastLeagueRewarded;
	}

	/// <summary>
	/// Returns "TempTotalUnits" plus the slot, the twin of TotalUnits().
	/// </summary>
	public string TempTotalUnits()
	{
		string totalUnits = string.Empty;
		totalUnits = "Temp"+PrefsName.totalUnits + slotNumber;
		return totalUnits;
	}

	public string TempTotalRecruitedUnits()
	{
		string totalRecruitedUnits = string.Empty;
		totalRecruitedUnits = "Temp"+PrefsName.totalRecruitedUnits + slotNumber;
		return totalRecruitedUnits;
	}
	
	/// <summary>
	/// Returns "TempUnit" plus the slot, such as "TempUnit0".
	/// </summary>
	public string TempUnit()
	{
		string unit = string.Empty;
		unit = "Temp"+PrefsName.unit + slotNumber;
		return unit;
	}

	public string TempBattleUnit()
	{
		string battleUnit = string.Empty;
		battleUnit = "Temp"+PrefsName.battleUnit + slotNumber;
		return battleUnit;
	}


	/// <summary>
	/// The Temp event keys put "Temp" before each live event base name; slot 1 gives
	/// "TempEventLancerCompleted1".
	/// </summary>
	public string TempEventLancerCompleted()
	{
		string eventLancerCompleted = string.Empty;
		eventLancerCompleted = "Temp"+PrefsName.eventLancerCompleted + slotNumber;
		return eventLancerCompleted;
	}
	
	/// <summary>
	/// Because the base is "PlayerChoice", this yields keys such as "TempPlayerChoice1".
	/// </summary>
	public string TempEventLancerPlayerChoice()
	{
		string eventLancerPlayerChoice = string.Empty;
		eventLancerPlayerChoice = "Temp"+PrefsName.eventLancerPlayerChoice + slotNumber;
		return eventLancerPlayerChoice;
	}
	
	public string TempEventLancerRewardGiven()
	{
		string eventLancerRewardGiven = string.Empty;
		eventLancerRewardGiven = "Temp"+PrefsName.eventLancerRewardGiven + slotNumber;
		return eventLancerRewardGiven;
	}

	public string TempEventDragonCompleted()
	{
		string eventDragonCompleted = string.Empty;
		eventDragonCompleted = "Temp"+PrefsName.eventDragonCompleted + slotNumber;
		return eventDragonCompleted;
	}

	public string TempEventKingCompleted()
	{
		string eventKingCompleted = string.Empty;
		eventKingCompleted = "Temp"+PrefsName.eventKingCompleted + slotNumber;
		return eventKingCompleted;
	}

	/// <summary>
	/// Temp twins of the Uni...Completed keys, each "Temp" plus base plus slot.
	/// </summary>
	public string TempUniLancerCompleted()
	{
		string uniLancerCompleted = string.Empty;
		uniLancerCompleted = "Temp"+PrefsName.uniLancerCompleted + slotNumber;
		return uniLancerCompleted;
	}

	public string TempUniSpearmanCompleted()
	{
		string uniSpearmanCompleted = string.Empty;
		uniSpearmanCompleted = "Temp"+PrefsName.uniSpearmanCompleted + slotNumber;
		return uniSpearmanCompleted;
	}

	/// <summary>
	/// As in the live version, the local is named for the spearman, but the key is built from
	/// uniSageCompleted.
	/// </summary>
	public string TempUniSageCompleted()
	{
		string uniSpearmanCompleted = string.Empty;
		uniSpearmanCompleted = "Temp"+PrefsName.uniSageCompleted + slotNumber;
		return uniSpearmanCompleted;
	}
	
	public string TempUniClericCompleted()
	{
		string uniClericCompleted = string.Empty;
		uniClericCompleted = "Temp"+PrefsName.uniClericCompleted + slotNumber;
		return uniClericCompleted;
	}
	
	public string TempUniRangerCompleted()
	{
		string uniRangerCompleted = string.Empty;
		uniRangerCompleted = "Temp"+PrefsName.uniRangerCompleted + slotNumber;
		return uniRangerCompleted;
	}
	
	public string TempUniHunterCompleted()
	{
		string uniHunterCompleted = string.Empty;
		uniHunterCompleted = "Temp"+PrefsName.uniHunterCompleted + slotNumber;
		return uniHunterCompleted;
	}
	
	public string TempUniThiefCompleted()
	{
		string uniThiefCompleted = string.Empty;
		uniThiefCompleted = "Temp"+PrefsName.uniThiefCompleted + slotNumber;
		return uniThiefCompleted;
	}

	/// <summary>
	/// The Temp boss completion keys follow the same form, such as "TempUniBossPhantomCompleted2".
	/// </summary>
	public string TempUniBossBattleMageCompleted()
	{
		string uniBossBattleMageCompleted = string.Empty;
		uniBossBattleMageCompleted = "Temp"+PrefsName.uniBossBattleMageCompleted + slotNumber;
		return uniBossBattleMageCompleted;
	}
	
	public string TempUniBossChampionCompleted()
	{
		string uniBossChampionCompleted = string.Empty;
		uniBossChampionCompleted = "Temp"+PrefsName.uniBossChampionCompleted + slotNumber;
		return uniBossChampionCompleted;
	}
	
	public string TempUniBossJavelineerCompleted()
	{
		string uniBossJavelineerCompleted = string.Empty;
		uniBossJavelineerCompleted = "Temp"+PrefsName.uniBossJavelineerCompleted + slotNumber;
		return uniBossJavelineerCompleted;
	}
	
	public string TempUniBossPhantomCompleted()
	{
		string uniBossPhantomCompleted = string.Empty;
		uniBossPhantomCompleted = "Temp"+PrefsName.uniBossPhantomCompleted + slotNumber;
		return uniBossPhantomCompleted;
	}
	
	public string TempUniBossRoyalGuardCompleted()
	{
		string uniBossRoyalGuardCompleted = string.Empty;
		uniBossRoyalGuardCompleted = "Temp"+PrefsName.uniBossRoyalGuardCompleted + slotNumber;
		return uniBossRoyalGuardCompleted;
	}

	/// <summary>
	/// Returns "TempBMShadowCorpsCompleted" plus the slot.
	/// </summary>
	public string TempBMShadowCorpsCompleted()
	{
		string tempBMShadowCorpsCompleted = string.Empty;
		tempBMShadowCorpsCompleted = "Temp"+PrefsName.bMShadowCorpsCompleted + slotNumber;
		return tempBMShadowCorpsCompleted;
	}

	/// <summary>
	/// Uses the temp constant instead of the literal. Its text is the same "Temp", so with the
	/// lower-case base slot 1 gives "TempbMSelection1".
	/// </summary>
	public string TempBMSelection()
	{
		string bmSelection = string.Empty;
		bmSelection = PrefsName.temp + PrefsName.bMSelection + slotNumber;
		return bmSelection;
	}

	public string TempBMShadowCorpsDays()
	{
		string bmShadowCorpsDays = string.Empty;
		bmShadowCorpsDays = PrefsName.temp + PrefsName.bMShadowCorpsDays + slotNumber;
		return bmShadowCorpsDays;
	}

	/// <summary>
	/// Prefixes the Interval constant, so this stays distinct from TempBMShadowCorpsDays despite
	/// the shared local name.
	/// </summary>
	public string TempBMShadowCorpsDaysInterval()
	{
		string bmShadowCorpsDays = string.Empty;
		bmShadowCorpsDays = PrefsName.temp + PrefsName.bMShadowCorpsDaysInterval + slotNumber;
		return bmShadowCorpsDays;
	}

	/// <summary>
	/// Builds the key in one expression with no empty-string placeholder; the result has the same
	/// form, such as "TempUniLancerDays1".
	/// </summary>
	public string TempUniLancerDays()
	{
		string tempUniLancerDays = "Temp"+PrefsName.uniLancerDays + slotNumber;
		return tempUniLancerDays;
	}
	
	public string TempUniSpearmanDays()
	{
		string tempUniSpearmanDays = "Temp"+PrefsName.uniSpearmanDays + slotNumber;
		return tempUniSpearmanDays;
	}

	/// <summary>
	/// The local is named for the spearman, but the key is built from uniSageDays.
	/// </summary>
	public string TempUniSageDays()
	{
		string tempUniSpearmanDays = "Temp"+PrefsName.uniSageDays + slotNumber;
		return tempUniSpearmanDays;
	}

	public string TempUniClericDays()
	{
		string tempUniClericDays = "Temp"+PrefsName.uniClericDays + slotNumber;
		return tempUniClericDays;
	}
	
	public string TempUniRangerDays()
	{
		string tempUniRangerDays = "Temp"+PrefsName.uniRangerDays + slotNumber;
		return tempUniRangerDays;
	}
	
	public string TempUniHunterDays()
	{
		string tempUniHunterDays = "Temp"+PrefsName.uniHunterDays + slotNumber;
		return tempUniHunterDays;
	}
	
	public string TempUniThiefDays()
	{
		string tempUniThiefDays = "Temp"+PrefsName.uniThiefDays + slotNumber;
		return tempUniThiefDays;
	}

	/// <summary>
	/// Temp boss day keys, each "Temp" plus the boss base name plus the slot.
	/// </summary>
	public string TempUniBossBattleMageDays()
	{
		string tempUniBossBattleMageDays = "Temp"+PrefsName.uniBossBattleMageDays + slotNumber;
		return tempUniBossBattleMageDays;
	}
	
	public string TempUniBossChampionDays()
	{
		string tempUniBossChampionDays = "Temp"+PrefsName.uniBossChampionDays + slotNumber;
		return tempUniBossChampionDays;
	}
	
	public string TempUniBossJavelineerDays()
	{
		string tempUniBossJavelineerDays = "Temp"+PrefsName.uniBossJavelineerDays + slotNumber;
		return tempUniBossJavelineerDays;
	}
	
	public string TempUniBossPhantomDays()
	{
		string tempUniBossPhantomDays = "Temp"+PrefsName.uniBossPhantomDays + slotNumber;
		return tempUniBossPhantomDays;
	}
	
	public string TempUniBossRoyalGuardDays()
	{
		string tempUniBossRoyalGuardDays = "Temp"+PrefsName.uniBossRoyalGuardDays + slotNumber;
		return tempUniBossRoyalGuardDays;
	}

	/// <summary>
	/// Returns "TempUniLancerRecruited" plus the slot.
	/// </summary>
	public string TempUniLancerRecruited()
	{
		string tempUniLancerRecruited = "Temp"+PrefsName.uniLancerRecruited + slotNumber;
		return tempUniLancerRecruited;
	}

	public string TempUniSpearmanRecruited()
	{
		string tempUniSpearmanRecruited = "Temp"+PrefsName.uniSpearmanRecruited + slotNumber;
		return tempUniSpearmanRecruited;
	}
	
	/// <summary>
	/// The Temp quest event keys mirror the four live QuestEvent keys, with "Temp" in front.
	/// </summary>
	public string TempQuestEventEnable()
	{
		string questEventEnable = string.Empty;
		questEventEnable = "Temp"+PrefsName.questEventEnable + slotNumber;
		return questEventEnable;
	}
	
	public string TempQuestEventDays()
	{
		string questEventDays = string.Empty;
		questEventDays = "Temp"+PrefsName.questEventDays + slotNumber;
		return questEventDays;
	}
	
	public string TempQuestEventQuestId()
	{
		string questEventQuestId = string.Empty;
		questEventQuestId = "Temp"+PrefsName.questEventQuestId + slotNumber;
		return questEventQuestId;
	}

	public string TempQuestEventPkid()
	{
		string questEventPkid = string.Empty;
		questEventPkid = "Temp"+PrefsName.questEventPkid + slotNumber;
		return questEventPkid;
	}

	/// <summary>
	/// The local is named questEventPkid, but the key comes from totalLostConsecutively, giving
	/// keys such as "TempTotalLostConsecutively0".
	/// </summary>
	public string TempTotalLostConsecutively()
	{
		string questEventPkid = string.Empty;
		questEventPkid = "Temp"+PrefsName.totalLostConsecutively + slotNumber;
		return questEventPkid;
	}

	/// <summary>
	/// Returns "TempCompletedQuest" plus the slot.
	/// </summary>
	public string TempCompletedQuest()
	{
		string completedQuest = string.Empty;
		completedQuest = "Temp"+PrefsName.completedQuest + slotNumber;
		return completedQuest;
	}

	public string TempQuestDetails()
	{
		string questDetails = string.Empty;
		questDetails = "Temp"+PrefsName.questDetails + slotNumber;
		return questDetails;
	}

	public string TempQuestStoryPkid()
	{
		string storyPkid = string.Empty;
		storyPkid = "Temp"+PrefsName.questStoryPkid + slotNumber;
		return storyPkid;
	}

	public string TempQuestReputation()
	{
		string reputation = string.Empty;
		reputation = "Temp"+PrefsName.questReputation + slotNumber;
		return reputation;
	}

	public string TempQuestReputationPoint()
	{
		string questReputationPoint = string.Empty;
		questReputationPoint = "Temp"+PrefsName.questReputationPoint + slotNumber;
		return questReputationPoint;
	}

	/// <summary>
	/// Returns "TempQuestMonth" plus the slot, the twin of QuestMonth().
	/// </summary>
	public string TempQuestMonth()
	{
		string questMonth = string.Empty;
		questMonth = "Temp"+PrefsName.questMonth + slotNumber;
		return questMonth;
	}
	
	/// <summary>
	/// The Temp recruitment place keys follow, each "Temp" plus the live base plus the slot.
	/// </summary>
	public string TempRecUnitsVillage()
	{
		string recUnitsVillageTmp = string.Empty;
		recUnitsVillageTmp = "Temp"+PrefsName.recUnitsVillage + slotNumber;
		return recUnitsVillageTmp;
	}
	
	public string TempRecUnitsForest()
	{
		string recUnitsForestTmp = string.Empty;
		recUnitsForestTmp = "Temp"+PrefsName.recUnitsForest + slotNumber;
		return recUnitsForestTmp;
	}
	
	public string TempRecUnitsMountain()
	{
		string recUnitsMountainTmp = string.Empty;
		recUnitsMountainTmp = "Temp"+PrefsName.recUnitsMountain + slotNumber;
		return recUnitsMountainTmp;
	}
	
	/// <summary>
	/// The local is named playerGenderTmp, but the key is "TempRecUnitsCity" plus the slot.
	/// </summary>
	public string TempRecUnitsCity()
	{
		string playerGenderTmp = string.Empty;
		playerGenderTmp = "Temp"+PrefsName.recUnitsCity + slotNumber;
		return playerGenderTmp;
	}
	
	public string TempRecUnitsY2Added()
	{
		string playerGenderTmp = string.Empty;
		playerGenderTmp = "Temp"+PrefsName.recUnitsY2Added + slotNumber;
		return playerGenderTmp;
	}
	
	public string TempRecUnitsY3Added()
	{
		string playerGenderTmp = string.Empty;
		playerGenderTmp = "Temp"+PrefsName.recUnitsY3Added + slotNumber;
		return playerGenderTmp;
	}
	
	public string TempRecIsTutorialShownRLC()
	{
		string playerGenderTmp = string.Empty;
		playerGenderTmp = "Temp"+PrefsName.recIsTutorialShownRLC + slotNumber;
		return playerGenderTmp;
	}
	
	/// <summary>
	/// The local's name does not affect the key, which is "TempRecDaysLeftRLC" plus the slot.
	/// </summary>
	public string TempRecDaysLeftRLC()
	{
		string recHappyStatusTmp = string.Empty;
		recHappyStatusTmp = "Temp"+PrefsName.recDaysLeftRLC + slotNumber;
		return recHappyStatusTmp;
	}
	
	public string TempRecRecruitmentPlaceRLC()
	{
		string recHappyStatusTmp = string.Empty;
		recHappyStatusTmp = "Temp"+PrefsName.recRecruitmentPlaceRLC + slotNumber;
		return recHappyStatusTmp;
	}
	
	public string TempRecUnitsFoundRLC()
	{
		string recIsRecruitingTmp = string.Empty;
		recIsRecruitingTmp = "Temp"+PrefsName.recUnitsFoundRLC + slotNumber;
		return recIsRecruitingTmp;
	}
	
	/// <summary>
	/// Returns the Temp IsAvailable key, not a recruitment-days key, whatever the local is called.
	/// </summary>
	public string TempRecIsAvailableRLC()
	{
		string recBaseRecruitmentDaysTmp = string.Empty;
		recBaseRecruitmentDaysTmp = "Temp"+PrefsName.recIsAvailableRLC + slotNumber;
		return recBaseRecruitmentDaysTmp;
	}
	
	public string TempRecIsSearching()
	{
		string recIsSearching = string.Empty;
		recIsSearching = "Temp"+PrefsName.recIsSearching + slotNumber;
		return recIsSearching;
	}
	
	public string TempRecRecruitmentDays()
	{
		string recRecruitmentDays = string.Empty;
		recRecruitmentDays = "Temp"+PrefsName.recRecruitmentDays + slotNumber;
		return recRecruitmentDays;
	}
	
	public string TempRecBaseRecruitmentDays()
	{
		string recBaseRecruitmentDays = string.Empty;
		// Written without a space before the plus sign, but it builds the same kind of key:
		// "TempRecBaseRecruitmentDays" plus the slot.
		recBaseRecruitmentDays = "Temp"+PrefsName.recBaseRecruitmentDays+ slotNumber;
		return recBaseRecruitmentDays;
	}
	
	public string TempRecRecruitmentPlace()
	{
		string recRecruitmentPlace = string.Empty;
		recRecruitmentPlace = "Temp"+PrefsName.recRecruitmentPlace+ slotNumber;
		return recRecruitmentPlace;
	}
	
	public string TempRecUnitsFound()
	{
		string recUnitsFound = string.Empty;
		recUnitsFound = "Temp"+PrefsName.recUnitsFound + slotNumber;
		return recUnitsFound;
	}
	
	public string TempRecUniCharacterFound()
	{
		string recUniCharacterFound = string.Empty;
		recUniCharacterFound = "Temp"+PrefsName.recUniCharacterFound + slotNumber;
		return recUniCharacterFound;
	}
	
	/// <summary>
	/// Temp twins of the twenty RecNum keys, in the same group order; slot 2 gives keys such as
	/// "TempRecNumKnightVill2".
	/// </summary>
	public string TempRecNumKnightVill()
	{
		string recNumKnightVill = string.Empty;
		recNumKnightVill = "Temp"+PrefsName.recNumKnightVill + slotNumber;
		return recNumKnightVill;
	}
	
	public string TempRecNumKnightForr()
	{
		string recNumKnightForr = string.Empty;
		recNumKnightForr = "Temp"+PrefsName.recNumKnightForr + slotNumber;
		return recNumKnightForr;
	}
	
	public string TempRecNumKnightMoun()
	{
		string recNumKnightMoun = string.Empty;
		recNumKnightMoun = "Temp"+PrefsName.recNumKnightMoun + slotNumber;
		return recNumKnightMoun;
	}
	
	public string TempRecNumKnightCity()
	{
		string recNumKnightCity = string.Empty;
		recNumKnightCity = "Temp"+PrefsName.recNumKnightCity + slotNumber;
		return recNumKnightCity;
	}
	
	/// <summary>
	/// Temp Archer counts for the four endings.
	/// </summary>
	public string TempRecNumArcherVill()
	{
		string recNumArcherVill = string.Empty;
		recNumArcherVill = "Temp"+PrefsName.recNumArcherVill + slotNumber;
		return recNumArcherVill;
	}
	
	public string TempRecNumArcherForr()
	{
		string recNumArcherForr = string.Empty;
		recNumArcherForr = "Temp"+PrefsName.recNumArcherForr + slotNumber;
		return recNumArcherForr;
	}
	
	public string TempRecNumArcherMoun()
	{
		string recNumArcherMoun = string.Empty;
		recNumArcherMoun = "Temp"+PrefsName.recNumArcherMoun + slotNumber;
		return recNumArcherMoun;
	}
	
	public string TempRecNumArcherCity()
	{
		string recNumArcherCity = string.Empty;
		recNumArcherCity = "Temp"+PrefsName.recNumArcherCity + slotNumber;
		return recNumArcherCity;
	}
	
	/// <summary>
	/// Temp Warrior counts for the four endings.
	/// </summary>
	public string TempRecNumWarriorVill()
	{
		string recNumWarriorVill = string.Empty;
		recNumWarriorVill = "Temp"+PrefsName.recNumWarriorVill + slotNumber;
		return recNumWarriorVill;
	}
	
	public string TempRecNumWarriorForr()
	{
		string recNumWarriorForr = string.Empty;
		recNumWarriorForr = "Temp"+PrefsName.recNumWarriorForr + slotNumber;
		return recNumWarriorForr;
	}
	
	public string TempRecNumWarriorMoun()
	{
		string recNumWarriorMoun = string.Empty;
		recNumWarriorMoun = "Temp"+PrefsName.recNumWarriorMoun + slotNumber;
		return recNumWarriorMoun;
	}
	
	public string TempRecNumWarriorCity()
	{
		string recNumWarriorCity = string.Empty;
		recNumWarriorCity = "Temp"+PrefsName.recNumWarriorCity + slotNumber;
		return recNumWarriorCity;
	}
	
	/// <summary>
	/// Temp Mage counts for the four endings.
	/// </summary>
	public string TempRecNumMageVill()
	{
		string recNumMageVill = string.Empty;
		recNumMageVill = "Temp"+PrefsName.recNumMageVill + slotNumber;
		return recNumMageVill;
	}
	
	public string TempRecNumMageForr()
	{
		string recNumMageForr = string.Empty;
		recNumMageForr = "Temp"+PrefsName.recNumMageForr + slotNumber;
		return recNumMageForr;
	}
	
	public string TempRecNumMageMoun()
	{
		string recNumMageMoun = string.Empty;
		recNumMageMoun = "Temp"+PrefsName.recNumMageMoun + slotNumber;
		return recNumMageMoun;
	}
	
	public string TempRecNumMageCity()
	{
		string recNumMageCity = string.Empty;
		recNumMageCity = "Temp"+PrefsName.recNumMageCity + slotNumber;
		return recNumMageCity;
	}
	
	/// <summary>
	/// Temp Thief counts, the last of the twenty Temp RecNum keys.
	/// </summary>
	public string TempRecNumThiefVill()
	{
		string recNumThiefVill = string.Empty;
		recNumThiefVill = "Temp"+PrefsName.recNumThiefVill + slotNumber;
		return recNumThiefVill;
	}
	
	public string TempRecNumThiefForr()
	{
		string recNumThiefForr = string.Empty;
		recNumThiefForr = "Temp"+PrefsName.recNumThiefForr + slotNumber;
		return recNumThiefForr;
	}
	
	public string TempRecNumThiefMoun()
	{
		string recNumThiefMoun = string.Empty;
		recNumThiefMoun = "Temp"+PrefsName.recNumThiefMoun + slotNumber;
		return recNumThiefMoun;
	}
	
	public string TempRecNumThiefCity()
	{
		string recNumThiefCity = string.Empty;
		recNumThiefCity = "Temp"+PrefsName.recNumThiefCity + slotNumber;
		return recNumThiefCity;
	}
	
	/// <summary>
	/// Returns "TempUnitTraining" plus the slot.
	/// </summary>
	public string TempUnitTraining()
	{
		string unitTraining = string.Empty;
		unitTraining = "Temp"+PrefsName.unitTraining + slotNumber;
		return unitTraining;
	}
	
	/// <summary>
	/// Only the Stamina Temp key sits here; the other three Temp Exp keys come after the save-name
	/// methods.
	/// </summary>
	public string TempExpStamina()
	{
		string expStamina = string.Empty;
		expStamina = "Temp"+PrefsName.expStamina + slotNumber;
		return expStamina;
	}
	
	/// <summary>
	/// This and the following pairs name a live and a Temp record for a whole subsystem; slot 1
	/// gives "TempClassDBSave1" and "ClassDBSave1".
	/// </summary>
	public string GetTempClassDBSaveName()
	{
		return "Temp" + "ClassDBSave" + slotNumber;
	}
	
	public string GetClassDBSaveName()
	{
		return "ClassDBSave" + slotNumber;
	}
	
	/// <summary>
	/// The game speed record pair, with "Temp" in front for the Temp copy and the cached slot at
	/// the end.
	/// </summary>
	public string GetTempGameSpeedCtrlSaveName()
	{
		return "Temp" + "GameSpeedCtrlSave" + slotNumber;
	}
	
	public string GetGameSpeedCtrlSaveName()
	{
		return "GameSpeedCtrlSave" + slotNumber;
	}
	
	/// <summary>
	/// The siege record pair, such as "TempSiegeManagerSave0" and "SiegeManagerSave0".
	/// </summary>
	public string GetTempSiegeManagerSaveName()
	{
		return "Temp" + "SiegeManagerSave" + slotNumber;
	}
	
	public string GetSiegeManagerSaveName()
	{
		return "SiegeManagerSave" + slotNumber;
	}
	
	/// <summary>
	/// These two methods drop the "Name" ending used by their neighbours, but they return keys the
	/// same way.
	/// </summary>
	public string GetTempTKLEventsManagerSave()
	{
		return "Temp" + "TKLEventsManagerSave" + slotNumber;
	}
	
	public string GetTKLEventsManagerSave()
	{
		return "TKLEventsManagerSave" + slotNumber;
	}
	
	/// <summary>
	/// The facility upgrade record pair. Unlike the bare Upgrade keys above, these carry the slot
	/// suffix.
	/// </summary>
	public string GetTempUpgradeFacilitySaveName()
	{
		return "Temp" + "UpgradeFacilitySave" + slotNumber;
	}
	
	public string GetUpgradeFacilitySaveName()
	{
		return "UpgradeFacilitySave" + slotNumber;
	}
	
	/// <summary>
	/// The class upgrade record pair, with the cached slot appended.
	/// </summary>
	public string GetTempUpgradeClassSaveName()
	{
		return "Temp" + "UpgradeClassSave" + slotNumber;
	}
	
	public string GetUpgradeClassSaveName()
	{
		return "UpgradeClassSave" + slotNumber;
	}
	
	/// <summary>
	/// Uses the cached slotNumber; see the overload below for naming another slot's record.
	/// </summary>
	public string GetTempAchManagerSave()
	{
		return "Temp" + "AchManagerSave" + slotNumber;
	}
	
	public string GetAchManagerSave()
	{
		return "AchManagerSave" + slotNumber;
	}

	/// <summary>
	/// Takes the slot as an argument instead of using slotNumber, so it can name any slot's record
	/// without calling GetGameSlot. The parameter hides the gameSlot constant; 3 gives
	/// "TempAchManagerSave3".
	/// </summary>
	public string GetTempAchManagerSave(int gameSlot)
	{
		return "Temp" + "AchManagerSave" + gameSlot;
	}
	
	/// <summary>
	/// The int is turned into text by concatenation, so 0 yields "AchManagerSave0", the same key
	/// GetAchManagerSave() gives when slot "0" is cached.
	/// </summary>
	public string GetAchManagerSave(int gameSlot)
	{
		return "AchManagerSave" + gameSlot;
	}
	
	/// <summary>
	/// Fixed key with no slot suffix, so the player name is shared across slots.
	/// </summary>
	public string GetPlayerNameSave()
	{
		return "PlayerNameSave";
	}
	
	/// <summary>
	/// The method name mentions FlagName, but the key text is "PlayerFlagSave". It is also shared
	/// across slots.
	/// </summary>
	public string GetPlayerFlagNameSave()
	{
		return "PlayerFlagSave";
	}
	
	/// <summary>
	/// Returns "TempExpStrength" plus the slot, continuing the Temp Exp keys begun with
	/// TempExpStamina.
	/// </summary>
	public string TempExpStrength()
	{
		string expStrength = string.Empty;
		expStrength = "Temp"+PrefsName.expStrength + slotNumber;
		return expStrength;
	}
	
	public string TempExpIntelligence()
	{
		string expIntelligence = string.Empty;
		expIntelligence = "Temp"+PrefsName.expIntelligence + slotNumber;
		return expIntelligence;
	}
	
	public string TempExpAgility()
	{
		string expAgility = string.Empty;
		expAgility = "Temp"+PrefsName.expAgility + slotNumber;
		return expAgility;
	}

	/// <summary>
	/// Returns "TempSlotData" plus the slot.
	/// </summary>
	public string TempSlotData()
	{
		string slotData = string.Empty;
		slotData = "Temp"+PrefsName.slotData + slotNumber;
		return slotData;
	}

	/// <summary>
	/// Slot 2 gives "TempGold2", kept beside the live "Gold2" so the two copies never share a key.
	/// </summary>
	public string TempGold()
	{
		string gold = string.Empty;
		gold = "Temp"+PrefsName.gold + slotNumber;
		return gold;
	}

	public string TempKurestal()
	{
		string kurestal = string.Empty;
		kurestal = "Temp"+PrefsName.kurestal + slotNumber;
		return kurestal;
	}

	/// <summary>
	/// The upper-case "TP" text comes from the tp constant; slot 0 gives "TempTP0".
	/// </summary>
	public string TempTP()
	{
		string tP = string.Empty;
		tP = "Temp"+PrefsName.tp + slotNumber;
		return tP;
	}

	public string TempFullTP()
	{
		string fullTP = string.Empty;
		fullTP = "Temp"+PrefsName.fullTP + slotNumber;
		return fullTP;
	}
	
	/// <summary>
	/// Returns "TempDaysB4Match" plus the slot.
	/// </summary>
	public string TempDaysB4Match()
	{
		string daysB4Match = string.Empty;
		daysB4Match = "Temp"+PrefsName.daysB4Match + slotNumber;
		return daysB4Match;
	}

	public string TempLeagueRepeat()
	{
		string leagueRepeat = string.Empty;
		leagueRepeat = "Temp"+PrefsName.leagueRepeat + slotNumber;
		return leagueRepeat;
	}

	public string TempRepeatLeagueStatus()
	{
		string repeatLeagueStatus = string.Empty;
		repeatLeagueStatus = "Temp"+PrefsName.repeatLeagueStatus + slotNumber;
		return repeatLeagueStatus;
	}

	public string TempLeagueMatchDeclare()
	{
		string leagueMatchDeclare = string.Empty;
		leagueMatchDeclare = "Temp"+PrefsName.leagueMatchDeclare + slotNumber;
		return leagueMatchDeclare;
	}

	/// <summary>
	/// The local is named recLeagueStatus, but the key is "TempMonthlyTipsMsg" plus the slot.
	/// </summary>
	public string TempMonthlyTipsMsg()
	{
		string recLeagueStatus = string.Empty;
		recLeagueStatus = "Temp"+PrefsName.monthlyTipsMsg + slotNumber;
		return recLeagueStatus;
	}

	/// <summary>
	/// The local is named rateUs, but the key comes from totalLeaguePassed.
	/// </summary>
	public string TempTotalLeaguePassed()
	{
		string rateUs = string.Empty;
		rateUs = "Temp"+PrefsName.totalLeaguePassed + slotNumber;
		return rateUs;
	}

	/// <summary>
	/// The two Temp rate-us keys mirror the live ones per slot.
	/// </summary>
	public string TempRateUsShown()
	{
		string rateUs = string.Empty;
		rateUs = "Temp"+PrefsName.rateUsShown + slotNumber;
		return rateUs;
	}

	public string TempRateUsShown2nd()
	{
		string rateUs = string.Empty;
		rateUs = "Temp"+PrefsName.rateUsShown2nd + slotNumber;
		return rateUs;
	}

	/// <summary>
	/// The eleven Temp tutorial flags below mirror the live TutorialShown keys, each "Temp" plus
	/// base plus slot.
	/// </summary>
	public string TempTutorialShownConTraining()
	{
		string tutorialShownConTraining = string.Empty;
		tutorialShownConTraining = "Temp"+PrefsName.tutorialShownConTraining+ slotNumber;
		return tutorialShownConTraining;
	}

	public string TempTutorialShownQuest()
	{
		string tutorialShownQuest = string.Empty;
		tutorialShownQuest = "Temp"+PrefsName.tutorialShownQuest+ slotNumber;
		return tutorialShownQuest;
	}

	public string TempTutorialShownLowTP()
	{
		string tutorialShownLowTP = string.Empty;
		tutorialShownLowTP = "Temp"+PrefsName.tutorialShownLowTP+ slotNumber;
		return tutorialShownLowTP;
	}
	public string TempTutorialShownSiege()
	{
		string tutorialShownSiege = string.Empty;
		tutorialShownSiege = "Temp"+PrefsName.tutorialShownSiege+ slotNumber;
		return tutorialShownSiege;
	}
	public string TempTutorialShownAchievement()
	{
		string tutorialShownAchievement = string.Empty;
		tutorialShownAchievement = "Temp"+PrefsName.tutorialShownAchievement+ slotNumber;
		return tutorialShownAchievement;
	}
	public string TempTutorialShownUpFacilities()
	{
		string tutorialShownUpFacilities = string.Empty;
		tutorialShownUpFacilities = "Temp"+PrefsName.tutorialShownUpFacilities+ slotNumber;
		return tutorialShownUpFacilities;
	}

	public string TempTutorialShownLevelUp()
	{
		string tutorialShownLevelUp = string.Empty;
		tutorialShownLevelUp = "Temp"+PrefsName.tutorialShownLevelUp+ slotNumber;
		return tutorialShownLevelUp;
	}
	public string TempTutorialShownUpClass()
	{
		string tutorialShownUpClass = string.Empty;
		tutorialShownUpClass = "Temp"+PrefsName.tutorialShownUpClass+ slotNumber;
		return tutorialShownUpClass;
	}
	public string TempTutorialShownClassAdv()
	{
		string tutorialShownClassAdv = string.Empty;
		tutorialShownClassAdv = "Temp"+PrefsName.tutorialShownClassAdv+ slotNumber;
		return tutorialShownClassAdv;
	}
	/// <summary>
	/// Returns "TempTutorialShownLevelUp2" plus the slot, separate from the
	/// TempTutorialShownLevelUp key.
	/// </summary>
	public string TempTutorialShownLevelUp2()
	{
		string tutorialShownLevelUp2 = string.Empty;
		tutorialShownLevelUp2 = "Temp"+PrefsName.tutorialShownLevelUp2+ slotNumber;
		return tutorialShownLevelUp2;
	}
	public string TempTutorialShownClassDB()
	{
		string tutorialShownClassDB = string.Empty;
		tutorialShownClassDB = "Temp"+PrefsName.tutorialShownClassDB+ slotNumber;
		return tutorialShownClassDB;
	}
	/// <summary>
	/// Returns "TempMapLocation" plus the slot, the Temp twin of MapLocation().
	/// </summary>
	public string TempMapLocation()
	{
		string mapLocationTmp = string.Empty;
		mapLocationTmp = "Temp"+PrefsName.mapLocation+ slotNumber;
		return mapLocationTmp;
	}
}
