using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the enemy units of the next battle. The lobby adds them before it loads the battle scene,
/// and the battle scene reads them. The list is static, so it survives the scene load; the battle
/// clears it once the enemies are on the field.
/// </summary>
public class EnemyManager
{
	private static EnemyManager _instance;

	/// <summary>
	/// The units of the next battle, in the order they were added.
	/// </summary>
	public static List<Unit> enemyBattleUnits = new List<Unit>();

	/// <summary>
	/// Created on first use, so field initialisers and Start methods can both take it.
	/// </summary>
	public static EnemyManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new EnemyManager();
			}
			return _instance;
		}
	}

	public void AddBattleUnit(Unit unit)
	{
		enemyBattleUnits.Add(unit);
	}

	/// <summary>
	/// Removes every queued enemy, so the next battle does not receive the units of an earlier one.
	/// </summary>
	public static void ClearBattleUnit()
	{
		enemyBattleUnits.Clear();
	}
}
