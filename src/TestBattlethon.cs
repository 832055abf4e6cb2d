using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Static version of the engage flow that reads the year from BattlethonManager.currentYear and
/// then loads the InitTKL2 scene itself.
/// </summary>
public class TestBattlethon : MonoBehaviour {
	private static FormationData.Formation[] formations = new FormationData.Formation[]
	{
		FormationData.Formation.Attacker_1,
		FormationData.Formation.Attacker_2,
		FormationData.Formation.Balancer_1,
		FormationData.Formation.Balancer_2,
		FormationData.Formation.Defender_1,
		FormationData.Formation.Defender_2
	};

	private static int statIncrease = 6;

	public static void OnClick () {
		// Clears enemies from any earlier run so units do not build up across matches.
		EnemyManager.ClearBattleUnit();
		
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
		
		LoadingController.GetInstance().SetState(LoadingController.State.Closing);
		
		// The handler is added on every call and is never removed here, so repeated calls stack
		// handlers.
		LoadingController.GetInstance().OnClosingAnimationDone +=
		(delegate(GameObject go) {
			Time.timeScale = 1;
			
			// The level loads through CoroutineManager with 2 as its second argument, after the
			// closing animation finishes.
			BaseManager<CoroutineManager>.Instance.Init(
				delegate() {
					Application.LoadLevel("InitTKL2");
				}, 2
			);
		});
	}

	private static BattleUnitsData GetBattleUnitsData() {
		
		// Create a new siege data
		BattleUnitsData units = new BattleUnitsData();
		
		// Set the formation data
		units.formationData.formation = GetFormation();
			
		// Initialize the formation to reflect the formation data
		units.formationData.Init();

		// Set the battle count
		units.siegeUnitSize = 5;
		
		// Set the stat count
		int date = BattlethonManager.currentYear;
		int statCount = 0;
		// Uses the same year-to-stats table as BattlethonEngageButton, keyed by the cached year
		// instead of the date string.
		if (date == 1810) {
			statCount = 15;
		} else if (date == 1811) {
			statCount = 30;
		} else if (date == 1812) {
			statCount = 40;	
		} else {
			statCount = 60;
		}
		statCount += BattlethonPanel.BattlethonBattleCount * statIncrease;
		units.siegeUnitTotalStats = statCount;
		
		return units;
	}

	private static FormationData.Formation GetFormation() {
		return formations[
			BattlethonPanel._battlethonBattleCount % formations.Length];
	}
}
