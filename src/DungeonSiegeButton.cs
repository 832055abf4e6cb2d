/*
 * The start button for a dungeon room battle. Selecting a DungeonEvent calls OnSelectButton, which
 * looks up the room's siege data and fills the reward, cost and day labels. It also stores the
 * choice in DungeonPanel's static fields and enables the button only if the room is available,
 * affordable and fits the calendar. A click then pays the siege cost, queues the enemy units and
 * starts the battle. DungeonManager later reads the same static fields to pay the reward.
 */
using System;
using UnityEngine;

public class DungeonSiegeButton : MonoBehaviour
{
    #region Private_Variable
    /// <summary>
    /// The last siege picked by OnSelectButton. OnClick reads it, so a click needs a prior
    /// selection.
    /// </summary>
    private SiegeDataPrototype battleSiegeData;
    #endregion

    #region Inspector_Variable
    public DungeonEvent[] dungeonEvents;
    public UISprite[] uiSprites;
    public UILabel[] labels;
    public UILabel kurestalValue;
    public UILabel goldValue;
    public UILabel dayRequiredValue;
    public UILabel matchTitle;
    public UILabel matchDesc;
    public GameObject disablePanel;
    #endregion

    #region Private_Variable
    private bool _isEnabled;
    #endregion

    #region Public_Property
    public bool IsEnabled
    {
        get
        {
            return _isEnabled;
        }
        set
        {
            // Disabling turns off the collider, so clicks no longer reach OnClick, and greys the
            // sprites and labels.
            _isEnabled = value;
            if (_isEnabled)
            {
                collider.enabled = true;
                foreach (UISprite sprite in uiSprites)
                {
                    sprite.color = Color.white;
                }
                foreach (UILabel label in labels)
                {
                    label.color = ColorManager.Instance.GetColorFor(ColorName.White);
                }
            }
            else
            {
                collider.enabled = false;
                foreach (UISprite sprite in uiSprites)
                {
                    sprite.color = Color.grey;
                }
                foreach (UILabel label in labels)
                {
                    label.color = ColorManager.Instance.GetColorFor(ColorName.LabelUnavailable);
                }
            }
        }
    }
    #endregion

    #region Private_Method

    #region Event_Subscribe
    private void OnDeSelect()
    {
        IsEnabled = false;
    }
    #endregion

    private string GetDungeonName(DungeonInfo dungeonInfo ,int index)
    {
        string dungeonName = string.Empty;
        // Builds the siege key from the enum name and the 1-based room index. Example: Dungeon3
        // with index 2 gives 'Dungeon3 Room2'.
        dungeonName = dungeonInfo.mapType.ToString() + " Room" + index;
        
        return dungeonName;
    }

    private void OnSelectButton(DungeonInfo dungeonInfo, int index, DungeonEvent dungeonEvent)
    {
        battleSiegeData = SiegeManager.Instance.GetSiegeDataPrototype(GetDungeonName(dungeonInfo, index), SiegeManager.Type.DefaultSiege);

        // Labels are filled before the checks, so a disabled button still shows the chosen room's
        // rewards.
        kurestalValue.text = "+" + battleSiegeData.reward.kurestal.ToString();
        goldValue.text = "+" + battleSiegeData.reward.gold.ToString();
        dayRequiredValue.text = battleSiegeData.timeRequired.ToString() + " DAYS";

        matchTitle.text = "BATTLE " + index;
        // index counts from 1, so matchDescs[0] describes room 1.
        matchDesc.text = dungeonInfo.matchDescs[index - 1];
        DungeonPanel.battleSiegeData = battleSiegeData;
        DungeonPanel.dungeonInfo = dungeonInfo;
        
        // The checks run in order and stop at the first failure: room state, then cost against
        // GoldManager.Gold, then calendar space.
        if (dungeonEvent.CurrentState != DungeonEvent.State.Available)
        {
            IsEnabled = false;
            return;
        }
        
        if (battleSiegeData.siegeCost > GoldManager.Gold)
        {
            IsEnabled = false;
            return;
        }
        
        // Asks for one day more than the battle takes; for example, timeRequired 3 checks 4 days.
        // Only this failure shows disablePanel, and the earlier failures leave it as it was.
        if (!CalendarManager.Instance.CheckAvailabilityForOtherBattle(battleSiegeData.timeRequired + 1))
        {
            disablePanel.SetActive(true);
            IsEnabled = false;
            return;
        }
        
        IsEnabled = true;
        disablePanel.SetActive(false);
    }
    #endregion

    #region Unity_Callback
    void Awake()
    {
        // Starts disabled until a room is selected.
        IsEnabled = false;
        foreach (DungeonEvent dungeonEvent in dungeonEvents)
        {
            dungeonEvent.OnSelectButton += OnSelectButton;
            dungeonEvent.OnDeSelect += OnDeSelect;
        }
    }

    void OnDestroy()
    {
        foreach (DungeonEvent dungeonEvent in dungeonEvents)
        {
            dungeonEvent.OnSelectButton -= OnSelectButton;
            dungeonEvent.OnDeSelect -= OnDeSelect;
        }
    }
    #endregion

    #region Editor
    void Reset()
    {
        // The editor Reset collects every DungeonEvent in the scene, not only child objects.
        dungeonEvents = (DungeonEvent[])GameObject.FindObjectsOfType(typeof(DungeonEvent));
        labels = GetComponentsInChildren<UILabel>();
        uiSprites = GetComponentsInChildren<UISprite>();
    }
    #endregion


    #region Click_Callback

    private void OnClick()
    {
        // The cost is deducted before the units are built.
        GoldManager.instance.DeductGold(battleSiegeData.siegeCost);

        BattleUnitsData generateUnitData = battleSiegeData.battleUnitsData;
        FormationData.Formation formationType = generateUnitData.formationData.formation;
        UnitGenerator unitGenerator = null;
        System.Collections.Generic.List<Unit> unitList = null;

        // Formations other than Customize are generated from the unit size and total stats.
        // Customize copies the predefined units into a new list.
        if (formationType != FormationData.Formation.Customize)
        {
            unitGenerator = UnitGenerator.Instance;
            unitList = unitGenerator.GenerateUnitsQuest((int)formationType, generateUnitData.siegeUnitSize, generateUnitData.siegeUnitTotalStats);
        }
        else
        {
            unitList = new System.Collections.Generic.List<Unit>(battleSiegeData.battleUnitsData.units);
        }

        foreach (Unit unit in unitList)
        {
            EnemyManager.instance.AddBattleUnit(unit);
        }

        LobbyControl.GetInstance().StartBattle(6, battleSiegeData.timeRequired, (int)DungeonPanel.dungeonInfo.battleSceneBackground);
    }
    #endregion
}
