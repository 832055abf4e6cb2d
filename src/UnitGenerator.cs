using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds units that the player does not recruit: the enemies of quests, sieges, dungeons, the
/// Battlethon and the events. It also spreads stat points over a class and answers a unit id's
/// class type and sorting id. It holds no scene data, so Instance works from field initialisers
/// and constructors.
/// </summary>
public class UnitGenerator
{
	private static UnitGenerator _instance;

	/// <summary>
	/// Points given to the leader of the Lancer or Spearman army on top of the party average.
	/// </summary>
	private int eventLeaderBonusStats = 20;
	/// <summary>
	/// Points given to the King and to his knights on top of the party average.
	/// </summary>
	private int kingBonusStats = 40;
	private int kingKnightBonusStats = 20;

	public static UnitGenerator Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new UnitGenerator();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Spreads totalStats points one by one over {Strength, Stamina, Intelligence, Agility}, each
	/// point going to a stat with the class's weight for it. For example a Magician favours
	/// Intelligence and an Archer Agility; the sum of the four values is always totalStats.
	/// </summary>
	public int[] GenerateStatsOnly(int classId, int totalStats)
	{
		int[] stats = new int[4];
		int[] weights = GetStatWeights(GetClassType(classId));
		int totalWeight = 0;

		foreach (int weight in weights)
		{
			totalWeight += weight;
		}

		for (int i = 0; i < totalStats; i++)
		{
			// Random.Range with ints excludes the upper bound, so the roll is 0 .. totalWeight - 1.
			int roll = Random.Range(0, totalWeight);
			for (int j = 0; j < weights.Length; j++)
			{
				if (roll < weights[j])
				{
					stats[j]++;
					break;
				}
				roll -= weights[j];
			}
		}

		return stats;
	}

	/// <summary>
	/// Builds totalUnits enemies in the formation's slots (a sixth unit takes the first slot again).
	/// Each one gets totalStats points spread by its class. Quest enemies are bandits where a bandit
	/// of that role exists.
	/// </summary>
	public List<Unit> GenerateUnitsQuest(int formation, int totalUnits, int totalStats)
	{
		List<Unit> units = new List<Unit>();

		FormationData formationData = new FormationData();
		formationData.formation = (FormationData.Formation)formation;
		formationData.Init();
		FormationData.Unit[] slots = formationData.GetUnits();

		for (int i = 0; i < totalUnits; i++)
		{
			UnitEnum unitId = GetFormationUnitId(slots[i % slots.Length]);
			units.Add(GenerateUnit(unitId, totalStats));
		}

		return units;
	}

	/// <summary>
	/// The army of the Lancer and Spearman event. Aiding the Lancer means fighting the Spearman's
	/// army, and the other way round. The army is as strong as the player's party on average; its
	/// leader is stronger.
	/// </summary>
	public List<Unit> GenerateUnitsEvent(bool isAidLancer)
	{
		List<Unit> units = new List<Unit>();
		int averageStats = GetPartyAverageStats();
		UnitEnum leaderId = isAidLancer ? UnitEnum.Spearman : UnitEnum.Lancer;

		units.Add(GenerateUnit(leaderId, averageStats + eventLeaderBonusStats));
		units.Add(GenerateUnit(leaderId, averageStats));
		units.Add(GenerateUnit(UnitEnum.Warrior, averageStats));
		units.Add(GenerateUnit(UnitEnum.Archer, averageStats));
		units.Add(GenerateUnit(UnitEnum.Magician, averageStats));

		return units;
	}

	/// <summary>
	/// The King's challenge: the King with four of his gold knights, stronger than the player's
	/// party on average.
	/// </summary>
	public List<Unit> GenerateUnitsKing()
	{
		List<Unit> units = new List<Unit>();
		int averageStats = GetPartyAverageStats();

		units.Add(GenerateUnit(UnitEnum.King, averageStats + kingBonusStats));
		units.Add(GenerateUnit(UnitEnum.FirstGoldKnight, averageStats + kingKnightBonusStats));
		units.Add(GenerateUnit(UnitEnum.SecondGoldKnight, averageStats + kingKnightBonusStats));
		units.Add(GenerateUnit(UnitEnum.ThirdGoldKnight, averageStats + kingKnightBonusStats));
		units.Add(GenerateUnit(UnitEnum.FourthGoldKnight, averageStats + kingKnightBonusStats));

		return units;
	}

	/// <summary>
	/// The class a unit id belongs to. Special and enemy units take the class whose battle rules
	/// they follow, for example the red drake and Kuregon shoot fire as Magicians.
	/// </summary>
	public ClassType GetClassType(int unitId)
	{
		switch ((UnitEnum)unitId)
		{
			case UnitEnum.Knight:
			case UnitEnum.Royal_Knight:
			case UnitEnum.Kurestal_Knight:
			case UnitEnum.UCrusader:
			case UnitEnum.UHero:
			case UnitEnum.RoyalGuard:
			case UnitEnum.AbyssKnight:
			case UnitEnum.AndroidGuy:
			case UnitEnum.King:
			case UnitEnum.FirstGoldKnight:
			case UnitEnum.SecondGoldKnight:
			case UnitEnum.ThirdGoldKnight:
			case UnitEnum.FourthGoldKnight:
			case UnitEnum.FifthGoldKnight:
			case UnitEnum.DrakeBlue:
			case UnitEnum.BlackKnight:
			case UnitEnum.BlackTemplar:
				return ClassType.Knight;
			case UnitEnum.Warrior:
			case UnitEnum.Lancer:
			case UnitEnum.Gladiator:
			case UnitEnum.Spearman:
			case UnitEnum.Berserker:
			case UnitEnum.ULancer:
			case UnitEnum.UGladiator:
			case UnitEnum.USpearman:
			case UnitEnum.UBerserker:
			case UnitEnum.Champion:
			case UnitEnum.Dragoon:
			case UnitEnum.BanditWarrior:
			case UnitEnum.BlackWarrior:
				return ClassType.Warrior;
			case UnitEnum.Thief:
			case UnitEnum.Assassin:
			case UnitEnum.UThief:
			case UnitEnum.UAssassin:
			case UnitEnum.Phantom:
			case UnitEnum.Nightshade:
				return ClassType.Thief;
			case UnitEnum.Archer:
			case UnitEnum.Hunter:
			case UnitEnum.Ranger:
			case UnitEnum.Sniper:
			case UnitEnum.Sentinel:
			case UnitEnum.UHunter:
			case UnitEnum.URanger:
			case UnitEnum.USniper:
			case UnitEnum.USentinel:
			case UnitEnum.Javelineer:
			case UnitEnum.Windwalker:
			case UnitEnum.BlackArcher:
			case UnitEnum.BanditArcher:
				return ClassType.Archer;
			default:
				// Magician, Wizard, Cleric, Kurestal_Maiden, Bishop, their unique forms, BattleMage,
				// Archmage, BanditMage, DrakeRed, BlackMage and Kuregon.
				return ClassType.Magician;
		}
	}

	/// <summary>
	/// UnitEnumSorting holds the same names in another order, so the id is converted by name.
	/// </summary>
	public int GetSortingId(int unitId)
	{
		return (int)System.Enum.Parse(typeof(UnitEnumSorting), ((UnitEnum)unitId).ToString());
	}

	private Unit GenerateUnit(UnitEnum unitId, int totalStats)
	{
		int[] stats = GenerateStatsOnly((int)unitId, totalStats);
		return Unit.Init(unitId, GetClassType((int)unitId).ToString(), stats[0], stats[1], stats[2], stats[3]);
	}

	/// <summary>
	/// Weights for {Strength, Stamina, Intelligence, Agility}, after the stats each class's battle
	/// formulas use most.
	/// </summary>
	private int[] GetStatWeights(ClassType classType)
	{
		switch (classType)
		{
			case ClassType.Knight:
				return new int[] { 3, 4, 1, 2 };
			case ClassType.Warrior:
				return new int[] { 4, 3, 1, 2 };
			case ClassType.Thief:
			case ClassType.Archer:
				return new int[] { 3, 2, 1, 4 };
			default:
				return new int[] { 1, 3, 5, 1 };
		}
	}

	private UnitEnum GetFormationUnitId(FormationData.Unit role)
	{
		switch (role)
		{
			case FormationData.Unit.Attacker:
				return UnitEnum.BanditWarrior;
			case FormationData.Unit.Ranger:
				return UnitEnum.BanditArcher;
			case FormationData.Unit.Magician:
				return UnitEnum.BanditMage;
			case FormationData.Unit.Tanker:
				return UnitEnum.Knight;
			case FormationData.Unit.Healer:
				return UnitEnum.Cleric;
			default:
				return UnitEnum.Thief;
		}
	}

	/// <summary>
	/// Integer average of the total stats of the player's battle party; 0 with an empty party.
	/// </summary>
	private int GetPartyAverageStats()
	{
		List<Unit> battleUnits = PlayerManager.playerBattleUnits;
		int total = 0;

		if (battleUnits.Count == 0)
		{
			return 0;
		}

		foreach (Unit unit in battleUnits)
		{
			total += unit.GetTotalStats();
		}

		return total / battleUnits.Count;
	}
}
