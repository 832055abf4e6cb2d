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
		}
	}
}
