/*
 * Fills in and controls the siege popup for the building the player selected. PopulateData builds
 * a prototype from the building's SiegeData and recalculates the gold cost from the building type
 * and the player's units. It applies the battle upgrades, writes labels found by name prefix,
 * colours the cost and engage labels and sets the difficulty stars. The resulting prototype and
 * monthly reward go into static fields that EngageButton reads. PopulateData clears both fields
 * and disables the engage button when the player is short of gold or the calendar cannot fit the
 * battle. Close buttons clear the selected TklEvent.
 */
using System.Collections;
using UnityEngine;

public class SiegePopup : MonoBehaviour
{
    #region Members declaration

    public UISprite[] difficultyStars;
    public UISprite siegeIcon;
    public GameObject disableGameObjects;

    public Color normalSiegeHeaderTitleColor = Color.white;
    public Color enemySiegeHeaderTitleColor;

    /// <summary>
    /// These are static so EngageButton can read them without a reference to the popup; null means
    /// the battle cannot be engaged.
    /// </summary>
    private static SiegeDataPrototype battleSiegeData;
    private static Reward buildingMonthlyReward;

    private UILabel[] _uiLabels;
    private UIButton _engageButton;
    private UISprite[] _uiSprites;

    /// <summary>
    /// PopulateData refers to these names by index, 0 to 10, and matches each label by name prefix.
    /// Reordering the array therefore changes which label gets which text.
    /// </summary>
    private string[] dynamicLabels = new string[] { "DifficultyValue"
                                                    , "RoleValue"
                                                    , "SiegeCostValue"
                                                    , "TimeRequiredValue"
                                                    , "MoneyValue"
                                                    , "FlagValue"
                                                    , "CrystalValue"
                                                    , "EngageSiegeCostValue"
                                                    , "Header Label"
                                                    , "SiegeTitleValue"
													,"EngageSiegeLabel"};

    private string moneyIconName = "MoneyIcon";


    #endregion

    #region Properties
    private UILabel[] UILabels
    {
        get
        {
            if (_uiLabels == null)
            {
                // The array is cached on first use and includes inactive children, so labels added
                // later are not seen.
                _uiLabels = GetComponentsInChildren<UILabel>(true);
            }

            return _uiLabels;
        }
    }

    private UIButton EngageButton
    {
        get
        {
            if (_engageButton == null)
            {
                // The Engage sprites come from the first child button whose name contains
                // "Engage". If several match, the last one becomes the cached button.
                UIButton[] uiButtons = GetComponentsInChildren<UIButton>(true);

                foreach (UIButton uiButton in uiButtons)
                {
                    if (uiButton.name.Contains("Engage"))
                    {
                        _engageButton = uiButton;
                        if (_uiSprites == null)
                        {
                            _uiSprites = _engageButton.GetComponentsInChildren<UISprite>(true);
                        }
                    }
                }
            }
            return _engageButton;
        }
    }

    private UISprite[] MoneyIcon
    {
        get
        {
            // If the button is not yet cached, this searches for the sprites again but does not
            // cache the button.
            if (_engageButton == null)
            {
                UIButton[] uiButtons = GetComponentsInChildren<UIButton>(true);

                foreach (UIButton uiButton in uiButtons)
                {
                    if (uiButton.name.Contains("Engage") && _uiSprites == null)
                    {
                        _uiSprites = uiButton.GetComponentsInChildren<UISprite>(true);
                    }
                }
            }

            else if (_uiSprites == null)
            {
                _uiSprites = _engageButton.GetComponentsInChildren<UISprite>(true);
            }
            return _uiSprites;
        }
    }

    #endregion

    #region Getter method(s)
    public static SiegeDataPrototype GetBattleSiegeData()
    {
        return battleSiegeData;
    }

    public static Reward GetBuildingMonthlyReward()
    {
        return buildingMonthlyReward;
    }



    #endregion

    private void Awake()
    {
        // This replaces any colour set in the inspector with ColorManager's red text colour.
        enemySiegeHeaderTitleColor = ColorManager.Instance.GetColorFor(ColorName.RedText);
    }

    void Start()
    {
        // The popup hides itself on its first Start; it is shown again by being set active from
        // elsewhere.
        gameObject.SetActive(false);
    }
    void OnEnable()
    {
        // Handlers are added on every enable and removed in OnDisable, so they are not added twice
        // across show and hide cycles.
        ClosePopup[] closePopupButtons = GetComponentsInChildren<ClosePopup>();

        foreach (ClosePopup closePopupButton in closePopupButtons)
        {
            closePopupButton.OnClose += OnClose;
        }

        StartCoroutine(DelayMakePixelPerfect());
    }

    private IEnumerator DelayMakePixelPerfect()
    {
        yield return new WaitForEndOfFrame();

        yield return new WaitForEndOfFrame();

        // The icon is resized again two frames after the popup is enabled, in addition to the
        // immediate resize in PopulateData.
        siegeIcon.MakePixelPerfect();
    }


    void OnDisable()
    {
        ClosePopup[] closePopupButtons = GetComponentsInChildren<ClosePopup>();

        foreach (ClosePopup closePopupButton in closePopupButtons)
        {
            closePopupButton.OnClose -= OnClose;
        }
    }

    void OnClose()
    {
        // Clearing the selection matters because PopulateData reads the selected event's state and
        // needs it to be set by a building click first.
        TklEventsManager.GetInstance().selectedTklEvent = null;
    }

    private UISprite GetSiegeIcon()
    {
        return siegeIcon;
    }

    /// <summary>
    /// Populate all the map siege data into siege pop up module
    /// </summary>
    /// <param name="data">Siegedata prototype which contain battle info (battle tkl map data)</param>
    /// <param name="monthlyReward">Monthly reward determines gold bonus (tkl map calendar data)</param> 
    public void PopulateData(SiegeData data, MonthlyReward monthlyReward)
    {
        battleSiegeData = data.GetSiegeDataPrototype();

        // The recalculated cost replaces the siegeCost copied from the building's SiegeData.
        battleSiegeData.siegeCost = GetSiegeCost(battleSiegeData);

        if (UpgradeFacilityManager.GetInstance().IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.BATTLE_1))
        {
            // Each amount is raised by 20% and then rounded down to a multiple of 10: 255 becomes
            // 306, then 30.6, then 30, then 300.
            battleSiegeData.reward.gold = (int)(battleSiegeData.reward.gold * 1.2f / 10) * 10;
            battleSiegeData.reward.kurestal = (int)(battleSiegeData.reward.kurestal * 1.2f / 10) * 10;
            battleSiegeData.reward.trainingPoint = (int)(battleSiegeData.reward.trainingPoint * 1.2f / 10) * 10;

            // BATTLE_3 only counts when BATTLE_1 is also active. A cost of 730 becomes 584 and
            // then 580. A time of 6 days becomes 4.8, which CeilToInt rounds up to 5.
            if (UpgradeFacilityManager.GetInstance().IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.BATTLE_3))
            {
                battleSiegeData.siegeCost = (int)(battleSiegeData.siegeCost * .8f / 10) * 10;
                battleSiegeData.timeRequired = Mathf.CeilToInt(battleSiegeData.timeRequired * .8f);
            }
        }

        GetSiegeIcon().spriteName = 
            SiegeBuildingHelper.GetBuildingIconName(data.GetSiegeTitle(), TklEventsManager.GetInstance().selectedTklEvent.GetState());

        GetSiegeIcon().MakePixelPerfect();

        int currentDifficulty = GetDifficulty(battleSiegeData, 
            TklEventsManager.GetInstance().selectedTklEvent);

        foreach (UILabel uiLabel in UILabels)
        {

            if (uiLabel.name.StartsWith(dynamicLabels[0]))
            {
                uiLabel.text = currentDifficulty.ToString();
            }
            else if (uiLabel.name.StartsWith(dynamicLabels[1]))
            {
                // In the SIEGE state the enemy is attacking this building, so the player is shown
                // as DEFENDER; in every other state the player is the ATTACKER.
                if (TklEventsManager.GetInstance().selectedTklEvent.GetState() == TklEvent.EventState.SIEGE)
                    uiLabel.text = "DEFENDER";
                else
                    uiLabel.text = "ATTACKER";
            }
            else if (uiLabel.name.StartsWith(dynamicLabels[2]))
            {
                uiLabel.text = "-" + battleSiegeData.siegeCost.ToString();

                SetSiegeLabelColor(uiLabel);
            }

            else if (uiLabel.name.StartsWith(dynamicLabels[3]))
            {
                uiLabel.text = battleSiegeData.timeRequired.ToString() + " DAYS";
            }
            else if (uiLabel.name.StartsWith(dynamicLabels[4]))
            {
                // The money, flag and crystal labels show the MonthlyReward amounts, which the
                // BATTLE_1 multiplier above does not change.
                uiLabel.text = "+" + monthlyReward.reward.gold.ToString();
            }
            else if (uiLabel.name.StartsWith(dynamicLabels[5]))
            {
                uiLabel.text = "+" + monthlyReward.reward.trainingPoint.ToString();
            }
            else if (uiLabel.name.StartsWith(dynamicLabels[6]))
            {
                uiLabel.text = "+" + monthlyReward.reward.kurestal.ToString();
            }
            else if (uiLabel.name.StartsWith(dynamicLabels[7]))
            {
                uiLabel.text = "-" + battleSiegeData.siegeCost.ToString();

                SetSiegeLabelColor(uiLabel);
            }

            else if (uiLabel.name.StartsWith(dynamicLabels[8]))
            {
                // Any state other than SIEGE and AVAILABLE leaves the header text and colour as
                // they were from the last time the popup was filled.
                switch (TklEventsManager.GetInstance().selectedTklEvent.GetState())
                {
                    case TklEvent.EventState.SIEGE:

                        uiLabel.text = "WE'RE UNDER ATTACK!";
                        uiLabel.color = enemySiegeHeaderTitleColor;
                        break;
                    case TklEvent.EventState.AVAILABLE:

                        uiLabel.text = "FOR GLORY!";
                        uiLabel.color = normalSiegeHeaderTitleColor;
                        break;
                }
            }
            else if (uiLabel.name.StartsWith(dynamicLabels[9]))
            {
                uiLabel.text = battleSiegeData.siegeTitle.ToUpper();
            }
            //Greyed out if player has insufficient gold
            else if (uiLabel.name.StartsWith(dynamicLabels[10]))
            {
                // The label is greyed out when the gold is below the cost or when the calendar
                // cannot fit timeRequired + 1 days.
                if (GoldManager.Gold < battleSiegeData.siegeCost ||
                    !CalendarManager.Instance.CheckAvailabilityForOtherBattle(data.timeRequired + 1))
                {
                    uiLabel.color = ColorManager.Instance.GetColorFor(ColorName.LabelUnavailable);
                }
                else
                {
                    uiLabel.color = ColorManager.Instance.GetColorFor(ColorName.White);
                }
            }
        }

        // The same rule greys out the sprites whose names start with "MoneyIcon" under the engage
        // button.
        foreach (UISprite uiSprite in MoneyIcon)
        {
            if (uiSprite.name.StartsWith(moneyIconName))
            {
                if (GoldManager.Gold < battleSiegeData.siegeCost ||
                    !CalendarManager.Instance.CheckAvailabilityForOtherBattle(data.timeRequired + 1))
                {
                    uiSprite.color = ColorManager.Instance.GetColorFor(ColorName.LabelUnavailable);
                }
                else
                {
                    uiSprite.color = ColorManager.Instance.GetColorFor(ColorName.White);
                }
            }
        }

        // With a difficulty of 3 and 5 stars, stars 0 to 2 are turned on and 3 to 4 are turned
        // off. The difficulty must not exceed the number of stars.
        for (int i = 0; i < currentDifficulty; i++)
        {
            difficultyStars[i].spriteName = "ui_quest_questinfo_info_diff_star_on";
            difficultyStars[i].MakePixelPerfect();
        }

        for (int i = currentDifficulty; i < (difficultyStars.Length); i++)
        {
            difficultyStars[i].spriteName = "ui_quest_questinfo_info_diff_star_off";
            difficultyStars[i].MakePixelPerfect();
        }

        //Gold Success
        if (GoldManager.Gold >= battleSiegeData.siegeCost)
        {
            buildingMonthlyReward = monthlyReward.reward;
            disableGameObjects.SetActive(false);
            CallCouroutineEnable();
        }
        //Gold Fail, Set to null
        else if (GoldManager.Gold < battleSiegeData.siegeCost)
        {
            battleSiegeData = null;
            buildingMonthlyReward = null;
            disableGameObjects.SetActive(false);
            CallCouroutineDisable();
        }

        // This check runs after the gold branch and overrides it. Even with enough gold, a battle
        // the calendar cannot fit clears the shared data and disables engage. It must stay last so
        // the gold branch cannot enable engage again.
        if (!CalendarManager.Instance.CheckAvailabilityForOtherBattle(data.timeRequired + 1))
        {
            battleSiegeData = null;
            buildingMonthlyReward = null;
            disableGameObjects.SetActive(true);
            CallCouroutineDisable();
        }

    }

    /// <summary>
    /// Get Siege Difficulty of TKL Location
    /// </summary>
    /// <param name="siegeDataPrototype"> Selected Siege Data </param>
    /// <param name="tklEvent"> Clicked Map TKL Location </param>
    /// <returns> Star score for difficulty rating </returns>
    public static int GetDifficulty(SiegeDataPrototype siegeDataPrototype, TklEvent tklEvent)
    {
        int difficulty = 0;

        BattleUnitsData battleUnitsData = siegeDataPrototype.battleUnitsData;

        int levelEvaluate = battleUnitsData.siegeUnitTotalStats;
        // battleSize is the total stats times the unit size; for example, 70 × 5 gives 350.
        int battleSize = levelEvaluate * battleUnitsData.siegeUnitSize;

        // Unsieged buildings use the authored difficulty. Sieged ones are rated by battleSize: 350
        // is not above 350 but is above 300, so it rates 4. Anything at 300 or below rates 3.
        if (tklEvent.isSieged == false)
        {
            difficulty = siegeDataPrototype.difficulty;
        }
        else
        {
            if (battleSize > 350)
            {
                difficulty = 5;
            }
            else if (battleSize > 300)
            {
                difficulty = 4;
            }
            else
            {
                difficulty = 3;
            }
        }

        return difficulty;
    }

    private void CallCouroutineEnable()
    {
        // The button is switched through CoroutineManager.Init instead of directly; the
        // EngageButton property finds the button on first access.
        BaseManager<CoroutineManager>.Instance.Init(() =>
                    {
                        EngageButton.isEnabled = true;
                    }

                , 1
        );
    }

    private void CallCouroutineDisable()
    {
        BaseManager<CoroutineManager>.Instance.Init(() =>
         {
             EngageButton.isEnabled = false;
         }
                    
        , 1);
    }

    private void SetSiegeLabelColor(UILabel uiLabel)
    {
        // The checks run in priority order. Being short of gold shows red, for example a cost of
        // 400 with 300 gold. Otherwise, if the calendar cannot fit the battle, the label is greyed
        // out. Otherwise it shows the gold colour.
        if (battleSiegeData.siegeCost > GoldManager.Gold)
        {
            uiLabel.color = ColorManager.Instance.GetColorFor(ColorName.RedText);
        }
        else if (!CalendarManager.Instance.CheckAvailabilityForOtherBattle(battleSiegeData.timeRequired + 1))
        {
            uiLabel.color = ColorManager.Instance.GetColorFor(ColorName.LabelUnavailable);
        }
        else
        {
            uiLabel.color = ColorManager.Instance.GetColorFor(ColorName.GoldText);
        }

        

    }

    private int GetSiegeCost(SiegeDataPrototype battleSiegeData)
    {
        int baseGoldCost = SiegeBuildingHelper.GetInitSiegeCostFor(battleSiegeData.siegeTitle);

        System.Collections.Generic.List<Unit> currentBattleUnits = PlayerManager.playerBattleUnits;

        int playerBattleUnitsAdditionalGoldCost = 0;

        foreach (Unit currentBattleUnit in currentBattleUnits)
        {
            int level = currentBattleUnit.Level;
            int tier = ClassAdvHelper.GetUnitInfo((UnitEnum)(currentBattleUnit.Id), false).tier;

            // Each player unit adds level × 10 plus tier squared × 100: a level 5, tier 2 unit
            // adds 50 + 400 = 450. For a Village base of 100 the total is then 550, and with no
            // units the cost is just the base.
            playerBattleUnitsAdditionalGoldCost += level * 10 + tier * tier * 100;
        }

        playerBattleUnitsAdditionalGoldCost += baseGoldCost;

        return playerBattleUnitsAdditionalGoldCost;
    }
}
