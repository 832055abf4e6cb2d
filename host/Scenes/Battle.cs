using UnityEngine;

namespace Host
{
	// InitTKL2 loads the battle scene; TKL2 holds "BattleScreen" with BattleManager and what it and the units use:
	// the battle camera, the UI root, the unit template (sprite, trigger collider, renderer), the projectile and
	// effect prefab "GlobalObj", the loading curtain, the pause manager and the player info (difficulty).
	public static class BattleScene
	{
		public const string GlobalObjPrefab = "Host/Battle/GlobalObj";

		// The unit sprite's animation list, in the order the battle code indexes it (CurAnimIndex 2 is "Charge").
		static readonly string[] unitAnimations = { "Idle", "Walk", "Charge", "ChargeLoop", "Release", "Attack", "Knockback", "Die" };

		// The projectile and effect animations that end by hiding their object (SpriteManager's end action Deactivate):
		// the impacts, and the effects shown over a unit.
		static readonly string[] effectEnds = { "ArrowHit", "FlameBurst", "FlameBurstWizard", "FlameBurstUEnchantress",
			"FlameBurstUSage", "FlameBurstBanditMage", "FlameBurstBlackMage", "FlameBurstDrakeRed", "FlameBurstKuregon",
			"FlameBurstArchmage", "Critical", "Dodge", "Doubleshot", "Support", "HealCleric" };

		public static void BuildInit()
		{
			Host.Build.Make("LoadLevel").AddComponent<LoadLevel>().level = "TKL2";
		}

		public static void RegisterPrefabs()
		{
			EngineHost.RegisterResource(GlobalObjPrefab, () =>
			{
				GameObject go = new GameObject("GlobalObj");
				PackedSprite sprite = go.AddComponent<PackedSprite>();
				sprite.deactivateAtEnd = effectEnds;
				go.AddComponent<BoxCollider>().isTrigger = true;
				go.SetActive(false);
				return go;
			});
		}

		public static void Build()
		{
			GameObject root = Host.Build.UIRoot();
			UIRoot uiRoot = root.GetComponent<UIRoot>();

			// The battle screen first: the curtain's Awake subscribes to its BattleManager.
			GameObject screen = Host.Build.Make("BattleScreen");
			BattleManager battle = screen.AddComponent<BattleManager>();
			GameObject battleCamera = Host.Build.Make("BattleCamera", screen);
			battleCamera.AddComponent<Camera>();
			battle.battleCamera = battleCamera;
			battle.uiRoot = uiRoot;

			// The unit template: copied per unit, never in the fight itself.
			GameObject unit = Host.Build.Make("Unit", screen);
			unit.transform.position = new Vector3(0f, -100f, 0f);
			unit.AddComponent<PackedSprite>().animationNames = (string[])unitAnimations.Clone();
			unit.AddComponent<BoxCollider>().isTrigger = true;
			unit.AddComponent<Renderer>().material = Host.Build.Material("Units");
			unit.SetActive(false);
			battle.unitTemplate = unit;
			battle.prefabGlobalObject = ((GameObject)Resources.Load(GlobalObjPrefab, typeof(GameObject))).transform;
			battle.maxKnockBackLeft = -400f;
			battle.maxKnockBackRight = 400f;
			battle.frontLinePosX = 150f;
			battle.unitSpacing = 60f;

			// The loading curtain: it opens once the units are on the field and closes before the lobby.
			LoadingController loading = StartMenuScene.Curtain(root).GetComponent<LoadingController>();
			loading.runOnStart = false;

			// Pause on focus loss: the message with its close button over a dim background.
			GameObject pause = Host.Build.Make("PauseGameManager", root);
			PauseGameManager pauseManager = pause.AddComponent<PauseGameManager>();
			pauseManager.sceneType = PauseGameManager.SceneType.BattleScene;
			GameObject pauseDim = Host.Build.Sprite("PauseDim", pause).gameObject;
			pauseDim.AddComponent<TweenBackgound>();
			pauseDim.SetActive(false);
			GameObject messages = Host.Build.Make("PauseMessages", pause);
			Host.Build.Label("PauseText", messages, "PAUSED");
			Host.Build.Button("PauseGameClose", messages).AddComponent<PauseGameClose>();
			messages.SetActive(false);
			pauseManager.messages = messages;
			pauseManager.dim = pauseDim;
			GameObject purchase = Host.Build.Make("PurchaseInProgress", pause);
			purchase.SetActive(false);
			pauseManager.PurchaseInProgress = purchase;

			Host.Build.Make("PlayerInfoManager").AddComponent<PlayerInfoManager>();
			Host.Build.Make("OptimizationManager").AddComponent<OptimizationManager>();

			InitMusic music = Host.Build.Make("InitMusic").AddComponent<InitMusic>();
			music.audioController = Host.Build.AudioControllerAsset();
			music.controller = loading;
			music.initMusicName = "TKL War";
		}
	}
}
