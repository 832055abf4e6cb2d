/*
 * Drives the quest detail screen. When enabled, it fills the faction, reputation and reward
 * widgets from its public fields and from questList, which callers must set first, then builds one
 * page dot per quest. Left-button releases are raycast against named buttons to page through
 * quests with wraparound, go back, or start a battle, while button presses only play sounds. Each
 * page change reloads the details and re-runs the calendar check that enables or locks Engage.
 * Starting a battle generates enemy units, stores a slash-separated quest record in PlayerPrefs
 * and hands control to the lobby; leaving destroys the page dots and deactivates the object at
 * frame end.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using PreviewLabs;

public class QuestManager : BaseManager<QuestManager>
{
    
    public GameObject cam, lobby, quesMenu, disableQues, engage, back, dialogue, pageControl;
    public int daysLeftb4League;
    /// <summary>
    /// Copied from the shown quest's required days when a battle starts, then passed to the lobby.
    /// </summary>
    public int battleDays = 0;
    /// <summary>
    /// Used as an index into the four-entry reputationSprite array, so it must be 0 to 3.
    /// </summary>
    public int reputation = 0;
    public int reputationPoints = 0;
    public int reputationPointsReq = 0;
    /// <summary>
    /// Indexes questSprite and questFactionName, both four entries long, so it must be set to 0 to
    /// 3 before the object is enabled; the default -1 is outside that range.
    /// </summary>
    public int questPlace = -1;
    public GameObject pageParent;
    public Transform pageIndicator;
    public GameObject goQuest, goQuestFactionName, goGeneral, goReputation, goReputationPoints, goGold, goKurestal, goTime;
    public GameObject[] goDifficulty;
    public bool isRewardUpgraded = false;
    public bool isReputationUpgraded = false;
    public bool isLeagueComplete;
    public BlockLayer blockLayer;
    /// <summary>
    /// When true, the screen dims what is behind it, hides paging, uses the taller disabled
    /// overlay, and Back returns to the map instead of the quest menu; ReturnToMap clears it.
    /// </summary>
    public bool isEventQuest = false;

    /// <summary>
    /// Gets the save slot appended in Awake, e.g. slot 2 gives CurrentDate2.
    /// </summary>
    string prefsCurrentDate = "CurrentDate";
    private int gameSlot = 0;   
    const string questUnallow = "There aren't many days left till your next league battle. \nIn case you miss it, I would advise you to not engage other battles.";
    /// <summary>
    /// Result of the last calendar check; Engage starts a battle and plays the click sound only
    /// while this is true.
    /// </summary>
    bool isQuestAllow = true;
    string pageSprite = "uui_page_radiobutton_hole", currentPageSprite = "uui_page_radiobutton_selection";
    int totalStats = 0;
    int iDifficulty = 0;
    /// <summary>
    /// Rewards of the shown quest after upgrade multipliers; StartBattle writes these floats to
    /// prefs as they are.
    /// </summary>
    float gold = 0, kurestal = 0, repPoints = 0;
    string generalName = string.Empty, strDialogue = string.Empty;
    int requiredDays = 0;
    int iFormation = 0, iTotalUnits = 0, iTotalStats = 0;
    int backgroundId = 0;
    readonly string[] questSprite = { "ui_quest_questinfo_img_icon_trc", "ui_quest_questinfo_img_icon_gs", "ui_quest_questinfo_img_icon_bog", "ui_quest_questinfo_img_icon_sc" };
    readonly string[] reputationSprite = { "ui_quest_questselection_reputation_neutral", "ui_quest_questselection_reputation_friendly", "ui_quest_questselection_reputation_respected", "ui_quest_questselection_reputation_honoured" };
    readonly string[] difficultySprite = { "ui_quest_questinfo_info_diff_star_off", "ui_quest_questinfo_info_diff_star_on" };
    readonly string[] questFactionName = { "THE ROYAL CONTINGENT", "GOLDEN SCALES", "BLADES OF GLORY", "SHADOW CORPS" };
    /// <summary>
    /// Heights for the disabled overlay's dim background: the first for normal quests, the second
    /// for event quests.
    /// </summary>
    readonly int[] dimBgHeight = { 378, 456 };
    UILabel _label;
    UISprite _spritePage, _spriteQuest, _spriteReputation;
    UILabel _labelGeneralName, _labelReputationPoints, _labelGold, _labelKurestal, _labelTime, _labelEngage, _labelDialogue;
    UISprite _spriteDifficulty;
    UILabel _labelQuestFactionName;
    EnemyManager _enemyManager;
    QuestRoyal _questRoyal;
    List<Transform> pageList = new List<Transform>();
    public List<Quest> questList = new List<Quest>();
    string[] questDetails;
    /// <summary>
    /// currentPage is 1-based while questList is 0-based, so the shown quest is
    /// questList[currentPage - 1]; maxPages is set to questList.Count.
    /// </summary>
    int currentPage = 1, maxPages = 1;
    /// <summary>
    /// While true, LateUpdate re-runs the calendar check every frame; CheckIsQuestAllow clears it
    /// and DestroyPageIndicator sets it again.
    /// </summary>
    bool isInit = true;    
    /// <summary>
    /// Width the reputation group is centred against. The current width starts from
    /// fQuestRepCurrentWidthBase and grows by the reputation sprite's x scale on every
    /// Initialization, so both exit paths reset it to the base.
    /// </summary>
    float fQuestRepBaseWidth = 182f;
    public float fQuestRepCurrentWidthBase = 74f;
    public float fQuestRepCurrentWidth = 74f;
    float fQuestRepAdj = 0f;
    Transform _transform;
    Ray ray;
    string prefsQuestDetails = "questDetails";
    PrefsName _prefsName = PrefsName.GetInstance();
    UpgradeFacilityManager _upgradeFacilityManager;
    UnitGenerator _unitGenerator = UnitGenerator.Instance;
    /// <summary>
    /// Static, so the generated enemy set is shared across instances; StartBattle swaps in an empty
    /// list after handing the units over.
    /// </summary>
    static List<Unit> unitList = new List<Unit>();
    SoundManager _soundManager = SoundManager.GetInstance();

    #region UNITY
    void Awake()
    {
        _transform = transform;
        // The save slot read here makes the date key specific to each slot.
        gameSlot = PreviewLabs.PlayerPrefs.GetInt("Slot");
        prefsCurrentDate = prefsCurrentDate + gameSlot.ToString();
    }

    void OnEnable()
    {                                                
        Initialization();        
    }

    void Start()
    {                
        _enemyManager = EnemyManager.instance;          
    }
    #endregion

    /// <summary>
    /// Initialization of reputation, labels, reward values, quest details and instantiate page indicator.
    /// </summary>
    void Initialization()
    {
        // Event quests dim the layer behind through the block input controller and hide the paging
        // controls.
        if(isEventQuest == true){
            BlockInputControllerV2.Instance.DimBackground(blockLayer);
            pageControl.SetActive(false);
        } else {
            pageControl.SetActive(true);
        }

        // Components are looked up again on every enable, and this must come before the sprite and
        // label writes below.
        _spriteQuest = goQuest.GetComponent<UISprite>();
        _labelQuestFactionName = goQuestFactionName.GetComponent<UILabel>();
        _labelGeneralName = goGeneral.GetComponent<UILabel>();
        _spriteReputation = goReputation.GetComponent<UISprite>();
        _labelReputationPoints = goReputationPoints.GetComponent<UILabel>();
        _labelGold = goGold.GetComponent<UILabel>();
        _labelKurestal = goKurestal.GetComponent<UILabel>();
        _labelTime = goTime.GetComponent<UILabel>();
        _labelEngage = engage.transform.Find("Label").GetComponent<UILabel>();
        _labelDialogue = dialogue.GetComponent<UILabel>();
                
        _spriteQuest.spriteName = questSprite[questPlace];
        _spriteReputation.spriteName = reputationSprite[reputation];
        _labelReputationPoints.text = "(" + reputationPoints.ToString() + "/" + reputationPointsReq.ToString() + ")";        
        _spriteQuest.MakePixelPerfect();
        _spriteReputation.MakePixelPerfect();
        _labelQuestFactionName.text = questFactionName[questPlace];
        
        // The width accumulates here, which is why ReturnPreviousPage and ReturnToMap reset it
        // before the screen is enabled again.
        fQuestRepCurrentWidth += _spriteReputation.transform.localScale.x;

        // Centres the reputation group by shifting its parent by half the difference from 182.
        // Example: 74 plus a sprite scale of 130 gives 204, so the parent moves 11 units left; a
        // scale of 80 gives 154, so it moves 14 units right; exactly 182 leaves it in place.
        if (fQuestRepCurrentWidth > fQuestRepBaseWidth)
        {
            fQuestRepAdj = (fQuestRepCurrentWidth - fQuestRepBaseWidth) / 2;
            _spriteReputation.transform.parent.localPosition = new Vector3(_spriteReputation.transform.parent.localPosition.x - fQuestRepAdj, _spriteReputation.transform.parent.localPosition.y, _spriteReputation.transform.parent.localPosition.z);
        }
        else if (fQuestRepCurrentWidth < fQuestRepBaseWidth)
        {
            fQuestRepAdj = (fQuestRepBaseWidth - fQuestRepCurrentWidth) / 2;
            _spriteReputation.transform.parent.localPosition = new Vector3(_spriteReputation.transform.parent.localPosition.x + fQuestRepAdj, _spriteReputation.transform.parent.localPosition.y, _spriteReputation.transform.parent.localPosition.z);
        }

        // Shows the first quest, so questList must not be empty; the page dots are built
        // afterwards and then synced to currentPage.
        LoadQuestDetails(0);
        InstantiatePageIndicator();
    }

    /// <summary>
    /// Updates quest difficulty and reward labels.
    /// </summary>
    /// <param name="i">Quest page</param>
    void LoadQuestDetails(int i)
    {        
        // Upgrades are queried on every page change, so the rewards shown follow the current
        // facility state.
        _upgradeFacilityManager = UpgradeFacilityManager.GetInstance();
        isRewardUpgraded = _upgradeFacilityManager.IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.QUEST_2);
        isReputationUpgraded = _upgradeFacilityManager.IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.QUEST_4);
        
        iDifficulty = questList[i].Difficulty;
        // Lights the first Difficulty stars and dims the rest; e.g. difficulty 3 with five star
        // objects turns stars 0 to 2 on and stars 3 and 4 off.
        for (int j = 0; j < goDifficulty.Length; j++)
        {
            if (j < iDifficulty)
            {
                _spriteDifficulty = goDifficulty[j].GetComponent<UISprite>();
                _spriteDifficulty.spriteName = difficultySprite[1];
            }
            else
            {
                _spriteDifficulty = goDifficulty[j].GetComponent<UISprite>();
                _spriteDifficulty.spriteName = difficultySprite[0];
            }
            _spriteDifficulty.MakePixelPerfect();
        }

        generalName = questList[i].Title;
        gold = questList[i].Gold;
        kurestal = questList[i].Kurestal;
        repPoints = questList[i].RepPoints;
        requiredDays = questList[i].RequiredDays;
        strDialogue = questList[i].Description;
        iFormation = questList[i].EnemyFormation;
        iTotalUnits = questList[i].EnemyUnits;
        iTotalStats = questList[i].EnemyStats;
        backgroundId = questList[i].Location;

        // With the reward upgrade, gold 1000 becomes 1200 and kurestal 15 becomes floor(18.0) =
        // 18; gold is not floored here, only truncated for its label.
        if (isRewardUpgraded == true)
        {
            gold = gold * 1.2f;
            kurestal = Mathf.Floor(kurestal * 1.2f);
        }

        if (isReputationUpgraded == true)
        {
            // With the reputation upgrade, 150 points become 225; this value has no label and is
            // only saved by StartBattle.
            repPoints = repPoints * 1.5f;
        }
        
        // The casts truncate for display only; the float fields keep any fraction.
        int iGold = (int)gold;

        int iKurestal = (int)kurestal;

        _labelGeneralName.text = generalName.ToUpper();        
        _labelGold.text = "+" + iGold.ToString();
        _labelKurestal.text = "+" + iKurestal.ToString();
        _labelTime.text = requiredDays.ToString() + " DAYS";
        _labelDialogue.text = strDialogue;
        // Each quest is rechecked because required days differ from quest to quest.
        CheckIsQuestAllow();        
    }

    /// <summary>
    /// Checks if the quest battle has to be skipped due to time.
    /// </summary>
    void CheckIsQuestAllow()
    {                
        // Asks the calendar whether one day more than the quest needs is still free, e.g. a 3-day
        // quest checks 4 days.
        if (BaseManager<CalendarManager>.Instance.CheckAvailabilityForOtherBattle(requiredDays + 1) == false)
        {
            //disable the quest
            isQuestAllow = false;
            disableQues.SetActive(true);            
            // The overlay's message label and dim background are found by child name, so those
            // children must keep these names.
            _label = disableQues.transform.Find("DisableMsg").GetComponent<UILabel>();
            _label.text = questUnallow;
            _labelEngage.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.LabelUnavailable);
            engage.GetComponent<UIButton>().isEnabled = false;

            Transform trans = disableQues.transform.Find("DimBackgroundFront");            

            if (isEventQuest == true){
                trans.localScale = new Vector3(trans.localScale.x, dimBgHeight[1], trans.localScale.z);
            } else {
                trans.localScale = new Vector3(trans.localScale.x, dimBgHeight[0], trans.localScale.z);
            }
        }
        else
        {
            isQuestAllow = true;
            disableQues.SetActive(false);            
            _labelEngage.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.White);
            engage.GetComponent<UIButton>().isEnabled = true;
        }

        // Clearing this stops LateUpdate from repeating the check.
        isInit = false;
    }

    /// <summary>
    /// Instantiate quest indicator page to correlate the number of quests.
    /// </summary>
    void InstantiatePageIndicator()
    {                
        maxPages = questList.Count;
        float posX = 0f, spriteWidth = 0f;

        // Dot spacing is the prefab's x scale plus a 10-unit gap.
        spriteWidth = pageIndicator.localScale.x + 10f;

        pageList.Clear();

        // Chooses the leftmost x so the row centres on zero. Example: spacing 30 and 4 pages gives
        // halfPage 2, an even count, so posX = -15 - 30 = -45 and the dots sit at -45, -15, 15,
        // 45. With 3 pages, integer division gives halfPage 1, an odd count, so posX = -30 and the
        // dots sit at -30, 0, 30. A single page stays at 0.
        if (maxPages > 1)
        {
            float halfPage = 0f, halfPageReminder = 0f;

            halfPage = maxPages / 2;
            halfPageReminder = maxPages % 2;

            if (halfPageReminder == 0)
                posX = -(spriteWidth / 2) + (-(spriteWidth) * (halfPage - 1));
            else
                posX = -(spriteWidth) * halfPage;
        }

        for (int i = 0; i < maxPages; i++)
        {
            // The world position given here is replaced once the dot is parented; the final local
            // x carries a 200-unit offset.
            Transform tempPage = Instantiate(pageIndicator, new Vector3(posX, 38.5f, 0), _transform.rotation) as Transform;
            tempPage.parent = pageParent.transform;
            tempPage.localPosition = new Vector3(posX + 200f, -38f, -10f);

            if (i == 0)
            {
                _spritePage = tempPage.GetComponent<UISprite>();
                _spritePage.spriteName = currentPageSprite;
            }
            pageList.Add(tempPage);
            
            posX = posX + spriteWidth;
        }

        UpdatePage(currentPage);
    }

    /// <summary>
    /// Updates the indicator of the currently selected quest. Index starts with 1.
    /// </summary>
    /// <param name="j">selected quest</param>
    void UpdatePage(int j)
    {
        // Converts the 1-based page to a 0-based index; only that dot gets the selection sprite,
        // and every other dot gets the hole sprite.
        j = j - 1;
        for (int i = 0; i < maxPages; i++)
        {
            if (i == j)
            {
                _spritePage = pageList[i].GetComponent<UISprite>();
                _spritePage.spriteName = currentPageSprite;
            }
            else
            {
                _spritePage = pageList[i].GetComponent<UISprite>();
                _spritePage.spriteName = pageSprite;
            }

            _spritePage.MakePixelPerfect();
        }
    }

    void Update()
    {
        MouseSelection();
    }

    void LateUpdate()
    {
        // Usually runs once after DestroyPageIndicator sets the flag, because the check clears the
        // flag itself.
        if (isInit == true)
        {
            CheckIsQuestAllow();
        }
    }

    /// <summary>
    /// Handles mouse click.
    /// </summary>
    void MouseSelection()
    {
        //When the left mouse button is clicked
        if (Input.GetMouseButtonUp(0))
        {
            // Actions fire on release, while the press below only plays a sound.
            Vector3 touchPost = Input.mousePosition;            
            CheckTouchPost(touchPost);
        }
        if(Input.GetMouseButtonDown(0)){
            SoundControl();
        }
    }

    void OnMouseExit()
    {
        if (isQuestAllow == false)
        {
            // While Engage is locked, leaving this object's collider retints the Engage background
            // to the locked color.
            engage.transform.Find("Background").GetComponent<UISlicedSprite>().color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.Locked);
        }
    }

    /// <summary>
    /// Detects which button is selected.
    /// </summary>
    /// <param name="touchPost">Mouse position.</param>
    void CheckTouchPost(Vector3 touchPost)
    {                
        // Casts from the main camera through the cursor and matches the hit within 1500 units by
        // object name, so the buttons must keep these exact names.
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray))
        {
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, 1500.0f))
            {                
                if (hit.transform.name == "Engage")
                {                    
                    if (isQuestAllow == true)
                    {                        
                        StartBattle();                    
                    }
                }
                else if (hit.transform.name == "Back")
                {
                    //Proceed back to previous menu
                    if(isEventQuest == false)
                        ReturnPreviousPage();
                    else
                       ReturnToMap();
                }
                else if (hit.transform.name == "Next")
                {
                    // currentPage, being 1-based, already equals the 0-based index of the next
                    // quest, so the load happens before the increment. Example: on page 2 of 3 it
                    // loads questList[2] and shows page 3; on the last page it wraps to the first.
                    if (currentPage != maxPages)
                    {
                        LoadQuestDetails(currentPage);
                        currentPage++;
                        UpdatePage(currentPage);
                    }
                    else
                    {
                        LoadQuestDetails(0);
                        currentPage = 1;
                        UpdatePage(currentPage);
                    }                        
                }
                else if (hit.transform.name == "Previous")
                {
                    // Steps back one page, or wraps from page 1 to the last, then loads the quest
                    // at page minus one.
                    if (currentPage > 1)
                    {
                        currentPage--;
                        int f = 0;
                        f = currentPage - 1;
                        LoadQuestDetails(f);
                        UpdatePage(currentPage);
                    }
                    else
                    {
                        currentPage = maxPages;
                        int f = 0;
                        f = currentPage - 1;
                        LoadQuestDetails(f);
                        UpdatePage(currentPage);
                    }                   
                }
            }
        }                    
    }

    void SoundControl()
    {        
        // Uses the same raycast and names as CheckTouchPost, so the sound matches the action taken
        // on release; a locked Engage plays the locked sound instead of the click.
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray))
        {
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, 1500.0f))
            {
                //When the player click "Engage"
                if (hit.transform.name == "Engage")
                {
                    if (isQuestAllow == true)
                    {
                        _soundManager.PlayClicked();
                    }
                    else
                    {
                        _soundManager.PlayLocked();
                    }
                }
                else if (hit.transform.name == "Back")
                {
                    _soundManager.PlayClicked();
                }
                else if (hit.transform.name == "Next" || hit.transform.name == "Previous")
                {
                    _soundManager.PlayClicked();
                }
            }
        }
    }

    void GenerateEnemyUnit() {
        // Uses the formation, unit count and total stats that LoadQuestDetails captured for the
        // shown quest.
        unitList = _unitGenerator.GenerateUnitsQuest(iFormation, iTotalUnits, iTotalStats);
    }

    /// <summary>
    /// Start the game. Go to battle.
    /// </summary>
    void StartBattle()
    {    
        // Enemy units must reach the enemy manager before the lobby starts the battle.
        GenerateEnemyUnit();

        foreach (Unit unit in unitList) {   
            _enemyManager.AddBattleUnit(unit); 
        }
        
        // 0-based index of the shown quest, stored in the record.
        int temp = 0;
        temp = currentPage - 1;        
        _prefsName.GetGameSlot();
        prefsQuestDetails = _prefsName.TempQuestDetails();
        // The record fields, slash-separated, are, in this order: quest place, a literal 0,
        // reputation, boosted gold, boosted kurestal, boosted reputation points, quest index,
        // current reputation points, required points, and the event flag as True or False.
        PreviewLabs.PlayerPrefs.SetString(prefsQuestDetails, questPlace.ToString() + "/" + "0" + "/" + reputation.ToString() + "/" + gold.ToString() + "/" + kurestal.ToString() + "/" + repPoints.ToString() + "/" + temp.ToString() + "/" + reputationPoints.ToString() + "/" + reputationPointsReq.ToString() + "/" + isEventQuest);
        battleDays = requiredDays;
        // Clears the static list so later battles start from an empty set.
        unitList = new List<Unit>();

        // Passes 1, the quest's battle days and its location id as the background.
        lobby.GetComponent<LobbyControl>().StartBattle(1, battleDays, backgroundId);
	}

    /// <summary>
    /// Destroy the page indicator for display purpose.
    /// </summary>
    public void DestroyPageIndicator()
    {                
        // Destroys only children with the name Unity gives clones of an object called
        // PageIndicator; Destroy takes effect after the current update, so removing children
        // inside this loop works.
        foreach (Transform child in pageParent.transform)
        {            
            if (child.gameObject.name == "PageIndicator(Clone)")
                Destroy(child.gameObject);
        }        
        // Resetting these means the next enable starts on page 1 and LateUpdate repeats the
        // calendar check.
        isInit = true;
        currentPage = 1;
    }

    void ReturnPreviousPage()
    {
        // Resets the width that Initialization adds to, then shows and refreshes the quest menu
        // before this screen deactivates at frame end.
        fQuestRepCurrentWidth = fQuestRepCurrentWidthBase;
        DestroyPageIndicator();
        quesMenu.SetActive(true);
        quesMenu.GetComponent<QuestControl>().UpdateUI();
        StartCoroutine(SetActiveDelay());   
    }

    void ReturnToMap() {        
        fQuestRepCurrentWidth = fQuestRepCurrentWidthBase;
        DestroyPageIndicator();
        // Restores time scale and normal input through the block controller, and clears the event
        // flag so the next opening is a normal quest.
        Time.timeScale = 1;        
        BlockInputControllerV2.Instance.BackToNormal();
        isEventQuest = false;
        StartCoroutine(SetActiveDelay());
    }

    public static Reputation GetQuestReputation(QuestType questType)
    {
        Reputation reputation = Reputation.Neutral;       

        // Looks the object up by tag first; if that fails, it finds the object by name and tags
        // it, so later calls hit the tag lookup.
        GameObject questManager = GameObject.FindGameObjectWithTag("QuestManager");

        if (questManager == null)
        {
            questManager = GameObject.Find("QuestManager");
            questManager.tag = "QuestManager";
        }

        // Reads the reputation int from the component for the given faction and casts it; any
        // other type returns Neutral.
        switch (questType)
        {
            case QuestType.Blade:
                QuestBlades questBlades = questManager.GetComponent<QuestBlades>();
                reputation = (Reputation)questBlades.reputation;
                break;

            case QuestType.Golden:
                QuestGolden questGolden = questManager.GetComponent<QuestGolden>();
                reputation = (Reputation)questGolden.reputation;
                break;

            case QuestType.Royal:
                QuestRoyal questRoyal = questManager.GetComponent<QuestRoyal>();
                reputation = (Reputation)questRoyal.reputation;
                break;

            case QuestType.Shadow:
                QuestShadow questShadow = questManager.GetComponent<QuestShadow>();
                reputation = (Reputation)questShadow.reputation;
                break;
        }

        return reputation;
    }

    IEnumerator SetActiveDelay() {
        // Waiting for frame end, then zeroing the reputation group, means the next
        // Initialization's centring shift starts from the origin before the object deactivates.
        yield return new WaitForEndOfFrame();
        _spriteReputation.transform.parent.localPosition = new Vector3(0, 0, 0);
        gameObject.SetActive(false);
    }
}
