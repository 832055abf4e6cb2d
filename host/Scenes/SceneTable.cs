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
			EngineHost.RegisterScene(First, BootScene.Build);
			EngineHost.RegisterScene("InitInit", InitInitScene.Build);
			EngineHost.RegisterScene("StartMenu", StartMenuScene.Build);
			EngineHost.RegisterScene("OptimizedLobby", LobbyScene.Build);
			EngineHost.RegisterScene("Lobby", LobbyScene.Build);
		}
	}
}
