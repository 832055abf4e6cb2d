/*
 * Battle scene backgrounds, each tied to an explicit integer value.
 */
using UnityEngine;

public enum BattleSceneBackground 
{
	VillageLeague = 0,
	CityLeague = 1,
	CapitalLeague = 2,
	KingLeague = 3,
	QuestJungle = 4,
	QuestCave = 5,
	QuestTown = 6,
	SiegeTown = 7,
	SiegeCity = 8,
	Catacombs = 9
}
