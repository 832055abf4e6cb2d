using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds and launches one Battlethon match. Init must run before each click so the enemy strength
/// and formation match the current streak.
/// </summary>
public class BattlethonEngageButton : MonoBehaviour {
	private int battlethonBattleCount;

	/// <summary>
	/// Extra total enemy stats added per match already won in the current streak.
	/// </summary>
	private int statIncrease = 6;

	/// <summary>
	/// Indexed by streak length modulo 6, so all six slots should be filled in the inspector.
	/// </summary>
	public FormationData.Formation[] formation = new FormationData.Formation[6];

	public void Init(int battlethonBattleCount) {
		this.battlethonBattleCount = battlethonBattleCount;
	}
	void OnClick () {
		// Set the current month
		LoadLobbyChecker.lastBattlethon = int.Parse(BaseManager<CalendarManager>.Instance.GetDate().Split('/')[1]);
		
		// Get the battle units' data
		BattleUnitsData units = GetBattleUnitsData();
		
		// Set the formation's formation
		FormationData.Formation formation =  
			units.formationData.formation;
		
		UnitGenerator ug = UnitGenerator.Instance;
				
		// Create the units
		List<Unit> newSiegeUnits = 
			ug.GenerateUnitsQuest((int)formation,units.siegeUnitSize,units.siegeUnitTotalStats);
		
		// Add them to the enemy manager
		foreach (Unit unit in newSiegeUnits){
			EnemyManager.instance.AddBattleUnit(unit);
		}
		LobbyControl.GetInstance().StartBattle(7, 0, 0);
	}

	private BattleUnitsData GetBattleUnitsData() {
		
		// Create a new siege data
		BattleUnitsData units = new BattleUnitsData();
		
		// Set the formation data
		units.formationData.formation = GetFormation();
			
		// Initialize the formation to reflect the formation data
		units.formationData.Init();

		// Set the battle count
		units.siegeUnitSize = 5;
		
		// Set the stat count
		string date = BaseManager<CalendarManager>.Instance.GetDate();
		int statCount = 0;
		// Base enemy stats grow by in-game year, matched on the date string's prefix. Any year
		// other than 1810 to 1812 gets 60.
		if (date.StartsWith("1810")) {
			statCount = 15;
		} else if (date.StartsWith("1811")) {
			statCount = 30;
		} else if (date.StartsWith("1812")) {
			statCount = 40;	
		} else {
			statCount = 60;
		}
		// Example: in 1811 after 3 wins, 30 + 3 * 6 = 48 total stats spread over 5 units.
		statCount += battlethonBattleCount * statIncrease;
		units.siegeUnitTotalStats = statCount;
		
		return units;
	}

	private FormationData.Formation GetFormation() {
		// Formations cycle every six matches, so the seventh match reuses the first entry.
		return formation[battlethonBattleCount % 6];
	}
}
