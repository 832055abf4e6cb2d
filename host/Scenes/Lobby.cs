using UnityEngine;

namespace Host
{
	// What the lobby's later areas (units, upgrades, map, platform) reach when they add their panels.
	public class LobbyRefs
	{
		public GameObject root;         // UI Root (LobbyControl reads its UIRoot)
		public GameObject cam;          // the main camera (UICamera)
		public GameObject managers;     // parent of the game's managers
		public GameObject panels;       // parent of the popups that PanelManager shows
		public GameObject lobbyMenu;    // LobbyMenuControl: the unit slots and the top bar
		public GameObject topBar;       // gold, kurestal, TP, date labels and the top bar buttons
		public GameObject map;          // MapHolder/Map
		public LobbyControl lobby;
		public CalendarManager calendar;
		public SaveLoadManager saveLoad;
		public GameObject quest;        // the quest board (QuestControl)
		public GameObject recruitment;  // the recruitment list (RecruitmentListControl)
		public TrainingManager training;
		public ObjectFactoryManager factory; // achChild, achGrid, classDBChild, classDbGrid, cardPanel
	}

	// Lobby and OptimizedLobby: SaveLoadManager.Initialization loads every manager of the slot; the calendar runs the days.
	// The core holds what Initialization, the clock, the speed buttons, the pause and the quit reach; each later area
	// adds its own panels through a hook.
	public static partial class LobbyScene
	{
		static partial void BuildUnitPanels(LobbyRefs r);
		static partial void BuildUpgradePanels(LobbyRefs r);
		static partial void BuildMapPanels(LobbyRefs r);
		static partial void BuildPlatform(LobbyRefs r);
		static partial void BuildBattleEntries(LobbyRefs r);

		public static void Build()
		{
			LobbyRefs r = new LobbyRefs();
			r.root = Host.Build.UIRoot();
			r.cam = r.root.transform.Find("Camera").gameObject;
			r.managers = Host.Build.Make("Managers");
			r.panels = Host.Build.Make("Panels", r.root);
			r.lobbyMenu = Host.Build.Make("LobbyMenu", r.root);
			r.topBar = Host.Build.Make("TopBar", r.lobbyMenu);

			Core(r);

			BuildUnitPanels(r);
			BuildUpgradePanels(r);
			BuildMapPanels(r);
			BuildPlatform(r);
			BuildBattleEntries(r);
			PauseAndQuit(r);

			// PanelManager shows a queued panel only while no panel tagged Popup is up, so the panels that it queues carry
			// the tag (the dungeon and battlethon prefabs too). Not the settings panel and the class database grid: the
			// yes/no dialog and the card detail are queued over them.
			foreach (string name in new[] { "Announcement", "LeagueAnnouncement", "LeagueRanking", "LeagueAward", "MonthlyReport",
				"KingNotification", "EventLancer", "EndGame", "RateUs", "UniCharNotification", "Siege", "BlackMarket", "Quest",
				"QuestSelection", "Recruitment", "RecruitmentList", "Training", "UnitManagement", "Upgrade", "UpgradeFacility",
				"UpgradeClass", "AchievementsPanel", "PremiumBuy", "ClassDBDetail" })
				r.panels.transform.Find(name).gameObject.tag = "Popup";
		}

		// The pause screen that PauseGameManager shows when the program loses focus (PauseGameClose resumes); in the
		// settings panel the game's difficulty and the button back to the main menu through the yes/no dialog.
		static void PauseAndQuit(LobbyRefs r)
		{
			PauseGameManager pause = M<PauseGameManager>(r);
			pause.sceneType = PauseGameManager.SceneType.Lobby;
			pause.dim = Host.Build.Sprite("PauseDim", r.root).gameObject;
			pause.dim.AddComponent<TweenBackgound>();
			pause.dim.SetActive(false);
			pause.messages = Host.Build.Make("PauseMessages", r.root);
			Host.Build.Button("Resume", pause.messages).AddComponent<UISprite>();
			pause.messages.transform.Find("Resume").gameObject.AddComponent<PauseGameClose>();
			pause.messages.SetActive(false);
			pause.PurchaseInProgress = Host.Build.Make("PurchaseInProgress", r.root);
			pause.PurchaseInProgress.SetActive(false);

			GenericConfirmDialog dialog = StartMenuScene.ConfirmDialog(r.root);
			GameObject settings = r.panels.transform.Find("Settings").gameObject;
			Host.Build.Label("Difficulty", settings).gameObject.AddComponent<DifficultyDisplay>();
			GameObject toMenu = Host.Build.Button("MainMenuButton", settings);
			toMenu.AddComponent<UISprite>();
			ComfirmationButton quit = toMenu.AddComponent<ComfirmationButton>();
			quit.component = ComfirmationButton.TKLComponent.Reset;
			quit.dialog = dialog;
		}

		static T M<T>(LobbyRefs r, string name = null) where T : Component
		{
			return Host.Build.Make(name ?? typeof(T).Name, r.managers).AddComponent<T>();
		}

		// Four tiers of one upgrade line: each with its background and icon, linked to the next.
		static void UpgradeTiers(GameObject parent, string baseName, UpgradeFacilityManager.UpgradeType type)
		{
			LinkedUIButton next = null;
			for (int i = 4; i >= 1; i--)
			{
				GameObject go = Host.Build.Button(baseName + i, parent);
				Host.Build.Sprite("Background", go);
				Host.Build.Sprite("icon", go);
				LinkedUIButton b = go.AddComponent<LinkedUIButton>();
				b.upgradeType = type;
				b.isFirstButton = i == 1;
				b.isEnd = i == 4;
				if (next != null) b.nextUIButtonCollider = next.collider;
				next = b;
			}
		}

		// The five unit slots of the lobby (LobbyCharControl fills them from the roster): the slot button, its details,
		// the unlock price label, and what LobbyUnitManager shows (avatar, training icon and bar, level).
		static GameObject[] UnitSlots(LobbyRefs r, GameObject lobbyMenu)
		{
			r.training = Host.Build.Make("Training", r.panels).AddComponent<TrainingManager>();
			r.training.gameObject.AddComponent<InitPosition>();
			GameObject[] units = new GameObject[5];
			for (int i = 0; i < 5; i++)
			{
				GameObject unit = Host.Build.Make("Unit" + (i + 1), lobbyMenu);
				LobbyUnitManager m = unit.AddComponent<LobbyUnitManager>();
				m.avatar = Host.Build.Make("Avatar", unit);
				m.avatarTexture = Host.Build.Make("AvatarTexture", m.avatar);
				m.avatarTexture.AddComponent<UITexture>();
				m.childTrainIcon = Host.Build.Sprite("TrainIcon", unit).gameObject;
				m.childTrainBar = Host.Build.Make("TrainBar", unit);
				m.childTrainBar.AddComponent<UISlider>();
				m.childTrainBar.AddComponent<TrainingBarControl>();
				m.statsIncreasePopUp = PopUp("StatsIncrease", unit, TraningPopUpControl.TrainingPopUpType.StatsUp);
				m.statsExperience = Host.Build.Make("StatsExperience", unit);
				m.trainMePopUp = PopUp("TrainMe", unit, TraningPopUpControl.TrainingPopUpType.TrainMe);
				GameObject slot = Host.Build.Button("UnitSlot", unit);
				slot.AddComponent<UISprite>();
				CharacterControl c = slot.AddComponent<CharacterControl>();
				c.Training = r.training.gameObject;
				GameObject details = Host.Build.Make("Details", unit);
				Host.Build.Label("Name", details);
				m.goLevel = Host.Build.Label("Level", details).gameObject;
				c.unlock = Host.Build.Label("Unlock", unit).gameObject;
				units[i] = unit;
			}
			return units;
		}

		// A class's five skill tiers ("Skill Root"): two options (btnA, btnB; the manager reads class, tier and option
		// from the names) and the upgrade button, linked to the next tier.
		static void ClassUpgradeTiers(GameObject classRoot)
		{
			UpgradeClassButton next = null;
			for (int t = 5; t >= 1; t--)
			{
				GameObject tier = Host.Build.Make("SKILL_" + t, classRoot);
				tier.tag = "Skill Root";
				foreach (string o in new[] { "btnA", "btnB" })
				{
					GameObject b = Host.Build.Button(o, tier);
					Host.Build.Sprite("Background", b);
					Host.Build.Sprite("Checkmark", b);
					b.AddComponent<UICheckbox>().radioButtonRoot = tier.transform;
					b.AddComponent<UpgradeClassRadioButton>();
				}
				GameObject u = Host.Build.Button("UpgradeButton", tier);
				foreach (string n in new[] { "Background", "Marker", "Kurestal" })
					Host.Build.Make(n, u).AddComponent<UISlicedSprite>();
				Host.Build.Label("Cost", u);
				UpgradeClassButton ub = u.AddComponent<UpgradeClassButton>();
				ub.firstUpgrade = t == 1;
				ub.nextButton = next;
				next = ub;
			}
		}

		static GameObject PopUp(string name, GameObject parent, TraningPopUpControl.TrainingPopUpType type)
		{
			GameObject go = Host.Build.Make(name, parent);
			TraningPopUpControl p = go.AddComponent<TraningPopUpControl>();
			p.trainingPopUpType = type;
			p.statsIcon = Host.Build.Sprite("StatsIcon", go).gameObject;
			p.statsBackground = Host.Build.Sprite("StatsBackground", go).gameObject;
			p.statsValue = Host.Build.Label("StatsValue", go).gameObject;
			p.expForeground = Host.Build.Sprite("ExpForeground", go).gameObject;
			p.expShadow = Host.Build.Sprite("ExpShadow", go).gameObject;
			return go;
		}

		static void Core(LobbyRefs r)
		{
			// The loading curtain, the input blocker and the menu manager that hands the slot to SaveLoadManager.
			GameObject curtain = StartMenuScene.Curtain(r.root);
			StartMenuScene.Blocker(r.root);
			GameObject loadingPage = Host.Build.Make("LoadingPage", r.root);
			loadingPage.SetActive(false);
			MainMenuManager menu = Host.Build.Make("MainMenuManager", r.root).AddComponent<MainMenuManager>();
			menu.loadingPage = loadingPage;
			menu.loadingController = curtain;
			Host.Build.Make("PlayerInfoManager", r.managers).AddComponent<PlayerInfoManager>();

			// The map.
			GameObject mapHolder = Host.Build.Make("MapHolder");
			r.map = Host.Build.Button("Map", mapHolder);
			// The settlement that SiegeManager asks about on load (the map's other settlements come with the map).
			GameObject gladery = Host.Build.Button("Gladery", r.map);
			Host.Build.Sprite("Icon", gladery);
			gladery.AddComponent<TklEvent>();

			// The top bar: money labels, the date, the top bar buttons.
			// GoldManager reaches the unit slots through LobbyMenuControl, two levels up.
			GameObject money = Host.Build.Make("Money", r.topBar);
			GoldManager gold = money.AddComponent<GoldManager>();
			gold.gold = Host.Build.Label("Gold", money).gameObject;
			gold.kurestal = Host.Build.Label("Kurestal", money).gameObject;
			gold.tp = Host.Build.Label("TP", money).gameObject;
			gold.gold.AddComponent<GoldTweeningManager>();
			gold.kurestal.AddComponent<GoldTweeningManager>();
			gold.tp.AddComponent<GoldTweeningManager>();

			GameObject date = Host.Build.Make("Date", r.topBar);
			GameObject[] dateDisplay = new GameObject[7];
			dateDisplay[0] = Host.Build.Label("Year", date).gameObject;
			dateDisplay[1] = Host.Build.Label("Month", date).gameObject;
			dateDisplay[2] = Host.Build.Label("Week", date).gameObject;
			DateBarControl bar = Host.Build.Make("DateBar", date).AddComponent<DateBarControl>();
			bar.bar = Host.Build.Sprite("Bar", bar.gameObject);
			dateDisplay[3] = bar.gameObject;
			dateDisplay[4] = Host.Build.Label("NextLeague", date).gameObject;
			dateDisplay[5] = Host.Build.Label("Day", date).gameObject;
			// Its own text stays while a match is declared (CalendarManager writes it only for TBA, CHALLENGE and ENDLESS).
			dateDisplay[6] = Host.Build.Label("NextLeagueTop", date, "NEXT LEAGUE").gameObject;

			// The speed buttons (a checkbox each; the checked one is found by the speed in its name).
			GameObject speed = Host.Build.Make("GameSpeed", r.topBar);
			speed.AddComponent<GameSpeedRoot>();
			for (int i = 1; i <= 3; i++)
			{
				GameObject b = Host.Build.Button("Speed" + i, speed);
				b.AddComponent<UICheckbox>().radioButtonRoot = speed.transform;
				b.AddComponent<ChangeGameSpeedController>().gameSpeedValue = i;
			}

			GameObject buttons = Host.Build.Make("Buttons", r.topBar);
			Transform[] topBarButton = new Transform[6];
			string[] buttonNames = { "ManageUnitButton", "RecruitButton", "UpgradeButton", "TrainingButton", "QuestButton", "AchievementButton" };
			for (int i = 0; i < buttonNames.Length; i++)
			{
				GameObject b = Host.Build.Button(buttonNames[i], buttons);
				b.AddComponent<UIImageButton>();
				Host.Build.Sprite("Background", b);
				topBarButton[i] = b.transform;
			}
			// The count of open quests on the quest button (QuestControl shows it when the quests change).
			Host.Build.Label("AvailableQuest", buttons).gameObject.AddComponent<QuestAvailability>();

			// The game's managers that SaveLoadManager.Initialization loads.
			r.saveLoad = M<SaveLoadManager>(r);
			M<AchievementManager>(r);
			M<PlayerManager>(r);
			M<LoadLobbyChecker>(r);
			M<OptimizationManager>(r);
			Host.Build.EditorReset(M<ColorManager>(r));
			// It fills the achievement list and the class database grid once the curtain opens (their entries come with
			// those panels: blank here).
			ObjectFactoryManager factory = M<ObjectFactoryManager>(r);
			factory.achChild = new GameObject("AchChild");
			factory.achChild.SetActive(false);
			factory.achGrid = Host.Build.Make("AchievementGrid", r.panels).AddComponent<UIGrid>();
			factory.classDBChild = new GameObject("ClassDBChild");
			factory.classDBChild.SetActive(false);
			factory.classDbGrid = Host.Build.Make("ClassDBGrid", r.panels).AddComponent<UIGrid>();
			r.factory = factory;
			// LobbyCharControl takes its unit slots from the LobbyMenuControl of its parent.
			GameObject lobbyMenu = r.lobbyMenu;
			LobbyMenuControl lobbyMenuControl = lobbyMenu.AddComponent<LobbyMenuControl>();
			lobbyMenuControl.units = UnitSlots(r, lobbyMenu);
			lobbyMenuControl.topBar = r.topBar;
			LobbyCharControl chars = Host.Build.Make("LobbyCharControl", lobbyMenu).AddComponent<LobbyCharControl>();
			TklEventsManager events = M<TklEventsManager>(r);
			events.initEventGroups = new TklEventGroup[0];
			GameObject questManager = Host.Build.Make("QuestManager", r.managers);
			QuestRoyal royal = questManager.AddComponent<QuestRoyal>();
			QuestGolden golden = questManager.AddComponent<QuestGolden>();
			QuestBlades blades = questManager.AddComponent<QuestBlades>();
			QuestShadow shadow = questManager.AddComponent<QuestShadow>();
			ClassDatabaseManager classDB = M<ClassDatabaseManager>(r);
			classDB.classDBInitButton = Host.Build.Make("ClassDatabaseButton", r.managers).AddComponent<ActiveGameObjectButton>();
			classDB.classDBMapInitButton = Host.Build.Make("ClassDatabaseMapButton", r.managers).AddComponent<ActiveGameObjectButton>();
			classDB.classDBMapTutorialInitButton = Host.Build.Make("ClassDatabaseMapTutorialButton", r.managers).AddComponent<ActiveGameObjectButton>();
			// The facility upgrade tiers that UpgradeFacilityManager finds by name (its panel's costs come with the upgrades).
			UpgradeFacilityManager facilities = M<UpgradeFacilityManager>(r);
			facilities.datas = new System.Collections.Generic.List<UpgradeFacilityData>();
			facilities.adminUpgradeCosts = facilities.trainingUpgradeCosts = facilities.battleUpgradeCosts = facilities.questUpgradeCosts = new int[0];
			facilities.initButton = Host.Build.Make("UpgradeFacilityButton", r.managers).AddComponent<ActiveGameObjectButton>();
			GameObject upgradeFacility = Host.Build.Make("UpgradeFacility", r.panels);
			UpgradeTiers(upgradeFacility, "btnAdmin_", UpgradeFacilityManager.UpgradeType.ADMIN);
			UpgradeTiers(upgradeFacility, "btnTraining_", UpgradeFacilityManager.UpgradeType.TRAINING);
			UpgradeTiers(upgradeFacility, "btnQuest_", UpgradeFacilityManager.UpgradeType.QUEST);
			UpgradeTiers(upgradeFacility, "btnBattle_", UpgradeFacilityManager.UpgradeType.BATTLE);
			UpgradeClassManager classes = M<UpgradeClassManager>(r);
			GameObject upgradeClass = Host.Build.Make("UpgradeClass", r.panels);
			classes.upgradeClassUI = upgradeClass;
			classes.tabRoot = Host.Build.Make("Tabs", upgradeClass);
			foreach (string c in new[] { "ARCHER", "KNIGHT", "WARRIOR", "MAGICIAN", "ROGUE" })
				ClassUpgradeTiers(Host.Build.Make(c, upgradeClass));
			M<SiegeManager>(r);
			LeagueManager league = M<LeagueManager>(r);
			league.gameObject.AddComponent<LeagueVillage>();
			league.gameObject.AddComponent<LeagueCity>();
			league.gameObject.AddComponent<LeagueCapital>();
			league.gameObject.AddComponent<LeagueKing>();
			RecruitmentControl recruitControl = M<RecruitmentControl>(r);
			M<TutorialDataManager>(r);
			EventUniqueCharManager unique = M<EventUniqueCharManager>(r);
			unique._questRoyal = royal;
			unique._questGolden = golden;
			unique._questBlades = blades;
			unique._questShadow = shadow;
			// DungeonAchListener counts the D1-D7 medals from the dungeon progress that DungeonManager reports.
			M<DungeonManager>(r).gameObject.AddComponent<DungeonAchListener>();
			M<BattlethonManager>(r);
			M<EventLancerManager>(r);

			// The panels that the managers reach; they wait inactive until the player opens them.
			r.quest = Host.Build.Make("Quest", r.panels);
			QuestControl questControl = r.quest.AddComponent<QuestControl>();
			questControl.questManager = questManager;
			r.quest.SetActive(false);
			r.recruitment = Host.Build.Make("RecruitmentList", r.panels);
			r.recruitment.AddComponent<RecruitmentListControl>();
			r.recruitment.SetActive(false);
			r.training.gameObject.SetActive(false);
			r.saveLoad.quest = r.quest;
			r.saveLoad.recruitment = r.recruitment;
			r.saveLoad.training = r.training;
			chars._trainingManager = r.training;

			// The clock.
			r.calendar = M<CalendarManager>(r);
			r.calendar.dateDisplay = dateDisplay;
			r.calendar.gameSpeed = new float[] { 1f, 0.5f, 0.25f, 0.1f }; // seconds a day lasts at each speed (the fourth: dev mode)
			r.calendar.map = r.map;
			r.calendar.units = lobbyMenuControl.units;
			r.calendar.lobbyMenu = r.lobbyMenu;
			// The monthly report: income labels, the tip, its OK button.
			GameObject report = Host.Build.Make("MonthlyReport", r.panels);
			report.AddComponent<UIPanel>();
			report.AddComponent<InitPosition>();
			MonthlyReportManager mr = report.AddComponent<MonthlyReportManager>();
			mr.cam = r.cam;
			mr.gold = Host.Build.Label("Gold", report).gameObject;
			mr.kurestal = Host.Build.Label("Kurestal", report).gameObject;
			mr.FIGold = Host.Build.Label("FIGold", report).gameObject;
			mr.FIKurestal = Host.Build.Label("FIKurestal", report).gameObject;
			mr.TBGold = Host.Build.Label("TBGold", report).gameObject;
			mr.TBKurestal = Host.Build.Label("TBKurestal", report).gameObject;
			mr.TitleBonus = Host.Build.Label("TitleBonus", report).gameObject;
			mr.Tips = Host.Build.Label("Tips", report).gameObject;
			Host.Build.Button("OK", report);
			report.SetActive(false);
			r.calendar.monthlyReport = report;
			r.calendar.quest = r.quest;
			r.calendar.recruitmentList = r.recruitment;
			r.calendar.questManager = questManager;
			// The tutorial overlay: a new game opens on its first step; its button closes the step.
			GameObject tutorial = Host.Build.Make("TutorialManager", r.root);
			tutorial.AddComponent<TutorialManager>().tutorialLabel = Host.Build.Label("Text", tutorial);
			Host.Build.Button("OK", tutorial).AddComponent<GenericButton>();
			tutorial.SetActive(false);
			r.calendar.tutorialManager = tutorial;
			Host.Build.Make("Clouds", r.map).AddComponent<CloudManager>();

			r.lobby = Host.Build.Make("LobbyControl", r.root).AddComponent<LobbyControl>();
			r.lobby.map = mapHolder;
			r.lobby.dateDisplay = dateDisplay;
			r.lobby.topBarButton = topBarButton;
			r.lobby.cam = r.cam;
			r.lobby.layerMaskForBtn = -1;
			r.lobby.gameSpeed = r.calendar.gameSpeed;
		}
	}
}
