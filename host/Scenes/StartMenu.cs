/*
 * Builds the start menu scene in code: the UI root and its camera, the loading curtain, the menu
 * panel with its music and SFX toggles, three save slots, the difficulty panel, the credits, the
 * yes/no dialog, the new-game panels, the input blocker, and then MainMenuManager, which is wired
 * to everything built before it. InitMusic comes last and waits on the curtain's
 * LoadingController. Curtain, Blocker and ConfirmDialog are public because the lobby builder calls
 * them too, so changing them changes both scenes.
 */
using UnityEngine;

namespace Host
{
	// StartMenu: MainMenuManager raycasts by object name, so each name it compares is an object with a collider.
	public static class StartMenuScene
	{
		public static void Build()
		{
			GameObject root = Host.Build.UIRoot();
			// The camera is found by name under the root that UIRoot builds; MainMenuManager gets
			// it as the camera for its name-based raycasts.
			GameObject cam = root.transform.Find("Camera").gameObject;

			GameObject curtain = Curtain(root);
			// Curtain adds the LoadingController itself, so it is read back here for InitMusic.
			LoadingController loading = curtain.GetComponent<LoadingController>();

			// The menu.
			GameObject panel = Host.Build.Make("Panel", root);
			panel.AddComponent<UIPanel>();
			GameObject background = Host.Build.Sprite("Background", panel).gameObject;
			GameObject copyright = Host.Build.Label("Copyright", panel).gameObject;
			GameObject startGame = Host.Build.Button("StartGame", panel);
			startGame.AddComponent<UIPanel>();
			Host.Build.Sprite("Background", startGame);

			GameObject menu = Host.Build.Make("Menu", panel);
			GameObject topBar = Host.Build.Make("TopBar", panel);
			GameObject music = Host.Build.Button("Music", topBar);
			music.AddComponent<UISprite>();
			GameObject sfx = Host.Build.Button("SFX", topBar);
			sfx.AddComponent<UISprite>();

			UILabel version = Host.Build.Label("VersionNumber", menu);
			// The version label gets a collider so that MainMenuManager's raycast, which compares
			// object names, can hit it.
			version.gameObject.AddComponent<BoxCollider>();
			version.gameObject.AddComponent<DisplayVersionNumber>().versionText = version;
			Host.Build.Label("BetaVersion", menu).gameObject.AddComponent<BetaVersionManager>();

			// The three slots: a button with its background sprite, the saved date and achievements, a delete button.
			GameObject gameSlot = Host.Build.Make("GameSlot", panel);
			gameSlot.AddComponent<UIPanel>();
			GameObject[] slots = new GameObject[3];
			// For i = 0 this makes Slot1 holding GameSlot1 and DeleteSlot1; the array keeps slot
			// order and becomes MainMenuManager.individualGameSlot.
			for (int i = 0; i < 3; i++)
			{
				slots[i] = Host.Build.Make("Slot" + (i + 1), gameSlot);
				GameObject button = Host.Build.Button("GameSlot" + (i + 1), slots[i]);
				button.AddComponent<UIImageButton>();
				Host.Build.Sprite("Background", button);
				GameObject details = Host.Build.Make("Details", slots[i]);
				foreach (string n in new string[] { "Year", "Month", "Week", "Day", "Achievement" })
					Host.Build.Label(n, details);
				Host.Build.Button("DeleteSlot" + (i + 1), slots[i]).AddComponent<UISprite>();
			}

			// The difficulty panel (its contents come with the new game); its Back button returns to the slot list.
			GameObject difficulty = Host.Build.Make("DifficultyPanel", panel);
			difficulty.AddComponent<UIPanel>();
			GameObject back = Host.Build.Button("Back", difficulty);
			back.AddComponent<UISprite>();
			back.AddComponent<MainMenuChangeState>();

			GameObject close = Host.Build.Button("Close", panel);
			close.AddComponent<UISprite>();

			// Credits: the button, the scrolling content (held to pause) in a clipped panel, the close button.
			GameObject credit = Host.Build.Make("Credit", root);
			credit.AddComponent<UIPanel>();
			CreditButton creditButton = Host.Build.Button("CreditButton", menu).AddComponent<CreditButton>();
			creditButton.gameObject.AddComponent<UISprite>();
			creditButton.credit = credit;
			creditButton.blockLayer = BlockLayer.First;
			Host.Build.Button("CreditCloseButton", credit).AddComponent<CreditCloseButton>().parentGO = credit;
			GameObject dragPanel = Host.Build.Make("DragPanel", credit);
			UIPanel clip = dragPanel.AddComponent<UIPanel>();
			// The clip range is centred on the panel with a 900 by 500 view; because its last two
			// values are above zero, ScreenText treats the panel as clipped and reports the credit
			// widgets with their y offset.
			clip.clipRange = new Vector4(0f, 0f, 900f, 500f);
			GameObject content = Host.Build.Make("CreditContent", dragPanel);
			content.AddComponent<CreditManager>();
			GameObject text = Host.Build.Button("CreditText", content);
			text.AddComponent<UISprite>();
			text.AddComponent<CreditDraggingControl>();
			// The credits stay inactive until CreditButton, which holds them in its credit field,
			// opens them; CreditCloseButton gets the same object as its parent.
			credit.SetActive(false);

			GameObject loadingPage = Host.Build.Make("LoadingPage", root);
			loadingPage.SetActive(false);

			GenericConfirmDialog confirm = ConfirmDialog(root);

			// A new game: difficulty, then flag, team name and the final confirm (each panel hides itself on Start).
			NewGamePanels(root, difficulty, curtain);
			// Unlike in the lobby, where it sits under the Managers object, this PlayerInfoManager
			// has no parent.
			Host.Build.Make("PlayerInfoManager").AddComponent<PlayerInfoManager>();

			Blocker(root);

			GameObject managers = Host.Build.Make("OptimizationManager");
			managers.AddComponent<OptimizationManager>();

			MainMenuManager manager = Host.Build.Make("MainMenuManager", root).AddComponent<MainMenuManager>();
			manager.cam = cam;
			manager.startGame = startGame;
			manager.gameSlot = gameSlot;
			manager.individualGameSlot = slots;
			manager.loadingPage = loadingPage;
			manager.menu = menu;
			manager.topBar = topBar;
			manager.music = music;
			manager.sfx = sfx;
			manager.copyrightText = copyright;
			manager.material = Host.Build.Material("MainMenu");
			// An empty atlas material list, while the main menu material is loaded by name above.
			manager.atlasMaterial = new Material[0];
			manager.blockLayer = BlockLayer.First;
			manager.difficultyPanel = difficulty;
			manager.background = background;
			manager.closeButtonGO = close;
			manager.dialog = confirm;
			manager.loadingController = curtain;
			// A mask of -1 sets every bit, so the raycast sees all layers.
			manager.layerMask = -1;

			InitMusic initMusic = Host.Build.Make("InitMusic").AddComponent<InitMusic>();
			initMusic.audioController = Host.Build.AudioControllerAsset();
			initMusic.controller = loading;
			// The same "MainMenu" name picks the menu material above and the music ID here.
			initMusic.initMusicName = "MainMenu";
		}

		// The yes/no dialog: it must be active when it wakes (it hides itself until PanelManager shows it).
		public static GenericConfirmDialog ConfirmDialog(GameObject root)
		{
			GameObject dialog = Host.Build.Make("GenericConfirmDialog", root);
			dialog.AddComponent<UIPanel>();
			GenericConfirmDialog confirm = dialog.AddComponent<GenericConfirmDialog>();
			confirm.titleLabel = Host.Build.Label("Title", dialog);
			confirm.messageLabel = Host.Build.Label("Message", dialog);
			confirm.yesButton = Host.Build.Button("Yes", dialog).AddComponent<GenericButton>();
			confirm.noButton = Host.Build.Button("No", dialog).AddComponent<GenericButton>();
			return confirm;
		}

		/// <summary>
		/// Wires the new-game chain in both directions: each difficulty button points at the flag
		/// panel, the flag panel at the name panel, the name panel forward to the confirm panel and
		/// back to the flag panel, and the confirm panel back to the name panel and to the curtain
		/// for the scene change.
		/// </summary>
		static void NewGamePanels(GameObject root, GameObject difficulty, GameObject curtain)
		{
			GameObject flagGO = Host.Build.Make("FlagCustomizePanel", root);
			GameObject nameGO = Host.Build.Make("NameCustomizePanel", root);
			GameObject confirmGO = Host.Build.Make("CustomConfirmPanel", root);
			FlagCustomizePanel flag = flagGO.AddComponent<FlagCustomizePanel>();
			NameCustomizePanel name = nameGO.AddComponent<NameCustomizePanel>();
			CustomConfirmPanel confirm = confirmGO.AddComponent<CustomConfirmPanel>();

			foreach (DifficultySetting d in new[] { DifficultySetting.Normal, DifficultySetting.Hard, DifficultySetting.Insane })
			{
				// Each button is named after its enum value, so the panel gets Normal, Hard and
				// Insane.
				GameObject b = Host.Build.Button(d.ToString(), difficulty);
				b.AddComponent<UISprite>();
				DifficultyButton db = b.AddComponent<DifficultyButton>();
				db.panel = flag;
				db.difficultSetting = d;
			}

			flag.grid = Host.Build.Make("Grid", flagGO).AddComponent<UIGrid>();
			// Twenty flag buttons, PlayerFlagButton1 to PlayerFlagButton20, each with its own
			// Background and FlagIcon sprites, all laid out by one grid.
			for (int i = 1; i <= 20; i++)
			{
				PlayerFlagButton fb = Host.Build.Button("PlayerFlagButton" + i, flag.grid.gameObject).AddComponent<PlayerFlagButton>();
				fb.background = Host.Build.Sprite("Background", fb.gameObject);
				fb.flagIcon = Host.Build.Sprite("FlagIcon", fb.gameObject);
			}
			flag.flag = Host.Build.Sprite("Flag", flagGO);
			flag.panel = name;
			NextBack(flagGO);

			name.confirmPanel = confirm;
			name.flagPanel = flag;
			name.flagSprite = Host.Build.Sprite("Flag", nameGO);
			name.input = Host.Build.Button("Input", nameGO).AddComponent<UIInput>();
			NextBack(nameGO);

			confirm.namePanel = name;
			confirm.flagSprite = Host.Build.Sprite("Flag", confirmGO);
			confirm.teamNameLabel = Host.Build.Label("TeamName", confirmGO);
			confirm.difficultyIcon = Host.Build.Sprite("DifficultyIcon", confirmGO);
			confirm.difficulty = Host.Build.Label("Difficulty", confirmGO);
			confirm.loadingController = curtain;
			NextBack(confirmGO);
		}

		/// <summary>
		/// Adds a Next button and then a Back button to the panel, each with a sprite and a
		/// GenericButton.
		/// </summary>
		static void NextBack(GameObject panel)
		{
			foreach (string n in new[] { "Next", "Back" })
			{
				GameObject b = Host.Build.Button(n, panel);
				b.AddComponent<UISprite>();
				b.AddComponent<GenericButton>();
			}
		}

		// The loading curtain: walls and a dim that open when the scene starts and close before the next scene.
		public static GameObject Curtain(GameObject root)
		{
			GameObject curtain = Host.Build.Make("LoadingController", root);
			LoadingController loading = curtain.AddComponent<LoadingController>();
			UISprite dimSprite = Host.Build.Sprite("Dim", curtain);
			dimSprite.gameObject.AddComponent<BoxCollider>();
			// The dim starts fully opaque and fades to clear; its collider catches input while it
			// still covers the screen.
			TweenAlpha dim = Host.Build.Tween<TweenAlpha>(dimSprite.gameObject);
			dim.from = 1f;
			dim.to = 0f;
			loading.dim = dim;
			// The top wall slides 400 units up and the bottom wall 400 units down from the centre,
			// which opens the curtain; the tween order here is the order in which
			// LoadingController receives them.
			loading.tweeners = new UITweener[] { Wall("WallTop", curtain, 400f), Wall("WallBottom", curtain, -400f) };
			loading.material = Host.Build.Material("LoadingWall");
			return curtain;
		}

		// The input blocker behind popups: two layers with a collider and a tween each, and the dim background.
		public static void Blocker(GameObject root)
		{
			GameObject blocker = Host.Build.Make("BlockInputController", root);
			BlockInputControllerV2 block = blocker.AddComponent<BlockInputControllerV2>();
			// The controller's root is its own object, and the two layers keep their order in the
			// array: BlockInput1 first, then BlockInput2.
			block.root = blocker;
			block.blockInputGOs = new GameObject[] { BlockLayerObject("BlockInput1", blocker), BlockLayerObject("BlockInput2", blocker) };
			Host.Build.Make("DimBackground", blocker);
		}

		static UITweener Wall(string name, GameObject parent, float y)
		{
			GameObject wall = Host.Build.Make(name, parent);
			wall.AddComponent<UISprite>();
			// The wall starts at its parent's origin and moves only along y, to the given offset.
			TweenPosition t = Host.Build.Tween<TweenPosition>(wall);
			t.from = Vector3.zero;
			t.to = new Vector3(0f, y, 0f);
			return t;
		}

		static GameObject BlockLayerObject(string name, GameObject parent)
		{
			GameObject go = Host.Build.Button(name, parent);
			go.AddComponent<UISprite>();
			// Each block layer fades in from clear to opaque when its tween plays.
			TweenAlpha t = Host.Build.Tween<TweenAlpha>(go);
			t.from = 0f;
			t.to = 1f;
			return go;
		}
	}
}
