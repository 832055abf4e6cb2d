using UnityEngine;

namespace Host
{
	// The scenes the engine would load, in build order (scene index = order of registration).
	public static class SceneTable
	{
		public const string First = "Boot";

		public static void Register()
		{
			Build.RegisterPrefabs();
			BattleScene.RegisterPrefabs();
			EngineHost.RegisterScene(First, BootScene.Build);
			// GooglePlayManager signs in when build index 1 loads and expects the lobby there.
			EngineHost.RegisterScene("OptimizedLobby", LobbyScene.Build);
			EngineHost.RegisterScene("InitInit", InitInitScene.Build);
			EngineHost.RegisterScene("StartMenu", StartMenuScene.Build);
			EngineHost.RegisterScene("Lobby", LobbyScene.Build);
			EngineHost.RegisterScene("InitTKL2", BattleScene.BuildInit);
			EngineHost.RegisterScene("TKL2", BattleScene.Build);
		}
	}
}
