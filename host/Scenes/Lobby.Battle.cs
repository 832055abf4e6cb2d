using UnityEngine;

namespace Host
{
	// What the way into a battle reaches in the lobby beyond the panels that start it (those come with the map area):
	// LobbyControl.StartBattle saves every lobby unit slot (LobbyUnitManager) before it loads InitTKL2; leaving the lobby
	// destroys its MainMenuManager, which hands its material to OptimizationManager.
	public static partial class LobbyScene
	{
		static partial void BuildBattleEntries(LobbyRefs r)
		{
			r.lobby.units = r.lobbyMenu.GetComponent<LobbyMenuControl>().units;
			r.root.transform.Find("MainMenuManager").GetComponent<MainMenuManager>().material = Host.Build.Material("MainMenu");
			// Each faction's quest id is its QuestType: the quests carry it, the saved quest list and the quest record
			// read it back as the faction, and each faction's reputation keys end in it.
			GameObject quests = r.managers.transform.Find("QuestManager").gameObject;
			quests.GetComponent<QuestRoyal>().questId = (int)QuestType.Royal;
			quests.GetComponent<QuestGolden>().questId = (int)QuestType.Golden;
			quests.GetComponent<QuestBlades>().questId = (int)QuestType.Blade;
			quests.GetComponent<QuestShadow>().questId = (int)QuestType.Shadow;
			// A settlement opens the siege popup through the panel queue (BuildingButton only fills it in).
			foreach (BuildingButton building in r.map.GetComponentsInChildren<BuildingButton>(true))
			{
				ActiveGameObjectButton open = building.gameObject.AddComponent<ActiveGameObjectButton>();
				open.activeGameObject = building.siegePopUp;
				open.blockLayer = BlockLayer.First;
			}
		}
	}
}
