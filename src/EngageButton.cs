/*
 * Starts a siege battle when the popup's engage button is clicked. It reads the siege data that
 * SiegePopup stored in its static field and deducts the siege cost in gold. It then generates
 * enemy units from the data's formation, unit size and total stats and adds each one to
 * EnemyManager. Last, it starts the battle with a morale bonus.
 */
using UnityEngine;

public class EngageButton : MonoBehaviour
{
    private SoundManager _soundManager = SoundManager.GetInstance();
    protected void OnPress(bool isTrue)
    {
        if (isTrue)
        {
            _soundManager.PlayClicked();
        }
    }

    void OnClick()
    {
        // The popup sets this to null when the player lacks the gold or the calendar has no room
        // for the battle.
        SiegeDataPrototype siegeDataPrototype = SiegePopup.GetBattleSiegeData();

        //Deducts Gold when player decides to engage
        GoldManager.instance.DeductGold(siegeDataPrototype.siegeCost);

        BattleUnitsData battleUnitsData = siegeDataPrototype.battleUnitsData;
        FormationData.Formation formation = battleUnitsData.formationData.formation;
        UnitGenerator unitGenerator = UnitGenerator.Instance;
        var enemyUnits = unitGenerator.GenerateUnitsQuest((int)formation, battleUnitsData.siegeUnitSize, battleUnitsData.siegeUnitTotalStats);
        foreach (var unit in enemyUnits)
        {
            EnemyManager.instance.AddBattleUnit(unit);
        }
        
        // GetSiegeBuildingType only returns Village, Town or City, and every one of those adds 7,
        // so the bonus here is always 7.
        int bonusMorale = 0;
        SiegeBuildingType siegeBuildingType = SiegeBuildingHelper.GetSiegeBuildingType(siegeDataPrototype.siegeTitle);
        switch (siegeBuildingType)
        {
            case SiegeBuildingType.Village:
                bonusMorale += 7;
			break;
			case SiegeBuildingType.Town:
			case SiegeBuildingType.City:
				bonusMorale += 7;
			break;
        }

		LobbyControl.GetInstance().StartBattle(2,siegeDataPrototype.timeRequired,bonusMorale);
    }


}
