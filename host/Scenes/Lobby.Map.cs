using UnityEngine;

namespace Host
{
	// The lobby's map and its panels: settlements and the siege popup, the quest board and its pages, the league
	// screens, dungeon markers and the dungeon panel (Resources), the battlethon panel (Resources), map events and
	// their windows, the tutorial overlay, rate us and the social links, the intro movie's dim. Only what the
	// game's code reads: names it raycasts or finds, serialized references, blank objects where one must exist.
	public static partial class LobbyScene
	{
		public const string DungeonPanelPrefab = "LobbyExtraContents/DungeonPanel";
		public const string BattlethonPrefab = "LobbyExtraContents/Battlethon";
		const string PageIndicatorPrefab = "Host/Map/PageIndicator";
		const string CurrentMatchPrefab = "Host/Map/CurrentMatch";
		const string MatchResultPrefab = "Host/Map/MatchResult";

		// The panels other areas (the battle) reach: set while the lobby is built.
		public static GameObject QuestBoard, QuestSelection, SiegePopupPanel, Announcement, LeagueAnnouncement,
			LeagueRanking, LeagueAward, UniCharNotification, EventLancer, KingNotification, TutorialOverlay;

		static partial void BuildMapPanels(LobbyRefs r)
		{
			RegisterMapPrefabs();
			GameObject root = r.root;
			GameObject cam = r.cam;

			BuildQuestPanels(r, root, cam);
			BuildSettlements(r, root);
			BuildLeaguePanels(r, root, cam);
			BuildDungeonMarkers(r);
			BuildEvents(r, root, cam);
			BuildTutorial(r, root);
			BuildRateUsAndSocial(r, root);
			BuildVideoBackground(r, root);
		}

		static void RegisterMapPrefabs()
		{
			EngineHost.RegisterResource(PageIndicatorPrefab, () =>
			{
				GameObject go = new GameObject("PageIndicator");
				go.AddComponent<UISprite>();
				return go;
			});
			EngineHost.RegisterResource(CurrentMatchPrefab, () =>
			{
				GameObject go = new GameObject("CurrentMatch");
				Build.Sprite("Background", go);
				return go;
			});
			EngineHost.RegisterResource(MatchResultPrefab, () =>
			{
				GameObject go = new GameObject("MatchResult");
				go.AddComponent<UISprite>();
				return go;
			});
			EngineHost.RegisterResource(DungeonPanelPrefab, MakeDungeonPanel);
			EngineHost.RegisterResource(BattlethonPrefab, MakeBattlethonPanel);
		}

		static Transform Prefab(string path)
		{
			return ((GameObject)Resources.Load(path, typeof(GameObject))).transform;
		}

		static GameObject Panel(string name, GameObject parent)
		{
			GameObject go = Build.Make(name, parent);
			go.AddComponent<UIPanel>();
			go.AddComponent<InitPosition>();
			return go;
		}

		static GameObject Labelled(string name, GameObject parent, string text = "")
		{
			return Build.Label(name, parent, text).gameObject;
		}

		static GameObject SpriteButton(string name, GameObject parent)
		{
			GameObject go = Build.Button(name, parent);
			go.AddComponent<UISprite>();
			return go;
		}

		static GameObject[] Sprites(string prefix, GameObject parent, int count)
		{
			GameObject[] gos = new GameObject[count];
			for (int i = 0; i < count; i++)
				gos[i] = Build.Sprite(prefix + (i + 1), parent).gameObject;
			return gos;
		}

		// --- Job 27: the quest board (QuestControl raycasts the faction names) and a faction's pages (QuestManager).
		static void BuildQuestPanels(LobbyRefs r, GameObject root, GameObject cam)
		{
			// The four faction components on the object that QuestManager.GetQuestReputation finds by name.
			GameObject factions = GameObject.Find("QuestManager");
			if (factions == null)
			{
				factions = Build.Make("QuestManager", root);
				factions.AddComponent<QuestRoyal>();
				factions.AddComponent<QuestGolden>();
				factions.AddComponent<QuestBlades>();
				factions.AddComponent<QuestShadow>();
			}

			GameObject board = Panel("Quest", root);
			QuestControl control = board.AddComponent<QuestControl>();
			control.cam = cam;
			control.questManager = factions;
			control.blockLayer = BlockLayer.First;
			control.royal = Faction("RoyalContingent", board);
			control.golden = Faction("GoldenScale", board);
			control.blades = Faction("BladesOfGlory", board);
			control.shadow = Faction("ShadowCorps", board);
			SpriteButton("Exit", board);

			GameObject selection = Panel("QuestSelection", root);
			QuestManager pages = selection.AddComponent<QuestManager>();
			pages.cam = cam;
			pages.lobby = r.lobby.gameObject;
			pages.quesMenu = board;
			pages.blockLayer = BlockLayer.First;
			pages.goQuest = Build.Sprite("QuestIcon", selection).gameObject;
			pages.goQuestFactionName = Labelled("FactionName", selection);
			pages.goGeneral = Labelled("General", selection);
			GameObject reputation = Build.Make("Reputation", selection);
			pages.goReputation = Build.Sprite("ReputationIcon", reputation).gameObject;
			pages.goReputationPoints = Labelled("ReputationPoints", reputation);
			pages.goGold = Labelled("Gold", selection);
			pages.goKurestal = Labelled("Kurestal", selection);
			pages.goTime = Labelled("Time", selection);
			pages.dialogue = Labelled("Dialogue", selection);
			GameObject stars = Build.Make("Difficulty", selection);
			pages.goDifficulty = Sprites("Star", stars, 5);
			GameObject engage = Build.Button("Engage", selection);
			engage.AddComponent<UIButton>();
			Build.Label("Label", engage, "ENGAGE");
			Build.Make("Background", engage).AddComponent<UISlicedSprite>();
			pages.engage = engage;
			pages.back = SpriteButton("Back", selection);
			GameObject pageControl = Build.Make("PageControl", selection);
			SpriteButton("Next", pageControl);
			SpriteButton("Previous", pageControl);
			pages.pageControl = pageControl;
			pages.pageParent = Build.Make("Pages", selection);
			pages.pageIndicator = Prefab(PageIndicatorPrefab);
			GameObject disable = Build.Make("DisableQuest", selection);
			Build.Label("DisableMsg", disable);
			Build.Sprite("DimBackgroundFront", disable);
			disable.SetActive(false);
			pages.disableQues = disable;

			control.quesMenu = board;
			control.quesSelection = selection;
			selection.SetActive(false);
			board.SetActive(false);

			r.saveLoad.quest = board;
			r.calendar.quest = board;
			r.calendar.questManager = factions;
			if (r.lobby.topBarMenu != null && r.lobby.topBarMenu.Length > 4) r.lobby.topBarMenu[4] = board;
			QuestBoard = board;
			QuestSelection = selection;
		}

		// A faction button: [0] its banner, [1] its details, [2] reputation, [3] open quests, [4] what shows only
		// while unlocked, [5] the background, [6] the image button.
		static GameObject[] Faction(string name, GameObject board)
		{
			GameObject button = Build.Button(name, board);
			UIImageButton image = button.AddComponent<UIImageButton>();
			GameObject[] parts = new GameObject[7];
			parts[5] = Build.Sprite("Background", button).gameObject;
			image.target = parts[5].GetComponent<UISprite>();
			parts[0] = Build.Sprite("Banner", button).gameObject;
			parts[1] = Build.Sprite("Details", button).gameObject;
			parts[4] = Build.Make("Info", button);
			parts[2] = Build.Sprite("Reputation", parts[4]).gameObject;
			parts[3] = Labelled("OpenQuests", parts[4]);
			parts[6] = button;
			return parts;
		}

		// --- Job 28: settlements on the map (TklEvent in TklEventGroups, BuildingButton) and the siege popup.
		static readonly string[][] SettlementGroups =
		{
			new[] { "Hilltown Hamlet", "Luogh Village" },
			new[] { "Jainesmire", "Tevmont", "Hollorim" },
			new[] { "Kettsford Village", "Bartarium", "Drogus", "Gladery" },
			new[] { "Cheviot", "Lundene", "Jemsworth" },
			new[] { "Aldor" },
		};

		static void BuildSettlements(LobbyRefs r, GameObject root)
		{
			GameObject popup = BuildSiegePopup(root);
			GameObject settlements = Build.Make("Settlements", r.map);
			TklEventGroup[] groups = new TklEventGroup[SettlementGroups.Length];
			for (int g = 0; g < groups.Length; g++)
			{
				GameObject groupGO = Build.Make("Group" + (g + 1), settlements);
				groups[g] = groupGO.AddComponent<TklEventGroup>();
				foreach (string name in SettlementGroups[g])
					Settlement(name, groupGO, popup);
			}
			for (int g = 0; g < groups.Length; g++)
				groups[g].nextGroups = g + 1 < groups.Length ? new[] { groups[g + 1] } : new TklEventGroup[0];

			GameObject managers = Build.Make("TklEventsManager", root);
			TklEventsManager events = managers.AddComponent<TklEventsManager>();
			events.initEventGroups = new[] { groups[0] };
			events.monthlyReportManager = Object.FindObjectOfType(typeof(MonthlyReportManager)) as MonthlyReportManager;

			// The siege countdown over a besieged settlement.
			GameObject indicator = Build.Make("SiegeIndicator", root);
			indicator.AddComponent<IndicatorController>().countDownLabel = Build.Label("CountDown", indicator);

			SiegePopupPanel = popup;
		}

		static void Settlement(string name, GameObject group, GameObject popup)
		{
			GameObject go = Build.Button(name, group);
			go.AddComponent<UIButton>();
			Build.Sprite("Icon", go);
			TklEvent tkl = go.AddComponent<TklEvent>();
			SiegeBuildingType type = SiegeBuildingHelper.GetSiegeBuildingType(name);
			Build.Set(tkl, "capturedIconName", type == SiegeBuildingType.City ? "map_icon_settlement_city"
				: type == SiegeBuildingType.Town ? "map_icon_settlement_town" : "map_icon_settlement_village");
			go.AddComponent<BuildingButton>().siegePopUp = popup;
			go.AddComponent<SiegeData>();
			Reward reward = new Reward();
			reward.gold = type == SiegeBuildingType.City ? 300 : type == SiegeBuildingType.Town ? 200 : 100;
			reward.kurestal = type == SiegeBuildingType.City ? 2 : type == SiegeBuildingType.Town ? 1 : 0;
			reward.trainingPoint = type == SiegeBuildingType.City ? 2 : 1;
			go.AddComponent<MonthlyReward>().reward = reward;
		}

		static GameObject BuildSiegePopup(GameObject root)
		{
			// SiegePopup.Start hides it: it starts active.
			GameObject popup = Panel("Siege", root);
			SiegePopup siege = popup.AddComponent<SiegePopup>();
			foreach (string n in new[] { "Header Label", "SiegeTitleValue", "DifficultyValue", "RoleValue", "SiegeCostValue",
				"TimeRequiredValue", "MoneyValue", "FlagValue", "CrystalValue" })
				Build.Label(n, popup);
			siege.siegeIcon = Build.Sprite("SiegeIcon", popup);
			GameObject stars = Build.Make("Difficulty", popup);
			siege.difficultyStars = new UISprite[5];
			for (int i = 0; i < 5; i++) siege.difficultyStars[i] = Build.Sprite("Star" + (i + 1), stars);
			GameObject engage = Build.Button("EngageSiege", popup);
			engage.AddComponent<UIButton>();
			engage.AddComponent<EngageButton>();
			Build.Label("EngageSiegeLabel", engage, "ENGAGE");
			Build.Label("EngageSiegeCostValue", engage);
			Build.Sprite("MoneyIcon", engage);
			GameObject disable = Build.Make("DisableSiege", popup);
			Build.Label("DisableMsg", disable, "There aren't many days left till your next league battle.");
			siege.disableGameObjects = disable;
			GameObject close = SpriteButton("CloseSiege", popup);
			close.AddComponent<ClosePopup>().root = popup;
			return popup;
		}

		// --- Job 29: the league screens (CalendarManager opens them; LobbyControl's NextLeague opens the announcement).
		static void BuildLeaguePanels(LobbyRefs r, GameObject root, GameObject cam)
		{
			// The next opponent (AnnouncementManager).
			GameObject ann = Panel("Announcement", root);
			AnnouncementManager am = ann.AddComponent<AnnouncementManager>();
			am.cam = cam;
			am.lobbyMenu = r.lobby.gameObject;
			am.blockLayer = BlockLayer.First;
			am.childLeague = Labelled("League", ann);
			am.childEnemy = Side("Enemy", ann);
			am.childPlayer = Side("Player", ann);
			Build.Sprite("FlagIcon", am.childPlayer);
			am.leagueLogo = Build.Sprite("LeagueLogo", ann).gameObject;
			am.exit = SpriteButton("ExitAnnouncement", ann);
			am.titleBar = Build.Make("Title", ann);
			Build.Sprite("TitleBar", am.titleBar);
			am.ok = Build.Make("OKButton", ann);
			Build.Label("OK", am.ok, "OK").gameObject.AddComponent<BoxCollider>();
			am.bottomBar = Build.Make("BottomBar", ann);
			am.connector = Build.Make("Connector", ann);
			am.childMatch = Build.Make("Matches", ann);
			GameObject pointer = Build.Make("MatchPointer", am.childMatch);
			Build.Label("MatchPointer", pointer);
			am.prefabCurrMatch = Prefab(CurrentMatchPrefab);
			am.prefabMatchResult = Prefab(MatchResultPrefab);
			ann.SetActive(false);

			// The league announcement (LeagueAnnouncementManager) with its pages.
			GameObject la = Panel("LeagueAnnouncement", root);
			LeagueAnnouncementManager lam = la.AddComponent<LeagueAnnouncementManager>();
			lam.cam = cam;
			lam.blockLayer = BlockLayer.First;
			lam.leagueInfo = Build.Make("LeagueInfo", la);
			lam.year = Labelled("Year", lam.leagueInfo);
			lam.month = Labelled("Month", lam.leagueInfo);
			lam.week = Labelled("Week", lam.leagueInfo);
			lam.day = Labelled("Day", lam.leagueInfo);
			lam.battleDays = Labelled("BattleDays", lam.leagueInfo);
			lam.leagueTitle = Labelled("LeagueTitle", lam.leagueInfo);
			lam.league = Build.Sprite("League", lam.leagueInfo).gameObject;
			lam.leagueLogo = Build.Sprite("LeagueLogo", lam.leagueInfo).gameObject;
			lam.reward = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				GameObject place = Build.Make("Reward" + (i + 1), lam.leagueInfo);
				Build.Label("Gold", place);
				Build.Label("Kurestal", place);
				Build.Sprite("MinRank", place).gameObject.AddComponent<DisableControl>();
				Build.Sprite("Plus2", place).gameObject.AddComponent<DisableControl>();
				lam.reward[i] = place;
			}
			lam.titleBar = Build.Make("Title", la);
			SpriteButton("OK", la);
			GameObject bar = Build.Make("BottomBar", la);
			SpriteButton("NextLeagueAnmt", bar);
			SpriteButton("PreviousLeagueAnmt", bar);
			SpriteButton("Exit", bar);
			lam.pageParent = Build.Make("Pages", bar);
			lam.pageIndicator = Prefab(PageIndicatorPrefab);
			lam.pageSprite = "uui_page_radiobutton_hole";
			lam.currentPageSprite = "uui_page_radiobutton_selection";
			lam.announcement = ann;
			la.SetActive(false);

			// The ranking table (RankingManager).
			GameObject rk = Panel("LeagueRanking", root);
			RankingManager rm = rk.AddComponent<RankingManager>();
			rm.cam = cam;
			rm.blockLayer = BlockLayer.First;
			rm.titleBar = Build.Make("Title", rk);
			rm.title = Labelled("RankingTitle", rm.titleBar);
			rm.OK = SpriteButton("OK", rk);
			SpriteButton("Next", rk);
			SpriteButton("Previous", rk);
			SpriteButton("Exit", rk);
			rm.pageParent = Build.Make("Pages", rk);
			rm.pageIndicator = Prefab(PageIndicatorPrefab);
			rm.rankMngHeight = 40f;
			rm.rankMng = new Transform[5];
			for (int i = 0; i < rm.rankMng.Length; i++)
			{
				GameObject row = Build.Make("Row" + (i + 1), rk);
				Build.Sprite("RankDivider", row);
				foreach (string n in new[] { "Rank", "Name", "Win", "Loss", "Rating" })
					Build.Label(n, row);
				rm.rankMng[i] = row.transform;
			}
			rk.SetActive(false);
			lam.leagueRanking = rk;

			// The league's end (LeagueRewardManager).
			GameObject aw = Panel("LeagueAward", root);
			LeagueRewardManager lrm = aw.AddComponent<LeagueRewardManager>();
			lrm.cam = cam;
			lrm.blockLayer = BlockLayer.First;
			lrm.league = Build.Sprite("League", aw).gameObject;
			lrm.leagueLogo = Build.Sprite("LeagueLogo", aw).gameObject;
			lrm.rankLogo = Build.Sprite("RankLogo", aw).gameObject;
			lrm.rank = Labelled("Rank", aw);
			lrm.gold = Labelled("Gold", aw);
			lrm.kurestal = Labelled("Kurestal", aw);
			lrm.result = Labelled("Result", aw);
			lrm.resultTick = Build.Sprite("ResultTick", aw).gameObject;
			lrm.nextLeagueLogo = Build.Sprite("NextLeagueLogo", aw).gameObject;
			lrm.nextLeague = Labelled("NextLeague", aw);
			SpriteButton("OK", aw);
			aw.SetActive(false);

			r.calendar.annoucement = ann;
			r.calendar.leagueAnnoucement = la;
			r.calendar.leagueRanking = rk;
			r.calendar.leagueAward = aw;
			if (r.lobby.topBarMenu != null && r.lobby.topBarMenu.Length > 3) r.lobby.topBarMenu[3] = la;
			Announcement = ann;
			LeagueAnnouncement = la;
			LeagueRanking = rk;
			LeagueAward = aw;
		}

		static GameObject Side(string name, GameObject parent)
		{
			GameObject side = Build.Make(name, parent);
			Build.Label("General", side);
			Build.Label("Rank", side);
			Build.Label("Ranking", side);
			return side;
		}

		// --- Job 31: dungeon markers on the map (DungeonInit, DungeonToolTipButton) and the dungeon panel prefab.
		static void BuildDungeonMarkers(LobbyRefs r)
		{
			GameObject dungeons = Build.Make("Dungeons", r.map);
			DungeonInit.DungeonConditionToUnlock[] conditions = (DungeonInit.DungeonConditionToUnlock[])
				System.Enum.GetValues(typeof(DungeonInit.DungeonConditionToUnlock));
			for (int i = 0; i < conditions.Length; i++)
			{
				GameObject marker = Build.Button("Dungeon" + (i + 1), dungeons);
				Build.Sprite("Icon", marker);
				DungeonInit init = marker.AddComponent<DungeonInit>();
				init.condition = conditions[i];
				init.dungeonMapType = (DungeonMap.MapType)i;
				init.saveLoadManager = r.saveLoad;
				init.endGameControl = Object.FindObjectOfType(typeof(EndGameControl)) as EndGameControl;
				init.completeKingNotification = Build.Make("CompleteKing", marker);
				marker.AddComponent<DungeonToolTipButton>().limitWidth = 300;
			}
		}

		static Object MakeDungeonPanel()
		{
			GameObject go = new GameObject("DungeonPanel");
			go.AddComponent<UIPanel>();
			DungeonPanel panel = go.AddComponent<DungeonPanel>();
			panel.dungeonHeaderTitle = Build.Label("Header", go);
			GameObject close = SpriteButton("CloseDungeon", go);
			close.AddComponent<ClosePopup>().root = go;

			// The first page: the dungeon, its boss and the way in.
			GameObject init = Build.Make("InitPanel", go);
			DungeonInitPanel ip = init.AddComponent<DungeonInitPanel>();
			ip.bossIcon = Build.Sprite("BossIcon", init);
			ip.bigBossIcon = Build.Sprite("BigBossIcon", init);
			ip.bigBossRay = Build.Sprite("BigBossRay", init);
			ip.title = Build.Label("Title", init);
			ip.bossDesc = Build.Label("BossDesc", init);
			ip.desc = Build.Label("Desc", init);
			ip.dungeonSprite = Build.Sprite("DungeonSprite", init);
			GameObject starsGO = Build.Make("Difficulty", init);
			DifficultyStarIndicator stars = starsGO.AddComponent<DifficultyStarIndicator>();
			stars.stars = new UISprite[5];
			for (int i = 0; i < 5; i++) stars.stars[i] = Build.Sprite("Star" + (i + 1), starsGO);
			stars.activated = "ui_quest_questinfo_info_diff_star_on";
			stars.deactivated = "ui_quest_questinfo_info_diff_star_off";
			ip.difficultyStarIndicator = stars;
			GameObject mapGO = Build.Make("DungeonMap", init);
			DungeonMap map = mapGO.AddComponent<DungeonMap>();
			map.mapPieces = new UISprite[9];
			UIAtlas pieces = (UIAtlas)Resources.Load("Host/Map/DungeonPieces", typeof(UIAtlas));
			for (int i = 0; i < 9; i++)
			{
				map.mapPieces[i] = Build.Sprite("MapPiece" + (i + 1), mapGO);
				map.mapPieces[i].atlas = pieces;
			}
			ip.dungeonMap = map;
			GameObject explore = Build.Button("Explore", init);
			explore.AddComponent<UISprite>();
			ChangeDungeonPanelState change = explore.AddComponent<ChangeDungeonPanelState>();
			change.panelState = DungeonPanel.PanelState.Exploring;
			change.buttonLabel = Build.Label("Label", explore, "EXPLORE");
			GameObject locked = Build.Make("Locked", explore);
			change.disableGO = locked;
			change.reputationIcon = Build.Sprite("ReputationIcon", locked);
			change.disableMessage = Build.Label("DisableMessage", locked);
			ip.initRelatedGOs = new[] { explore };
			ip.finishedRelatedGOs = new[] { Labelled("Conquered", init, "CONQUERED") };
			panel.initAndFinishedPanel = ip;

			// The rooms and the room's fight button.
			GameObject rooms = Build.Make("ExploringPanel", go);
			DungeonExploringPanel ep = rooms.AddComponent<DungeonExploringPanel>();
			System.Collections.Generic.List<DungeonEvent> all = new System.Collections.Generic.List<DungeonEvent>();
			GameObject[] layouts = new GameObject[4];
			string[] names = { "ThreeRoom", "FourRoom", "FiveRoom", "SixRoom" };
			for (int l = 0; l < 4; l++)
			{
				layouts[l] = Build.Make(names[l], rooms);
				RoomController rc = layouts[l].AddComponent<RoomController>();
				rc.dungeonEvents = new DungeonEvent[l + 3];
				for (int i = 0; i < l + 3; i++)
				{
					GameObject room = Build.Button("Room" + (i + 1), layouts[l]);
					DungeonEvent de = room.AddComponent<DungeonEvent>();
					de.roomState = Build.Sprite("RoomState", room);
					de.arrow = Build.Sprite("Arrow", room);
					de.checkMark = Build.Sprite("Graphic", room);
					de.roomSprite = Build.Sprite("RoomSprite", room);
					de.root = layouts[l];
					rc.dungeonEvents[i] = de;
					all.Add(de);
				}
			}
			ep.threeRoom = layouts[0];
			ep.fourRoom = layouts[1];
			ep.fiveRoom = layouts[2];
			ep.sixRoom = layouts[3];
			ep.dungeonEvents = all.ToArray();
			GameObject fight = Build.Button("Fight", rooms);
			DungeonSiegeButton dsb = fight.AddComponent<DungeonSiegeButton>();
			dsb.dungeonEvents = all.ToArray();
			dsb.uiSprites = new[] { fight.AddComponent<UISprite>() };
			dsb.labels = new[] { Build.Label("Label", fight, "FIGHT") };
			dsb.kurestalValue = Build.Label("KurestalValue", rooms);
			dsb.goldValue = Build.Label("GoldValue", rooms);
			dsb.dayRequiredValue = Build.Label("DayRequiredValue", rooms);
			dsb.matchTitle = Build.Label("MatchTitle", rooms);
			dsb.matchDesc = Build.Label("MatchDesc", rooms);
			dsb.disablePanel = Build.Make("DisableFight", rooms);
			Build.Label("DisableMsg", dsb.disablePanel, "There aren't many days left till your next league battle.");
			panel.exploringPanel = ep;
			return go;
		}

		// --- Job 32: the battlethon panel prefab; its icon on the map (LoadLobbyChecker's BattlethonIcon).
		static Object MakeBattlethonPanel()
		{
			GameObject go = new GameObject("Battlethon");
			go.AddComponent<UIPanel>();
			BattlethonPanel panel = go.AddComponent<BattlethonPanel>();
			panel.rightPanel = Build.Make("RightPanel", go);
			panel.initRightPanel = Build.Make("InitRightPanel", go);
			GameObject countGO = Build.Make("BattleCount", panel.rightPanel);
			panel.battleCount = countGO.AddComponent<BattleCount>();
			panel.title = Build.Label("Title", panel.rightPanel);
			panel.description = Build.Label("Description", panel.rightPanel);
			panel.bestRecord = Build.Label("BestRecord", go);
			panel.goldValue = Build.Label("GoldValue", panel.rightPanel);
			panel.kurestalValue = Build.Label("KurestalValue", panel.rightPanel);
			panel.matchNumber = Build.Label("MatchNumber", go);
			panel.initAndWinBottomBar = Build.Make("InitAndWinBottomBar", go);
			GameObject engage = Build.Button("BattlethonEngage", panel.initAndWinBottomBar);
			panel.engageButton = engage.AddComponent<BattlethonEngageButton>();
			panel.engageLabel = Build.Label("Label", engage);
			panel.lostBar = Build.Make("LostBar", go);
			panel.battlethonLogo = Build.Sprite("BattlethonLogo", go);
			panel.greenLight = Build.Sprite("GreenLight", go);
			panel.ribbon = Build.Sprite("Ribbon", go);
			GameObject close = SpriteButton("CloseBattlethon", go);
			GameObject collect = SpriteButton("Collect", panel.lostBar);
			panel.genericCloseButtons = new[] { close.AddComponent<GenericButton>(), collect.AddComponent<GenericButton>() };
			panel.atlasMaterial = Build.Material("Battlethon");
			return go;
		}

		// --- Job 33: map events (EventUniqueCharManager's markers, EventButtonControl) and their windows.
		static void BuildEvents(LobbyRefs r, GameObject root, GameObject cam)
		{
			// The notice of a unique character, a siege on a held settlement, an opened dungeon.
			GameObject notice = Panel("UniCharNotification", root);
			UniCharNotControl unc = notice.AddComponent<UniCharNotControl>();
			unc.cam = cam;
			unc.blockLayer = BlockLayer.First;
			unc.title = Labelled("Title", notice);
			unc.location = Labelled("Location", notice);
			unc.details = Labelled("Details", notice);
			SpriteButton("OK", notice);
			SpriteButton("Exit", notice);
			notice.SetActive(false);
			UniCharNotification = notice;

			// The Lancer or Spearman choice and the King's challenge (EventLancerControl).
			EventLancer = EventWindow("EventLancer", root, cam, EventLancerControl.eventType.LancerSpearman);
			SpriteButton("Lancer", EventLancer);
			SpriteButton("Spearman", EventLancer);
			KingNotification = EventWindow("KingNotification", root, cam, EventLancerControl.eventType.King);
			EventLancerControl king = KingNotification.GetComponent<EventLancerControl>();
			GameObject before = Build.Make("BeforeBattle", KingNotification);
			SpriteButton("BackKing", before);
			SpriteButton("ProceedKing", before);
			GameObject after = Build.Make("AfterBattle", KingNotification);
			SpriteButton("Continue", after);
			king.goBeforeKingBattle = new[] { before };
			king.goAfterKingBattle = new[] { after };
			r.lobby.eventLancer = EventLancer;
			r.calendar.kingNotification = KingNotification;

			// The markers on the map; EventUniqueCharManager shows and hides them.
			GameObject events = Build.Make("Events", r.map);
			EventUniqueCharManager ucm = Object.FindObjectOfType(typeof(EventUniqueCharManager)) as EventUniqueCharManager;
			if (ucm == null) ucm = Build.Make("EventUniqueCharManager", root).AddComponent<EventUniqueCharManager>();
			GameObject blackMarket = GameObject.Find("BlackMarket");
			GameObject quest = QuestBoard;
			ucm.uniCharLancer = Marker("UniCharLancer", events, EventTypes.Lancer, notice, blackMarket, quest);
			ucm.uniCharSpearman = Marker("UniCharSpearman", events, EventTypes.Spearman, notice, blackMarket, quest);
			ucm.uniCharSage = Marker("UniCharSage", events, EventTypes.Sage, notice, blackMarket, quest);
			ucm.uniCharCleric = Marker("UniCharCleric", events, EventTypes.Cleric, notice, blackMarket, quest);
			ucm.uniCharRanger = Marker("UniCharRanger", events, EventTypes.Ranger, notice, blackMarket, quest);
			ucm.uniCharHunter = Marker("UniCharHunter", events, EventTypes.Hunter, notice, blackMarket, quest);
			ucm.uniCharThief = Marker("UniCharThief", events, EventTypes.Thief, notice, blackMarket, quest);
			ucm.kingsFight = Marker("KingsFight", events, EventTypes.King, KingNotification, blackMarket, quest);
			ucm.BlackMarketGoldenScale = Marker("BlackMarketGoldenScale", events, EventTypes.BlackMarket, notice, blackMarket, quest);
			ucm.BlackMarketGoldenScale.GetComponent<EventButtonControl>().blackMarketFaction = BlackMarketFaction.GoldenScale;
			ucm.BlackMarketShadowCorps = Marker("BlackMarketShadowCorps", events, EventTypes.BlackMarket, notice, blackMarket, quest);
			ucm.BlackMarketShadowCorps.GetComponent<EventButtonControl>().blackMarketFaction = BlackMarketFaction.ShadowCorps;
			ucm.uniBossBattleMage = Marker("UniBossBattleMage", events, EventTypes.BattleMage, notice, blackMarket, quest);
			ucm.uniBossChampion = Marker("UniBossChampion", events, EventTypes.Champion, notice, blackMarket, quest);
			ucm.uniBossJavelineer = Marker("UniBossJavelineer", events, EventTypes.Javelineen, notice, blackMarket, quest);
			ucm.uniBossPhantom = Marker("UniBossPhantom", events, EventTypes.Phantom, notice, blackMarket, quest);
			ucm.uniBossRoyalGuard = Marker("UniBossRoyalGuard", events, EventTypes.RoyalGuard, notice, blackMarket, quest);
			ucm.uniAndroidGuy = Marker("UniAndroidGuy", events, EventTypes.AndroidGuy, notice, blackMarket, quest);
			ucm.questEvent = Marker("QuestEvent", events, EventTypes.QuestEvent, notice, blackMarket, quest);
			GameObject kingBuilding = Build.Make("KingBuilding", r.map);
			Build.Sprite("Background", kingBuilding);
			ucm.kingBuilding = kingBuilding.transform;
			GameObject factions = GameObject.Find("QuestManager");
			ucm._questRoyal = factions.GetComponent<QuestRoyal>();
			ucm._questGolden = factions.GetComponent<QuestGolden>();
			ucm._questBlades = factions.GetComponent<QuestBlades>();
			ucm._questShadow = factions.GetComponent<QuestShadow>();

			// The Lancer or Spearman tournament marker (EventLancerManager shows it in its month).
			GameObject lancerMarker = Build.Button("LancerSpearmanButton", events);
			lancerMarker.AddComponent<UISprite>();
			lancerMarker.SetActive(false);
			EventLancerManager elm = Object.FindObjectOfType(typeof(EventLancerManager)) as EventLancerManager;
			if (elm == null) elm = Build.Make("EventLancerManager", root).AddComponent<EventLancerManager>();
			elm.eventLancerSpearman = lancerMarker;

			MapTweeningManager tweening = r.map.GetComponent<MapTweeningManager>();
			if (tweening == null)
			{
				tweening = r.map.AddComponent<MapTweeningManager>();
				tweening.loadingController = r.loading;
			}
		}

		static GameObject EventWindow(string name, GameObject root, GameObject cam, EventLancerControl.eventType type)
		{
			GameObject window = Panel(name, root);
			EventLancerControl control = window.AddComponent<EventLancerControl>();
			control.eType = type;
			control.cam = cam;
			control.blockLayer = BlockLayer.First;
			control.endGame = Object.FindObjectOfType(typeof(EndGameControl)) is EndGameControl end ? end.gameObject : Build.Make("EndGame", root);
			Build.Make("Event", window).AddComponent<UITexture>();
			Build.Sprite("EventSprite", window);
			SpriteButton("Exit", window);
			window.SetActive(false);
			return window;
		}

		static GameObject Marker(string name, GameObject parent, EventTypes type, GameObject notice, GameObject blackMarket, GameObject quest)
		{
			GameObject go = Build.Button(name, parent);
			go.tag = "Event";
			go.AddComponent<UISprite>();
			EventButtonControl ebc = go.AddComponent<EventButtonControl>();
			ebc.eventTypes = type;
			ebc.uniCharNotification = notice;
			ebc.blackMarket = blackMarket;
			ebc.quest = quest;
			ebc.questSelection = QuestSelection;
			ebc.blockLayer = BlockLayer.First;
			go.SetActive(false);
			return go;
		}

		// --- Job 34: the tutorial overlay (CalendarManager.tutorialManager) and the map's siege pointer.
		static void BuildTutorial(LobbyRefs r, GameObject root)
		{
			GameObject overlay = Panel("Tutorial", root);
			TutorialManager tm = overlay.AddComponent<TutorialManager>();
			tm.tutorialLabel = Build.Label("TutorialText", overlay);
			SpriteButton("TutorialOK", overlay).AddComponent<GenericButton>();
			overlay.SetActive(false);
			r.calendar.tutorialManager = overlay;
			if (r.map.GetComponent<TutorialTweening>() == null) r.map.AddComponent<TutorialTweening>();
			if (Object.FindObjectOfType(typeof(TutorialDataManager)) == null)
				Build.Make("TutorialDataManager", root).AddComponent<TutorialDataManager>();
			TutorialOverlay = overlay;
		}

		// --- Job 35: rate us (EventUniqueCharManager queues it) and the social links.
		static void BuildRateUsAndSocial(LobbyRefs r, GameObject root)
		{
			GameObject rate = Panel("RateUs", root);
			RateUsManager rum = rate.AddComponent<RateUsManager>();
			rum.message = Build.Label("Message", rate);
			rum.message1 = Build.Label("Message1", rate);
			rum.rate = Build.Make("Rate", rate);
			SpriteButton("RateUsButton", rum.rate).AddComponent<RateUsButton>().rateUs = RateUsButton.RateUsState.RateUs;
			SpriteButton("NoThanks", rum.rate).AddComponent<RateUsButton>().rateUs = RateUsButton.RateUsState.NoThanks;
			rum.done = Build.Make("Done", rate);
			SpriteButton("RateUsClose", rum.done).AddComponent<RateUsButton>().rateUs = RateUsButton.RateUsState.NoThanks;
			rate.SetActive(false);
			(Object.FindObjectOfType(typeof(EventUniqueCharManager)) as EventUniqueCharManager).rateUs = rate;

			GameObject social = Build.Make("Social", root);
			SpriteButton("Facebook", social).AddComponent<SocialNetworkManager>().socialNetwork = SocialNetworkManager.SocialNetwork.Facebook;
			SpriteButton("Twitter", social).AddComponent<SocialNetworkManager>().socialNetwork = SocialNetworkManager.SocialNetwork.Twitter;
			SpriteButton("Website", social).AddComponent<SocialNetworkManager>().socialNetwork = SocialNetworkManager.SocialNetwork.Website;
		}

		// --- Job 37: the dim over the map while the intro movie plays (VideoBackgroundControl).
		static void BuildVideoBackground(LobbyRefs r, GameObject root)
		{
			GameObject video = Build.Button("VideoBackground", root);
			video.AddComponent<UISprite>();
			VideoBackgroundControl vbc = video.AddComponent<VideoBackgroundControl>();
			vbc.isVideoEnabled = true;
			vbc.loadingController = r.loading;
			AudioButton[] buttons = Object.FindObjectsOfType(typeof(AudioButton)) as AudioButton[];
			if (buttons != null && buttons.Length >= 2)
			{
				vbc.musicAudioButton = buttons[0];
				vbc.soundAudioButton = buttons[1];
			}
		}
	}
}
