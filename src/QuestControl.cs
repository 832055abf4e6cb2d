/*
 * Drives the faction quest board. It keeps one static quest list per faction (Royal, Golden,
 * Blades, Shadow, indexed 0 to 3 throughout), fills those lists from defaults or from a saved
 * record, shows each faction's reputation and quest count, and hands a chosen list to the
 * QuestManager on the quest selection panel. OnEnable caches the faction components, copies their
 * reputation into the parallel arrays and redraws the board; Update then turns mouse presses into
 * highlights and sounds, and mouse releases into a selection or closing. LoadData caches the saved
 * record so a later LoadQuestList can rebuild the lists from it, SaveData writes the current lists
 * back, and RemoveCompletedQuest shrinks a list after a quest is done. Because the lists and
 * unlock flags are static, they outlive this component and are shared by every instance until
 * ClearStaticData resets them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Controls 2nd level of quest.
/// </summary>
public class QuestControl : MonoBehaviour, ISaveLoadAble
{
  // cached variables
  public BlockLayer blockLayer;
  public GameObject cam;
  public GameObject         quesMenu;
  /// <summary>
  /// Panel holding the QuestManager that receives the chosen faction's list; a board click
  /// activates it directly, while an event queues it through PanelManager.
  /// </summary>
  public GameObject         quesSelection;
  /// <summary>
  /// Object carrying the QuestRoyal, QuestGolden, QuestBlades and QuestShadow components that
  /// InitializeScript and LoadQuestList look up.
  /// </summary>
  public GameObject         questManager;
  /// <summary>
  /// Per-faction UI parts, addressed by fixed index: 0 icon sprite, 1 details holder sprite, 2
  /// reputation sprite, 3 quest count label. Blades and Shadow also use 4, an object shown only
  /// when unlocked, 5, the background sprite, and 6, its image button.
  /// </summary>
  public GameObject[]       royal;
  public GameObject[]       golden;
  public GameObject[]       blades;
  public GameObject[]       shadow;
  public string[]           questDetails;

  // primitive data
  public static bool isRoyalUnlock = true;
  /// <summary>
  /// Royal and Golden start unlocked and nothing here changes them. LoadQuestDetail and
  /// LoadQuestList overwrite the Blades and Shadow flags from the upgrade facility state, and
  /// ClearStaticData restores these starting values.
  /// </summary>
  public static bool isGoldenUnlock = true;
  public static bool isBladesUnlock = false;
  public static bool isShadowUnlock = false;

  public int battleDays = 5;
  /// <summary>
  /// Four parallel arrays indexed by faction (0 Royal, 1 Golden, 2 Blades, 3 Shadow).
  /// availableQuest holds the list counts as of the last LoadQuestDetail; a count of 0 makes a
  /// click play the locked sound and open nothing.
  /// </summary>
  public int[] availableQuest   = new int[4];
  /// <summary>
  /// Reputation levels are used as indices into reputationSprite, so each must be 0 to 3.
  /// </summary>
  public int[] questReputation = new int[4];
  public int[] questReputationPoints = new int[4];
  public int[] questReputationPointsReq = new int[4];
  /// <summary>
  /// Index of the faction last clicked; it stays -1 until the first successful selection.
  /// </summary>
  private int questPlace = -1;

  private int daysLeftb4League;
  private int iQuestMonth ;
  /// <summary>
  /// Key built in RemoveCompletedQuest to flag a unique quest as completed.
  /// </summary>
  private string prefsStoryId = string.Empty;

  // string containers

  private string[] detailsSprite = new string[2] { "ui_quest_questselection_btn_infoholder_idle"
                                                 , "ui_quest_questselection_btn_infoholder_rover"
                                                 };
  /// <summary>
  /// Each icon pair holds the idle name at 0 and the hover name at 1; UpdateSprite applies 1 and
  /// ResetSprite restores 0.
  /// </summary>
  private string[] royalSprite = new string[2] { "ui_quest_questselection_icon_trc_idle"
                                               , "ui_quest_questselection_icon_trc_rover"
                                               };
  private string[] goldenSprite = new string[2] { "ui_quest_questselection_icon_gs_idle"
                                                , "ui_quest_questselection_icon_gs_rover"
                                                };
  private string[] bladesSprite = new string[2] { "ui_quest_questselection_icon_bog_idle"
                                                , "ui_quest_questselection_icon_bog_rover"
                                                };
  private string[] shadowSprite = new string[2] { "ui_quest_questselection_icon_sc_idle"
                                                , "ui_quest_questselection_icon_sc_rover"
                                                };
  /// <summary>
  /// One sprite per reputation level 0 to 3, picked by questReputation in UpdateUI.
  /// </summary>
  private string[] reputationSprite = new string[4] { "ui_quest_questselection_reputation_neutral"
                                                    , "ui_quest_questselection_reputation_friendly"
                                                    , "ui_quest_questselection_reputation_respected"
                                                    , "ui_quest_questselection_reputation_honoured"
                                                    }; 
  /// <summary>
  /// Indexed by faction; only Blades and Shadow can be locked, so only slots 2 and 3 are read.
  /// </summary>
  private string[] quesDisableSprite = new string[4] { string.Empty
                                                     , string.Empty
                                                     , "ui_quest_questselection_faction_locked_bog"
                                                     , "ui_quest_questselection_faction_locked_sc"
                                                     }; 
  private string quesEnableSprite = "ui_quest_questselection_btn_imgholder_idle"; 
  private string quesEnableSpriteRover = "ui_quest_questselection_btn_imgholder_rover"; 

  // 1) Royal 2) Golden 3) Bother of Blades 4) Shadow Cosps
  private PrefsName _prefsName = PrefsName.GetInstance();
  /// <summary>
  /// Cached in OnEnable; CallQuesSelection reads its days count.
  /// </summary>
  private CalendarManager _calendarManager;
  private QuestManager _questManager;

  private SoundManager _soundManager = SoundManager.GetInstance();

  private UISprite _spriteRepRoyal;
  private UISprite _spriteRepGolden;
  private UISprite _spriteRepBlades;
  private UISprite _spriteRepShadow;
  private UILabel _labelRepRoyal;
  private UILabel _labelRepGolden;
  private UILabel _labelRepBlades;
  private UILabel _labelRepShadow;

  private UISprite _sprite;
  private UISprite _spriteDetails;
  private UISprite _lastSprite;
  private UISprite _lastSpriteDetails;
  private UISprite _lastSpriteBgBlades;
  private UISprite _lastSpriteBgShadow;
  private UISprite _spriteBgBlades;
  private UISprite _spriteBgShadow;
  private UIImageButton _imageButtonBgBlades;
  private UIImageButton _imageButtonBgShadow;
  private string[] lastNorSprite;
  
  /// <summary>
  /// Current quest lists per faction. Being static, they keep their contents while this object is
  /// disabled and re-enabled.
  /// </summary>
  private static List<Quest>     questListRoyal = new List<Quest>();
  private static List<Quest>     questListGolden = new List<Quest>();
  private static List<Quest>     questListBlades = new List<Quest>();
  private static List<Quest>     questListShadow = new List<Quest>();

  private List<Material> loadedMaterials = new List<Material>();
  public QuestRoyal _questRoyal;
  public QuestGolden _questGolden;
  public QuestBlades _questBlades;
  public QuestShadow _questShadow;

  private UpgradeFacilityManager _upgradeFacilityManager;

  /// <summary>
  /// Saved record format: each entry is two comma-separated integers, and entries are joined by
  /// ':', e.g. "3,12:5,30".
  /// </summary>
  private const char questSaveDelimiter = ',';
  private const char questSaveDelimiterEachEntry = ':';
  /// <summary>
  /// Raw record cached by LoadData; while it is empty, GetQuestsBasedOn reads the record from
  /// PlayerPrefs itself.
  /// </summary>
  private string questSaveData = string.Empty;

  /// <summary>
  /// Shared by CheckTouchPost and SoundControl; CheckTouchPostSprite uses its own local ray.
  /// </summary>
  private Ray ray;

  /// <summary>
  /// Dims the background first; CloseWindow's BackToNormal undoes it. InitializeScript must run
  /// before Initialization, because LoadQuestDetail reads the faction components it fills in.
  /// </summary>
  private void OnEnable()
  {
    BaseManager<BlockInputControllerV2>.Instance.DimBackground(blockLayer);
    _calendarManager = BaseManager<CalendarManager>.Instance;
    InitializeScript();
    Initialization();
  }

  /// <summary>
  /// Initializes the script.
  /// </summary>
  private void InitializeScript()
  {
    // Only _questRoyal is tested, so the four references are assumed to be filled together.
    // CallQuesEventSelection also calls this, since it may run before OnEnable.
    if (_questRoyal == null)
    {
      _questRoyal = questManager.GetComponent<QuestRoyal>();
      _questGolden = questManager.GetComponent<QuestGolden>();
      _questBlades = questManager.GetComponent<QuestBlades>();
      _questShadow = questManager.GetComponent<QuestShadow>();
    }
  }

  /// <summary>
  /// Polls the mouse every frame while the board is active.
  /// </summary>
  private void Update()
  {
    MouseSelection();
  }

  /// <summary>
  /// Initialization
  /// </summary>
  private void Initialization()
  {
    LoadQuestDetail();
    UpdateUI();
  }

  /// <summary>
  /// Gets the list of quests that are all still valid(ie. not 'consumed') for the specified week.
  /// </summary>
  /// <returns>The quests based on.</returns>
  /// <param name="currentWeek">Current week.</param>
  private List<Quest> GetQuestsBasedOn(int currentWeek, string questSaveData, QuestType questType)
  {
    // Week 1 always starts from the default lists; any other week rebuilds from the saved record.
    if (currentWeek == 1)
    { //Monday
      return GetDefaultQuestList(questType);
    }
    else
    { //Load where we left off
      List<Quest> savedQuestList = new List<Quest>();
      if (questSaveData == string.Empty) // OnEnable may not be called due to change in script execution order
      {
        // questSaveData here is the parameter, so a record read at this point is not cached in the
        // field and is read again for each faction.
        questSaveData = PreviewLabs.PlayerPrefs.GetString(PrefsName.GetInstance().GetTKLRecordForAllGeneratedQuestSaveFileName(), string.Empty);
      }

      // Example: with the record "1,12:1,30:2,7" and a questType whose integer value is 1, the
      // first two entries match and PkIds 12 and 30 are looked up in that faction's full list,
      // while "2,7" is skipped.
      string[] storedQuests = questSaveData.Split(questSaveDelimiterEachEntry);
      foreach (string questSaveDataEntry in storedQuests)
      {
        // An empty record splits into one empty entry, so a missing save also lands here and
        // yields the default list. An empty entry later in the record discards any matches already
        // collected.
        if (questSaveDataEntry == string.Empty)
        { //Just a sanity check - game should never be like this for it not a new game?
          return GetDefaultQuestList(questType);
        }

        string[] questSaveValues = questSaveDataEntry.Split(questSaveDelimiter);
        // int.Parse throws on non-numeric fields. The second field is read only when the type
        // matches, so an entry without a comma fails only for its own faction.
        QuestType currentSavedQuestType = (QuestType)int.Parse(questSaveValues[0]);
        if (currentSavedQuestType == questType)
        {
          int questPkId = int.Parse(questSaveValues[1]);
          AddSavedQuests(questType, questPkId, ref savedQuestList);
        }
      }
      // Empty if no entry names this faction.
      return savedQuestList;
    }
  }

  /// <summary>
  /// Gets the full list of quests pertaining to the specified quest type.
  /// </summary>
  /// <returns><see cref="System.Collections.Generic.List{Quest}"/></returns>
  /// <param name="questType"><see cref="QuestType"/></param>
  private List<Quest> GetQuestList(QuestType questType)
  {
    // Full pool of a faction's quests, used to resolve saved PkIds; any other type value returns
    // null.
    switch (questType)
    {
      case QuestType.Blade:
        return _questBlades.allQuests;
      case QuestType.Golden:
        return _questGolden.allQuests;
      case QuestType.Royal:
        return _questRoyal.allQuests;
      case QuestType.Shadow:
        return _questShadow.allQuests;
    }

    return null;
  }

  /// <summary>
  /// Gets the default quest list.
  /// </summary>
  /// <returns>The default quest list.</returns>
  /// <param name="questType">Quest type.</param>
  private List<Quest> GetDefaultQuestList(QuestType questType)
  {
    // Default list per faction, used on week 1 and whenever a refresh or a new month resets the
    // board.
    switch (questType)
    {
      case QuestType.Blade:
        return _questBlades.questList;
      case QuestType.Golden:
        return _questGolden.questList;
      case QuestType.Royal:
        return _questRoyal.questList;
      case QuestType.Shadow:
        return _questShadow.questList;
    }

    return null;
  }

  /// <summary>
  /// Add quests that have existing save data from the specified faction
  /// </summary>
  /// <param name="savedQuestList">Saved quest list.</param>
  private void AddSavedQuests(QuestType questType, int questId, ref List<Quest> savedQuestList)
  {
    // Every quest whose PkId equals questId is added, so duplicates in the pool are all added, and
    // a PkId absent from the pool adds nothing.
    List<Quest> quests = GetQuestList(questType);
    foreach (Quest quest in quests)
    {
      if (questId == quest.PkId)
      {
        savedQuestList.Add(quest);
      }
    }
  }

  /// <summary>
  /// Loads the quest detail.
  /// </summary>
  private void LoadQuestDetail()
  {
    // Re-reads the upgrade state so the Blades and Shadow flags match the facility before anything
    // is drawn.
    _upgradeFacilityManager = UpgradeFacilityManager.GetInstance();
    isBladesUnlock = _upgradeFacilityManager.IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.QUEST_1);
    isShadowUnlock = _upgradeFacilityManager.IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.QUEST_3);

    questReputation[0] = _questRoyal.reputation;
    questReputationPoints[0] = _questRoyal.reputationPoints;
    questReputationPointsReq[0] = _questRoyal.GetReputationPointsRequired();
    // Counts come from the static lists built earlier by LoadQuestList, not from the faction
    // components.
    availableQuest[0] = questListRoyal.Count;

    questReputation[1] = _questGolden.reputation;
    questReputationPoints[1] = _questGolden.reputationPoints;
    questReputationPointsReq[1] = _questGolden.GetReputationPointsRequired();
    availableQuest[1] = questListGolden.Count;

    // added Number 3 & 4
    if (isBladesUnlock)
    {
      // Filled only while unlocked. While a faction is locked its slots keep their earlier values,
      // initially 0, which makes clicks on it play the locked sound.
      questReputation[2] = _questBlades.reputation;
      questReputationPoints[2] = _questBlades.reputationPoints;
      questReputationPointsReq[2] = _questBlades.GetReputationPointsRequired();
      availableQuest[2] = questListBlades.Count;
    }

    if (isShadowUnlock)
    {
      questReputation[3] = _questShadow.reputation;
      questReputationPoints[3] = _questShadow.reputationPoints;
      questReputationPointsReq[3] = _questShadow.GetReputationPointsRequired();
      availableQuest[3] = questListShadow.Count;
    }

  }

  /// <summary>
  /// Loads the quest list.
  /// </summary>
  /// <param name="iCurrentMonth">I current month.</param>
  /// <param name="currentWeek">Current week.</param>
  /// <param name="isTempDataExist">If set to <c>true</c> is temp data exist.</param>
  /// <param name="bForceRefresh">If set to <c>true</c> b force refresh.</param>
  public void LoadQuestList(int iCurrentMonth, int currentWeek, bool isTempDataExist, bool bForceRefresh)
  { //constructur next month quest after selection.
    // Three ways to build the lists: a forced refresh takes every unlocked faction's defaults;
    // without temp data the lists come from the saved record for the given week; with temp data
    // the defaults are reloaded only when the stored quest month differs from iCurrentMonth.
    if (bForceRefresh)
    {
      _questRoyal = questManager.GetComponent<QuestRoyal>();
      _questGolden = questManager.GetComponent<QuestGolden>();
      _questBlades = questManager.GetComponent<QuestBlades>();
      _questShadow = questManager.GetComponent<QuestShadow>();

      questListRoyal = _questRoyal.questList;
      questListGolden = _questGolden.questList;

      _upgradeFacilityManager = UpgradeFacilityManager.GetInstance();
      isBladesUnlock = _upgradeFacilityManager.IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.QUEST_1);
      isShadowUnlock = _upgradeFacilityManager.IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.QUEST_3);

      // A locked faction keeps whatever list it already holds, which is empty after
      // ClearStaticData.
      if (isBladesUnlock)
        questListBlades = _questBlades.questList;

      if (isShadowUnlock)
        questListShadow = _questShadow.questList;
    }
    else if (!isTempDataExist)
    {
      _questRoyal = questManager.GetComponent<QuestRoyal>();
      _questGolden = questManager.GetComponent<QuestGolden>();
      _questBlades = questManager.GetComponent<QuestBlades>();
      _questShadow = questManager.GetComponent<QuestShadow>();

      // Uses the record cached by LoadData, so LoadData should run first for a saved game to
      // resume where it left off; otherwise GetQuestsBasedOn reads PlayerPrefs itself.
      questListRoyal = GetQuestsBasedOn(currentWeek, questSaveData, QuestType.Royal);
      questListGolden = GetQuestsBasedOn(currentWeek, questSaveData, QuestType.Golden);

      _upgradeFacilityManager = UpgradeFacilityManager.GetInstance();
      isBladesUnlock = _upgradeFacilityManager.IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.QUEST_1);
      isShadowUnlock = _upgradeFacilityManager.IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.QUEST_3);

      if (isBladesUnlock)
        questListBlades = GetQuestsBasedOn(currentWeek, questSaveData, QuestType.Blade);

      if (isShadowUnlock)
        questListShadow = GetQuestsBasedOn(currentWeek, questSaveData, QuestType.Shadow);
    }
    else
    {
      // This branch does not re-read the upgrade state and relies on the unlock flags as last set.
      _prefsName.GetGameSlot();

      if (isTempDataExist)
      {
        iQuestMonth = PreviewLabs.PlayerPrefs.GetInt(_prefsName.TempQuestMonth());
      }

      // Example: a stored month 3 and a current month 4 reload the defaults and store 4, so a
      // second call in month 4 leaves the lists untouched.
      if (iQuestMonth != iCurrentMonth)
      { // loading the first month quest
        _questRoyal = questManager.GetComponent<QuestRoyal>();
        _questGolden = questManager.GetComponent<QuestGolden>();
        _questBlades = questManager.GetComponent<QuestBlades>();
        _questShadow = questManager.GetComponent<QuestShadow>();

        questListRoyal = _questRoyal.questList;
        questListGolden = _questGolden.questList;

        if (isBladesUnlock)
          questListBlades = _questBlades.questList;

        if (isShadowUnlock)
          questListShadow = _questShadow.questList;

        PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempQuestMonth(), iCurrentMonth);
      }
    }
    // added for quest and event count
    DisplayTotalAvaillableQuest();
  }

  /// <summary>
  /// This function will be called only when you want to unlock the faction on Quest 1 (Blades) 
  /// or  Quest 3 (Shadow) at the middle of the game, otherwise is not necessary to call this function
  /// </summary>
  public void LoadQuestListUnlockUpgrade(int iQuestFactionId)
  {
    // Called when Blades (2) or Shadow (3) is unlocked mid-game, so its default list is available
    // at once; any other id only refreshes the total count.
    string dateTemp = BaseManager<CalendarManager>.Instance.GetDate();
    string[] monthYearTemp = dateTemp.Split('/');

    // The date must have at least two '/'-separated parts. When those parts are exactly "1810" and
    // "1", nothing is loaded, and an empty date skips everything.
    if (dateTemp != string.Empty)
    {
      if (monthYearTemp[0] != "1810" || monthYearTemp[1] != "1")
      {
        if (iQuestFactionId == 2)
        {
          _questBlades = questManager.GetComponent<QuestBlades>();
          questListBlades = _questBlades.questList;
        }
        else if (iQuestFactionId == 3)
        {
          _questShadow = questManager.GetComponent<QuestShadow>();
          questListShadow = _questShadow.questList;
        }
        // added for quest and event count
        DisplayTotalAvaillableQuest();
      }
    }
  }

  public void UpdateUI()
  {
    #region LOAD QUEST CATEGORY SPRITE AND LOCK STATUS
    // Re-reads components by fixed child index on every call; each reputation must be 0 to 3 to
    // index reputationSprite.
    _spriteRepRoyal = royal[2].GetComponent<UISprite>();
    _spriteRepGolden = golden[2].GetComponent<UISprite>();

    // _lastSpriteBgBlades and _spriteBgBlades both come from index 5, so the background sprite is
    // set through both references; the same holds for Shadow.
    _lastSpriteBgBlades = blades[5].GetComponent<UISprite>();
    _lastSpriteBgShadow = shadow[5].GetComponent<UISprite>();

    _spriteRepRoyal.spriteName = reputationSprite[questReputation[0]];
    _spriteRepGolden.spriteName = reputationSprite[questReputation[1]];

    _spriteRepRoyal.MakePixelPerfect();
    _spriteRepGolden.MakePixelPerfect();

    _labelRepRoyal = royal[3].GetComponent<UILabel>();
    _labelRepGolden = golden[3].GetComponent<UILabel>();

    _labelRepRoyal.text = availableQuest[0].ToString();
    _labelRepGolden.text = availableQuest[1].ToString();

    // Unlocked: show index 4 and give the button distinct normal and hover sprites. Locked: hide
    // index 4 and give every button state the locked sprite, so hovering shows no change.
    if (isBladesUnlock)
    {
      _spriteRepBlades = blades[2].GetComponent<UISprite>();
      _spriteRepBlades.spriteName = reputationSprite[questReputation[2]];
      _spriteRepBlades.MakePixelPerfect();

      _labelRepBlades = blades[3].GetComponent<UILabel>();
      _labelRepBlades.text = availableQuest[2].ToString();

      _lastSpriteBgBlades.spriteName = quesEnableSprite;
      blades[4].SetActiveRecursively(true);
      _spriteBgBlades = blades[5].GetComponent<UISprite>();
      _imageButtonBgBlades = blades[6].GetComponent<UIImageButton>();
      _spriteBgBlades.spriteName = _imageButtonBgBlades.normalSprite = quesEnableSprite;
      _imageButtonBgBlades.hoverSprite = _imageButtonBgBlades.pressedSprite = quesEnableSpriteRover;
    }
    else
    {
      _lastSpriteBgBlades.spriteName = quesDisableSprite[2];
      blades[4].SetActiveRecursively(false);
      _spriteBgBlades = blades[5].GetComponent<UISprite>();
      _imageButtonBgBlades = blades[6].GetComponent<UIImageButton>();
      _spriteBgBlades.spriteName = _imageButtonBgBlades.normalSprite = 
      _imageButtonBgBlades.hoverSprite = _imageButtonBgBlades.pressedSprite = quesDisableSprite[2];
    }

    // Same layout as Blades, using slot 3 of the faction arrays and of quesDisableSprite.
    if (isShadowUnlock)
    {
      _spriteRepShadow = shadow[2].GetComponent<UISprite>();
      _spriteRepShadow.spriteName = reputationSprite[questReputation[3]];
      _spriteRepShadow.MakePixelPerfect();

      _labelRepShadow = shadow[3].GetComponent<UILabel>();
      _labelRepShadow.text = availableQuest[3].ToString();

      _lastSpriteBgShadow.spriteName = quesEnableSprite;
      shadow[4].SetActiveRecursively(true);
      _spriteBgShadow = shadow[5].GetComponent<UISprite>();
      _imageButtonBgShadow = shadow[6].GetComponent<UIImageButton>();
      _spriteBgShadow.spriteName = _imageButtonBgShadow.normalSprite = quesEnableSprite;
      _imageButtonBgShadow.hoverSprite = _imageButtonBgShadow.pressedSprite = quesEnableSpriteRover;
    }
    else
    {
      _lastSpriteBgShadow.spriteName = quesDisableSprite[3];
      shadow[4].SetActiveRecursively(false);
      _spriteBgShadow = shadow[5].GetComponent<UISprite>();
      _imageButtonBgShadow = shadow[6].GetComponent<UIImageButton>();
      _spriteBgShadow.spriteName = _imageButtonBgShadow.normalSprite = 
      _imageButtonBgShadow.hoverSprite = _imageButtonBgShadow.pressedSprite = quesDisableSprite[3];
    }
    #endregion
  }
  /// <summary>
  /// Mouse selection.
  /// </summary>
  private void MouseSelection()
  {
    // A press only highlights and plays a sound; the selection itself happens on release, at
    // wherever the pointer is then.
    if (Input.GetMouseButtonDown(0))
    {
      CheckTouchPostSprite(Input.mousePosition);
      SoundControl();
    }
    if (Input.GetMouseButtonUp(0))
    {
      CheckTouchPost(Input.mousePosition);
    }
  }
  /// <summary>
  /// Checks the touch post sprite.
  /// </summary>
  /// <param name='touchPost'>
  /// Touch post.
  /// </param>
  private void CheckTouchPostSprite(Vector3 touchPost)
  {
    // The first Raycast only checks for any hit at unlimited range, and the second fetches the hit
    // within 1500 units. Objects are told apart solely by their exact GameObject names.
    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
    RaycastHit hit;
    if (Physics.Raycast(ray))
    {
      if (Physics.Raycast(ray, out hit, 1500))
      {
        if (hit.transform.name == "BladesOfGlory")
        { // when hit Blade
          UpdateSprite(blades, bladesSprite);
        }
        else if (hit.transform.name == "GoldenScale")
        { // when hit Golden
          UpdateSprite(golden, goldenSprite);
        }
        else if (hit.transform.name == "RoyalContingent")
        { // when hit Royal
          UpdateSprite(royal, royalSprite);
        }
        else if (hit.transform.name == "ShadowCorps")
        { // when hit Shadow
          UpdateSprite(shadow, shadowSprite);
        }
      }
    }
  }

  /// <summary>
  /// Checks the touch post.
  /// </summary>
  /// <param name="touchPost">Touch post.</param>
  private void CheckTouchPost(Vector3 touchPost)
  {
    // Each faction opens only if its availableQuest is above 0; otherwise, as with a miss, the
    // click just clears the highlight.
    ray = Camera.main.ScreenPointToRay(Input.mousePosition);
    RaycastHit hit;
    if (Physics.Raycast(ray))
    {
      if (Physics.Raycast(ray, out hit, 1500))
      {
        if (hit.transform.name == "RoyalContingent")
        { // when hit Royal
          if (availableQuest[0] > 0)
          {
            // questPlace is set before CallQuesSelection, which reads this field to index the
            // reputation arrays.
            questPlace = 0;
            CallQuesSelection(questPlace, questListRoyal);
          }
          else
          {
            ResetSprite();
          }
        }
        else if (hit.transform.name == "GoldenScale")
        { // when hit Golden
          if (availableQuest[1] > 0)
          {
            questPlace = 1;
            CallQuesSelection(questPlace, questListGolden);
          }
          else
          {
            ResetSprite();
          }
        }
        else if (hit.transform.name == "BladesOfGlory")
        { // when hit Blade
          if (availableQuest[2] > 0)
          {
            questPlace = 2;
            CallQuesSelection(questPlace, questListBlades);
          }
          else
          {
            ResetSprite();
          }
        }
        else if (hit.transform.name == "ShadowCorps")
        { // when hit Shadow
          if (availableQuest[3] > 0)
          {
            questPlace = 3;
            CallQuesSelection(questPlace, questListShadow);
          }
          else
          {
            ResetSprite();
          }
        }
        else if (hit.transform.name == "Exit")
        { // when hit exit
          CloseWindow();
        }
        else
        { // when hit nothing
          ResetSprite();
        }
      }
    }
  }

  /// <summary>
  /// Controlles the sound FX
  /// </summary>
  private void SoundControl()
  {
    // Mirrors CheckTouchPost's rules so the sound matches the outcome: the clicked sound for an
    // openable faction or Exit, the locked sound for a faction with no quests; any other hit is
    // silent.
    ray = Camera.main.ScreenPointToRay(Input.mousePosition);
    RaycastHit hit;
    if (Physics.Raycast(ray))
    {
      if (Physics.Raycast(ray, out hit, 1500))
      {
        if (hit.transform.name == "RoyalContingent")
        { // when hit Royal
          if (availableQuest[0] > 0)
          {
            _soundManager.PlayClicked();
          }
          else
          {
            _soundManager.PlayLocked();
          }
        }
        else if (hit.transform.name == "GoldenScale")
        { // when hit Golden
          if (availableQuest[1] > 0)
          {
            _soundManager.PlayClicked();
          }
          else
          {
            _soundManager.PlayLocked();
          }
        }
        else if (hit.transform.name == "BladesOfGlory") // Blades of Glory button
        {
          if (availableQuest[2] > 0)
          {
            _soundManager.PlayClicked();
          }
          else
          {
            _soundManager.PlayLocked();
          }
        }
        else if (hit.transform.name == "ShadowCorps") // Shadow Corps button
        {
          if (availableQuest[3] > 0)
          {
            _soundManager.PlayClicked();
          }
          else
          {
            _soundManager.PlayLocked();
          }
        }
        else if (hit.transform.name == "Exit")
        { // when hit exit
          _soundManager.PlayClicked();
        }
      }
    }
  }

  /// <summary>
  /// Updates the sprite.
  /// </summary>
  /// <param name='go'>
  /// Go.
  /// </param>
  /// <param name='spriteName'>
  /// Sprite name.
  /// </param>
  private void UpdateSprite(GameObject[] go, string[] spriteName)
  {
    // Clears the previous highlight first, so at most one icon shows its hover sprite.
    ResetSprite();
    _sprite = go[0].GetComponent<UISprite>();
    _lastSprite = _sprite;
    _spriteDetails = go[1].GetComponent<UISprite>();
    _lastSpriteDetails = _spriteDetails;

    // Index 1 is the hover name. MakePixelPerfect resizes the icon to its new sprite; the details
    // holder is not resized.
    _sprite.spriteName = spriteName[1];
    _spriteDetails.spriteName = detailsSprite[1];

    _sprite.MakePixelPerfect();

    // Keeps the idle names so ResetSprite can restore this icon later.
    lastNorSprite = spriteName;
  }

  /// <summary>
  /// Reset sprite.
  /// </summary>
  private void ResetSprite()
  {
    // Nothing to restore before the first highlight; UpdateSprite always sets lastNorSprite
    // together with _lastSprite.
    if (_lastSprite)
    {
      _lastSprite.spriteName = lastNorSprite[0];
      _lastSprite.MakePixelPerfect();

      _lastSpriteDetails.spriteName = detailsSprite[0];
    }
  }

  /// <summary>
  /// Call /quest selection.
  /// </summary>
  /// <param name='j'>
  /// J.
  /// </param>
  private void CallQuesSelection(int j, List<Quest> tempQuesList)
  {
    // Copies the day count and the chosen faction's reputation into the panel's QuestManager,
    // hands it the faction's list, shows the panel and then hides this board.
    ResetSprite();
    // match db
    _questManager = quesSelection.GetComponent<QuestManager>();

    daysLeftb4League = _calendarManager.days;

    _questManager.daysLeftb4League = daysLeftb4League;
    _questManager.questPlace = questPlace;
    _questManager.reputation = questReputation[questPlace];
    _questManager.reputationPoints = questReputationPoints[questPlace];
    _questManager.reputationPointsReq = questReputationPointsReq[questPlace];

    _questManager.questList = tempQuesList;
    quesSelection.SetActive(true);

    // Hides the board at the end of the frame through SetActiveDelay.
    StartCoroutine(SetActiveDelay());
  }

  /// <summary>
  /// Call the events that has the same attributes as the quest selection window.
  /// </summary>
  /// <param name="iQuestPlace">I quest place.</param>
  public void CallQuesEventSelection(int iQuestPlace, List<Quest> tempQuesList)
  {
    // added for quest and event
    InitializeScript();
    // Refreshes only this faction's reputation, since LoadQuestDetail may not have run;
    // daysLeftb4League is not set here.
    InitializeReputation(iQuestPlace);

    _questManager = quesSelection.GetComponent<QuestManager>();
    _questManager.questPlace = iQuestPlace;
    _questManager.reputation = questReputation[iQuestPlace];
    _questManager.reputationPoints = questReputationPoints[iQuestPlace];
    _questManager.reputationPointsReq = questReputationPointsReq[iQuestPlace];

    _questManager.questList = tempQuesList;
    _questManager.isEventQuest = true;
    // Unlike a board click, the panel is queued through PanelManager rather than activated at
    // once, and this board is left as it is.
    BaseManager<PanelManager>.Instance.AddToPanelQueue(quesSelection, BlockLayer.First);
  }

  /// <summary>
  /// Initializes the reputation.
  /// </summary>
  /// <param name="iQuestPlace">I quest place.</param>
  private void InitializeReputation(int iQuestPlace)
  {
    // Values outside 0 to 3 change nothing.
    switch (iQuestPlace)
    {
      case 0:
        questReputation[0] = _questRoyal.reputation;
        questReputationPoints[0] = _questRoyal.reputationPoints;
        questReputationPointsReq[0] = _questRoyal.GetReputationPointsRequired();
        break;
      case 1:
        questReputation[1] = _questGolden.reputation;
        questReputationPoints[1] = _questGolden.reputationPoints;
        questReputationPointsReq[1] = _questGolden.GetReputationPointsRequired();
        break;
      case 2:
        questReputation[2] = _questBlades.reputation;
        questReputationPoints[2] = _questBlades.reputationPoints;
        questReputationPointsReq[2] = _questBlades.GetReputationPointsRequired();
        break;
      case 3:
        questReputation[3] = _questShadow.reputation;
        questReputationPoints[3] = _questShadow.reputationPoints;
        questReputationPointsReq[3] = _questShadow.GetReputationPointsRequired();
        break;
    }
  }

  /// <summary>
  /// Remove Completed Quest form the list
  /// </summary>
  /// <param name="questType">Quest type.</param>
  public void RemoveCompletedQuest(QuestType questType, int iStoryId)
  {
    // Selects the save slot before the prefs key below is built.
    _prefsName.GetGameSlot();

    switch (questType)
    {
      case QuestType.Royal:
        if (questListRoyal.Count > 0)
        {
          // iStoryId is a position in the current list, not a PkId, and must be below Count or
          // RemoveAt throws; the Count check only guards against an empty list.
          if (questListRoyal[iStoryId].Unique)
          {
            questListRoyal[iStoryId].IsCompleted = true;

            // Only unique quests are flagged in PlayerPrefs as done. Example: a prefix P, a type
            // value 2 and PkId 15 give the key "P215". Every quest, unique or not, leaves the
            // list.
            prefsStoryId = _prefsName.TempQuestStoryPkid() + ((int)questType).ToString() + questListRoyal[iStoryId].PkId.ToString();
            PreviewLabs.PlayerPrefs.SetInt(prefsStoryId, 1);
          }
          questListRoyal.RemoveAt(iStoryId);
        }
        break;
      case QuestType.Golden:
        if (questListGolden.Count > 0)
        {
          if (questListGolden[iStoryId].Unique)
          {
            questListGolden[iStoryId].IsCompleted = true;

            prefsStoryId = _prefsName.TempQuestStoryPkid() + ((int)questType).ToString() + questListGolden[iStoryId].PkId.ToString();
            PreviewLabs.PlayerPrefs.SetInt(prefsStoryId, 1);
          }
          questListGolden.RemoveAt(iStoryId);
        }
        break;
      case QuestType.Blade:
        if (questListBlades.Count > 0)
        {
          if (questListBlades[iStoryId].Unique)
          {
            questListBlades[iStoryId].IsCompleted = true;

            prefsStoryId = _prefsName.TempQuestStoryPkid() + ((int)questType).ToString() + questListBlades[iStoryId].PkId.ToString();
            PreviewLabs.PlayerPrefs.SetInt(prefsStoryId, 1);
          }
          questListBlades.RemoveAt(iStoryId);
        }
        break;
      case QuestType.Shadow:
        if (questListShadow.Count > 0)
        {
          if (questListShadow[iStoryId].Unique)
          {
            questListShadow[iStoryId].IsCompleted = true;

            prefsStoryId = _prefsName.TempQuestStoryPkid() + ((int)questType).ToString() + questListShadow[iStoryId].PkId.ToString();
            PreviewLabs.PlayerPrefs.SetInt(prefsStoryId, 1);
          }
          questListShadow.RemoveAt(iStoryId);
        }
        break;
    }

    // added for quest and events
    DisplayTotalAvaillableQuest();
  }
  /// <summary>
  /// Display the total availlable quest
  /// </summary>
  private void DisplayTotalAvaillableQuest()
  {
    // Counts all four lists, locked factions included, and pushes the sum to QuestAvailability.
    int iTotalAvailableQuest = 0;

    iTotalAvailableQuest = questListRoyal.Count + questListGolden.Count + questListBlades.Count + questListShadow.Count;

    QuestAvailability.instance.DisplayAvailableQuest(iTotalAvailableQuest);
  }

  /// <summary>
  /// Set Active to flase
  /// </summary>
  /// <returns>The active delay.</returns>
  private IEnumerator SetActiveDelay()
  {
    // Lets the frame finish with the board still active before it is hidden.
    yield return new WaitForEndOfFrame();
    gameObject.SetActive(false);
  }

  /// <summary>
  /// Closes the window.
  /// </summary>
  public void CloseWindow()
  {
    // Restores normal game speed and undoes the background dimming from OnEnable, then hides the
    // selection panel and the board.
    Time.timeScale = 1f;
    ResetSprite();

    BaseManager<BlockInputControllerV2>.Instance.BackToNormal();
    quesSelection.GetComponent<QuestManager>().DestroyPageIndicator();
    quesSelection.SetActive(false);
    gameObject.SetActive(false);
  }

  /// <summary>
  /// Clears the static data.
  /// </summary>
  public void ClearStaticData()
  {
    // Used when starting over: restores the starting unlock flags and empties the static lists
    // that would otherwise carry over.
    isRoyalUnlock = true;
    isGoldenUnlock = true;
    isBladesUnlock = false;
    isShadowUnlock = false;

    questListRoyal.Clear();
    questListGolden.Clear();
    questListBlades.Clear();
    questListShadow.Clear();
  }

  /// <summary>
  /// Save active quests to the TKL record
  /// </summary>
  public void SaveData(bool isTemp)
  {
    // Entries are written Golden, Blades, Royal, Shadow, each as "Id,PkId:" from quest.Id and
    // quest.PkId. Example: Ids 3 and 5 with PkIds 12 and 30 build "3,12:5,30:", and the trailing
    // ':' is cut, giving "3,12:5,30".
    StringBuilder strBuilder = new StringBuilder();

    foreach (Quest quest in questListGolden)
    {
      strBuilder.Append(quest.Id.ToString());
      strBuilder.Append(questSaveDelimiter);
      strBuilder.Append(quest.PkId.ToString());
      strBuilder.Append(questSaveDelimiterEachEntry);
    }
    foreach (Quest quest in questListBlades)
    {
      strBuilder.Append(quest.Id.ToString());
      strBuilder.Append(questSaveDelimiter);
      strBuilder.Append(quest.PkId.ToString());
      strBuilder.Append(questSaveDelimiterEachEntry);
    }
    foreach (Quest quest in questListRoyal)
    {
      strBuilder.Append(quest.Id.ToString());
      strBuilder.Append(questSaveDelimiter);
      strBuilder.Append(quest.PkId.ToString());
      strBuilder.Append(questSaveDelimiterEachEntry);
    }
    foreach (Quest quest in questListShadow)
    {
      strBuilder.Append(quest.Id.ToString());
      strBuilder.Append(questSaveDelimiter);
      strBuilder.Append(quest.PkId.ToString());
      strBuilder.Append(questSaveDelimiterEachEntry);
    }
    // When every list is empty nothing is written, so the earlier record stays in PlayerPrefs.
    if (strBuilder.Length != 0)
    {
      string currentRawQuestData = strBuilder.ToString().Remove(strBuilder.Length - 1, 1);
      PreviewLabs.PlayerPrefs.SetString(PrefsName.GetInstance().GetTKLRecordForAllGeneratedQuestSaveFileName(), currentRawQuestData);
    }
  }

  /// <summary>
  /// Load active quests from the TKL record.
  /// ONLY TAKE IN ACCOUNT THE ORIGINAL BASE GAME FLOW OF GENERATING QUESTS!
  /// DOES NOT TAKE IN ACCOUNT QUEST EVENTS!
  /// </summary>
  /// <param name="isNewGame"><c>true</c> if a new game is started; otherwise <c>false</c>.</param>
  /// <param name="isTemp"><c>true</c> if temporary data is loaded; otherwise <c>false</c>.</param>
  public void LoadData(bool isNewGame, bool isTemp)
  {
    // This only caches the record; LoadQuestList builds the lists later. For temp data or a new
    // game, questSaveData is left as it is.
    if (isTemp || isNewGame)
    { //Do nothing - we want to load the default quests lists instead
    }
    else
    {
      questSaveData = PreviewLabs.PlayerPrefs.GetString(PrefsName.GetInstance().GetTKLRecordForAllGeneratedQuestSaveFileName(), string.Empty);
    }
  }
}
