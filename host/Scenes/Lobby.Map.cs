/*
 * Builds the lobby's map and its popup panels as a chain of scene-building steps that
 * BuildMapPanels runs in a fixed order, each step adding game objects and filling in the fields of
 * the game's components. BuildMapPanels first registers resource factories: page indicators, match
 * rows, the dungeon and battlethon panels and the dungeon atlases. The later steps then load some
 * of these through the Prefab helper. The steps share the LobbyRefs handed to each of them, plus
 * the public static panel fields set here. Order matters: the quest board and BuildEndGame's
 * EndGame panel must exist before the dungeon markers, event windows and map markers read them.
 * Most panels are wired fully and only then deactivated, so the game's code decides when they
 * show.
 */
using UnityEngine;

namespace Host
{
	// The lobby's map and its panels: settlements and the siege popup, the quest board and its pages, the league
	// screens, dungeon markers and the dungeon panel (Resources), the battlethon panel (Resources), map events and
	// their windows, the tutorial overlay, rate us and the social links, the intro movie's dim. Only what the
	// game's code reads: names it raycasts or finds, serialized references, blank objects where one must exist.
	public static partial class LobbyScene
	{
		/// <summary>
		/// Public resource paths whose factories are MakeDungeonPanel and MakeBattlethonPanel
		/// below. Unlike the Host/ paths, they sit under a game folder name.
		/// </summary>
		public const string DungeonPanelPrefab = "LobbyExtraContents/DungeonPanel";
		public const string BattlethonPrefab = "LobbyExtraContents/Battlethon";
		/// <summary>
		/// Private Host/Map paths, loaded only through Prefab in this file. The loaded object
		/// serves as a template field, not as a placed instance.
		/// </summary>
		const string MapPageIndicatorPrefab = "Host/Map/PageIndicator";
		const string CurrentMatchPrefab = "Host/Map/CurrentMatch";
		const string MatchResultPrefab = "Host/Map/MatchResult";

		// The panels other areas (the battle) reach: set while the lobby is built.
		public static GameObject QuestBoard, QuestSelection, SiegePopupPanel, Announcement, LeagueAnnouncement,
			LeagueRanking, LeagueAward, UniCharNotification, EventLancer, KingNotification, TutorialOverlay;

		/// <summary>
		/// The map half of the lobby build. It takes the shared LobbyRefs and hands it down to
		/// every step.
		/// </summary>
		static partial void BuildMapPanels(LobbyRefs r)
		{
			// Must come first: BuildQuestPanels and BuildLeaguePanels call Prefab on these paths,
			// and Prefab dereferences what Resources.Load returns.
			RegisterMapPrefabs();
			// Every popup panel in the steps below is parented under r.panels. The one camera
			// r.cam is handed to each manager that raycasts taps.
			GameObject root = r.panels;
			GameObject cam = r.cam;
			// LobbyControl opens the league announcement (3) and the quest board (4) from the top bar.
			if (r.lobby.topBarMenu == null) r.lobby.topBarMenu = new GameObject[8];

			// Must run before BuildEvents. Marker reads the QuestBoard and QuestSelection statics
			// that this step sets, so running it later would leave every map marker without its
			// quest panels.
			BuildQuestPanels(r, root, cam);
			BuildSettlements(r, root);
			BuildLeaguePanels(r, root, cam);
			// Must run before BuildDungeonMarkers and BuildEvents. It sets r.calendar.EndGame,
			// which the dungeon markers dereference with GetComponent and which both event windows
			// receive.
			BuildEndGame(r, root);
			BuildDungeonMarkers(r);
			BuildBattlethonIcon(r);
			// Reads QuestBoard, QuestSelection and KingNotification, so it depends on the quest
			// step above and sets KingNotification before its own markers use it.
			BuildEvents(r, root, cam);
			BuildTutorial(r, root);
			BuildRateUsAndSocial(r, root);
			BuildVideoBackground(r, root);
		}

		/// <summary>
		/// Each factory builds a fresh object when its path is loaded. The loop registers seven
		/// atlas paths, "Atlas/Dungeon/Dungeon1Atlas" through "Atlas/Dungeon/Dungeon7Atlas".
		/// </summary>
		static void RegisterMapPrefabs()
		{
			EngineHost.RegisterResource(MapPageIndicatorPrefab, () =>
			{
				GameObject go = new GameObject("PageIndicator");
				go.AddComponent<UISprite>();
				return go;
			});
			EngineHost.RegisterResource(CurrentMatchPrefab, () =>
			{
				GameObject go = new GameObject("CurrentMatch");
				Host.Build.Sprite("Background", go);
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
			// DungeonMap loads the dungeon's atlas and hands its material a texture.
			for (int i = 1; i <= 7; i++)
				RegisterAtlas("Atlas/Dungeon/Dungeon" + i + "Atlas");
		}

		/// <summary>
		/// Looks the manager up by the type's simple name among r.managers' children. For example,
		/// Mgr&lt;TklEventsManager&gt; finds the child "TklEventsManager". If no child has that
		/// name, Find returns null and the call throws.
		/// </summary>
		static T Mgr<T>(LobbyRefs r) where T : Component
		{
			return r.managers.transform.Find(typeof(T).Name).GetComponent<T>();
		}

		/// <summary>
		/// Returns the transform of the loaded object itself, not a copy. The managers that receive
		/// it keep it as the template they instantiate from.
		/// </summary>
		static Transform Prefab(string path)
		{
			return ((GameObject)Resources.Load(path, typeof(GameObject))).transform;
		}

		/// <summary>
		/// Every popup panel built here gets both UIPanel and InitPosition. The quest board gets
		/// the same two by hand because the core already made it.
		/// </summary>
		static GameObject Panel(string name, GameObject parent)
		{
			GameObject go = Host.Build.Make(name, parent);
			go.AddComponent<UIPanel>();
			go.AddComponent<InitPosition>();
			return go;
		}

		static GameObject Labelled(string name, GameObject parent, string text = "")
		{
			return Host.Build.Label(name, parent, text).gameObject;
		}

		/// <summary>
		/// A tappable sprite: Build.Button supplies the collider that raycasts need, and a UISprite
		/// is added on top.
		/// </summary>
		static GameObject SpriteButton(string name, GameObject parent)
		{
			GameObject go = Host.Build.Button(name, parent);
			go.AddComponent<UISprite>();
			return go;
		}

		/// <summary>
		/// Names count from 1 while indexes count from 0: Sprites("Star", stars, 5) returns Star1
		/// to Star5 at indexes 0 to 4.
		/// </summary>
		static GameObject[] Sprites(string prefix, GameObject parent, int count)
		{
			GameObject[] gos = new GameObject[count];
			for (int i = 0; i < count; i++)
				gos[i] = Host.Build.Sprite(prefix + (i + 1), parent).gameObject;
			return gos;
		}

		// --- Job 27: the quest board (QuestControl raycasts the faction names) and a faction's pages (QuestManager).
		static void BuildQuestPanels(LobbyRefs r, GameObject root, GameObject cam)
		{
			// The board the core made (SaveLoadManager loads it) gets its faction buttons here.
			GameObject board = r.quest;
			// The board is the core's object and already carries QuestControl, which GetComponent
			// finds. Only the panel components are added here.
			board.AddComponent<UIPanel>();
			board.AddComponent<InitPosition>();
			QuestControl control = board.GetComponent<QuestControl>();
			GameObject factions = control.questManager;
			control.cam = cam;
			control.blockLayer = BlockLayer.First;
			// Each faction field receives the seven-part array that Faction returns. The four
			// calls differ only in the button's name.
			control.royal = Faction("RoyalContingent", board);
			control.golden = Faction("GoldenScale", board);
			control.blades = Faction("BladesOfGlory", board);
			control.shadow = Faction("ShadowCorps", board);
			SpriteButton("Exit", board);

			// The faction's pages live in a separate panel under the popup root, not under the
			// board. QuestControl switches between the two through quesMenu and quesSelection.
			GameObject selection = Panel("QuestSelection", root);
			QuestManager pages = selection.AddComponent<QuestManager>();
			pages.cam = cam;
			pages.lobby = r.lobby.gameObject;
			pages.quesMenu = board;
			pages.blockLayer = BlockLayer.First;
			pages.goQuest = Host.Build.Sprite("QuestIcon", selection).gameObject;
			pages.goQuestFactionName = Labelled("FactionName", selection);
			pages.goGeneral = Labelled("General", selection);
			GameObject reputation = Host.Build.Make("Reputation", selection);
			pages.goReputation = Host.Build.Sprite("ReputationIcon", reputation).gameObject;
			pages.goReputationPoints = Labelled("ReputationPoints", reputation);
			pages.goGold = Labelled("Gold", selection);
			pages.goKurestal = Labelled("Kurestal", selection);
			pages.goTime = Labelled("Time", selection);
			pages.dialogue = Labelled("Dialogue", selection);
			GameObject stars = Host.Build.Make("Difficulty", selection);
			// The five difficulty stars, named Star1 to Star5 under one Difficulty holder.
			pages.goDifficulty = Sprites("Star", stars, 5);
			// The engage button combines a collider from Build.Button, a UIButton, its ENGAGE
			// label and a sliced-sprite background child.
			GameObject engage = Host.Build.Button("Engage", selection);
			engage.AddComponent<UIButton>();
			Host.Build.Label("Label", engage, "ENGAGE");
			Host.Build.Make("Background", engage).AddComponent<UISlicedSprite>();
			pages.engage = engage;
			pages.back = SpriteButton("Back", selection);
			GameObject pageControl = Host.Build.Make("PageControl", selection);
			SpriteButton("Next", pageControl);
			SpriteButton("Previous", pageControl);
			pages.pageControl = pageControl;
			pages.pageParent = Host.Build.Make("Pages", selection);
			pages.pageIndicator = Prefab(MapPageIndicatorPrefab);
			// The disabled-quest message and its dim are grouped under one holder so that the code
			// can hide or show them with a single object. The group starts hidden.
			GameObject disable = Host.Build.Make("DisableQuest", selection);
			Host.Build.Label("DisableMsg", disable);
			Host.Build.Sprite("DimBackgroundFront", disable);
			disable.SetActive(false);
			pages.disableQues = disable;

			// These links are set only after the selection panel exists, because QuestControl
			// needs both panels.
			control.quesMenu = board;
			control.quesSelection = selection;
			// Both panels are deactivated only after all of their fields are set. They open later
			// through the top bar or QuestControl.
			selection.SetActive(false);
			board.SetActive(false);

			r.lobby.topBarMenu[4] = board;
			QuestBoard = board;
			QuestSelection = selection;
		}

		// A faction button: [0] its banner, [1] its details, [2] reputation, [3] open quests, [4] what shows only
		// while unlocked, [5] the background, [6] the image button.
		static GameObject[] Faction(string name, GameObject board)
		{
			// The array is filled out of index order. The background [5] is made first so the
			// image button's target can point at it.
			GameObject button = Host.Build.Button(name, board);
			UIImageButton image = button.AddComponent<UIImageButton>();
			GameObject[] parts = new GameObject[7];
			parts[5] = Host.Build.Sprite("Background", button).gameObject;
			image.target = parts[5].GetComponent<UISprite>();
			parts[0] = Host.Build.Sprite("Banner", button).gameObject;
			parts[1] = Host.Build.Sprite("Details", button).gameObject;
			// Reputation [2] and open quests [3] are children of Info [4], so hiding Info also
			// hides both of them.
			parts[4] = Host.Build.Make("Info", button);
			parts[2] = Host.Build.Sprite("Reputation", parts[4]).gameObject;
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

		/// <summary>
		/// The popup is built first because every settlement's BuildingButton receives it. One
		/// group object is made per row of SettlementGroups, giving Group1 to Group5.
		/// </summary>
		static void BuildSettlements(LobbyRefs r, GameObject root)
		{
			GameObject popup = BuildSiegePopup(root);
			GameObject settlements = Host.Build.Make("Settlements", r.map);
			TklEventGroup[] groups = new TklEventGroup[SettlementGroups.Length];
			for (int g = 0; g < groups.Length; g++)
			{
				GameObject groupGO = Host.Build.Make("Group" + (g + 1), settlements);
				groups[g] = groupGO.AddComponent<TklEventGroup>();
				foreach (string name in SettlementGroups[g])
					Settlement(name, groupGO, popup, r.map);
			}
			// Chains the groups: each group's nextGroups holds only the group after it, so Group1
			// leads to Group2 and so on up to Group5. The last group gets an empty array rather
			// than null.
			for (int g = 0; g < groups.Length; g++)
				groups[g].nextGroups = g + 1 < groups.Length ? new[] { groups[g + 1] } : new TklEventGroup[0];

			// Only Group1 is given to TklEventsManager as a starting group. The later groups are
			// reached only through the chain.
			Mgr<TklEventsManager>(r).initEventGroups = new[] { groups[0] };

			// The siege countdown over a besieged settlement.
			GameObject indicator = Host.Build.Make("SiegeIndicator", root);
			// The countdown label is a child of the indicator, which sits under the popup root
			// rather than on the map.
			indicator.AddComponent<IndicatorController>().countDownLabel = Host.Build.Label("CountDown", indicator);

			SiegePopupPanel = popup;
		}

		/// <summary>
		/// Reuses a settlement that the map already holds as a direct child with that name and
		/// moves it into its group. Any other settlement gets a new button with an Icon sprite and
		/// a new TklEvent. Both paths then receive the same components.
		/// </summary>
		static void Settlement(string name, GameObject group, GameObject popup, GameObject map)
		{
			// The core placed the one SiegeManager asks about (Gladery) on the map already.
			Transform made = map.transform.Find(name);
			GameObject go;
			TklEvent tkl;
			if (made != null)
			{
				go = made.gameObject;
				go.transform.parent = group.transform;
				tkl = go.GetComponent<TklEvent>();
			}
			else
			{
				go = Host.Build.Button(name, group);
				Host.Build.Sprite("Icon", go);
				tkl = go.AddComponent<TklEvent>();
			}
			go.AddComponent<UIButton>();
			// The building type is derived from the settlement's name alone, and the icon and
			// every reward below branch on it.
			SiegeBuildingType type = SiegeBuildingHelper.GetSiegeBuildingType(name);
			// Build.Set is needed because capturedIconName is a private serialized field. Any type
			// other than City or Town falls through to the village icon.
			Host.Build.Set(tkl, "capturedIconName", type == SiegeBuildingType.City ? "map_icon_settlement_city"
				: type == SiegeBuildingType.Town ? "map_icon_settlement_town" : "map_icon_settlement_village");
			go.AddComponent<BuildingButton>().siegePopUp = popup;
			go.AddComponent<SiegeData>();
			Reward reward = new Reward();
			// Reward table: a City gets 300 gold, 2 kurestal and 2 training points. A Town gets
			// 200, 1 and 1. Any other type gets 100, 0 and 1, because the training point check
			// tests only for City.
			reward.gold = type == SiegeBuildingType.City ? 300 : type == SiegeBuildingType.Town ? 200 : 100;
			reward.kurestal = type == SiegeBuildingType.City ? 2 : type == SiegeBuildingType.Town ? 1 : 0;
			reward.trainingPoint = type == SiegeBuildingType.City ? 2 : 1;
			go.AddComponent<MonthlyReward>().reward = reward;
		}

		/// <summary>
		/// Labels are looked up by name, so only the names matter. The stars are Star1 to Star5
		/// under Difficulty. Because the close button's ClosePopup root is the popup itself,
		/// closing it hides the whole panel.
		/// </summary>
		static GameObject BuildSiegePopup(GameObject root)
		{
			// SiegePopup.Start hides it: it starts active.
			GameObject popup = Panel("Siege", root);
			SiegePopup siege = popup.AddComponent<SiegePopup>();
			foreach (string n in new[] { "Header Label", "SiegeTitleValue", "DifficultyValue", "RoleValue", "SiegeCostValue",
				"TimeRequiredValue", "MoneyValue", "FlagValue", "CrystalValue" })
				Host.Build.Label(n, popup);
			siege.siegeIcon = Host.Build.Sprite("SiegeIcon", popup);
			GameObject stars = Host.Build.Make("Difficulty", popup);
			siege.difficultyStars = new UISprite[5];
			for (int i = 0; i < 5; i++) siege.difficultyStars[i] = Host.Build.Sprite("Star" + (i + 1), stars);
			GameObject engage = Host.Build.Button("EngageSiege", popup);
			engage.AddComponent<UIButton>();
			engage.AddComponent<EngageButton>();
			Host.Build.Label("EngageSiegeLabel", engage, "ENGAGE");
			Host.Build.Label("EngageSiegeCostValue", engage);
			Host.Build.Sprite("MoneyIcon", engage);
			GameObject disable = Host.Build.Make("DisableSiege", popup);
			Host.Build.Label("DisableMsg", disable, "There aren't many days left till your next league battle.");
			// The DisableSiege group is built as a child of the popup and left active here. It is
			// handed to SiegePopup as its disable object.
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
			// The announcement panel is built first because the league announcement below takes it
			// as its announcement field.
			AnnouncementManager am = ann.AddComponent<AnnouncementManager>();
			am.cam = cam;
			am.lobbyMenu = r.lobby.gameObject;
			am.blockLayer = BlockLayer.First;
			am.childLeague = Labelled("League", ann);
			// Both sides get the three labels from Side, and only the player side also gets a flag
			// icon.
			am.childEnemy = Side("Enemy", ann);
			am.childPlayer = Side("Player", ann);
			Host.Build.Sprite("FlagIcon", am.childPlayer);
			am.leagueLogo = Host.Build.Sprite("LeagueLogo", ann).gameObject;
			am.titleBar = Host.Build.Make("Title", ann);
			Host.Build.Sprite("TitleBar", am.titleBar);
			// Its OK and exit sit in the bottom bar, hidden while the panel is a page of the league announcement.
			am.bottomBar = Host.Build.Make("BottomBar", ann);
			am.exit = SpriteButton("ExitAnnouncement", am.bottomBar);
			am.ok = Host.Build.Make("OKButton", am.bottomBar);
			// The collider sits on the OK label itself, not on the OKButton holder, so a tap hits
			// the label's object.
			Host.Build.Label("OK", am.ok, "OK").gameObject.AddComponent<BoxCollider>();
			am.connector = Host.Build.Make("Connector", ann);
			am.childMatch = Host.Build.Make("Matches", ann);
			GameObject pointer = Host.Build.Make("MatchPointer", am.childMatch);
			Host.Build.Label("MatchPointer", pointer);
			// Both templates come from the factories registered in RegisterMapPrefabs. The current
			// match row has a Background sprite child, while the result row is a bare sprite.
			am.prefabCurrMatch = Prefab(CurrentMatchPrefab);
			am.prefabMatchResult = Prefab(MatchResultPrefab);
			ann.SetActive(false);

			// The league announcement (LeagueAnnouncementManager) with its pages.
			GameObject la = Panel("LeagueAnnouncement", root);
			LeagueAnnouncementManager lam = la.AddComponent<LeagueAnnouncementManager>();
			lam.cam = cam;
			lam.blockLayer = BlockLayer.First;
			lam.leagueInfo = Host.Build.Make("LeagueInfo", la);
			lam.year = Labelled("Year", lam.leagueInfo);
			lam.month = Labelled("Month", lam.leagueInfo);
			lam.week = Labelled("Week", lam.leagueInfo);
			lam.day = Labelled("Day", lam.leagueInfo);
			lam.battleDays = Labelled("BattleDays", lam.leagueInfo);
			lam.leagueTitle = Labelled("LeagueTitle", lam.leagueInfo);
			lam.league = Host.Build.Sprite("League", lam.leagueInfo).gameObject;
			lam.leagueLogo = Host.Build.Sprite("LeagueLogo", lam.leagueInfo).gameObject;
			// Four reward places, Reward1 to Reward4, each holding gold and kurestal labels and
			// two sprites that carry DisableControl.
			lam.reward = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				GameObject place = Host.Build.Make("Reward" + (i + 1), lam.leagueInfo);
				Host.Build.Label("Gold", place);
				Host.Build.Label("Kurestal", place);
				Host.Build.Sprite("MinRank", place).gameObject.AddComponent<DisableControl>();
				Host.Build.Sprite("Plus2", place).gameObject.AddComponent<DisableControl>();
				lam.reward[i] = place;
			}
			lam.titleBar = Host.Build.Make("Title", la);
			SpriteButton("OK", la);
			GameObject bar = Host.Build.Make("BottomBar", la);
			SpriteButton("NextLeagueAnmt", bar);
			SpriteButton("PreviousLeagueAnmt", bar);
			SpriteButton("Exit", bar);
			// The page dots sit under the bottom bar. The two sprite names below are what the
			// manager swaps onto the dot templates for other pages and the current page.
			lam.pageParent = Host.Build.Make("Pages", bar);
			lam.pageIndicator = Prefab(MapPageIndicatorPrefab);
			lam.pageSprite = "uui_page_radiobutton_hole";
			lam.currentPageSprite = "uui_page_radiobutton_selection";
			// The league announcement keeps a reference to the plain announcement panel. Its
			// leagueRanking reference is set only later, once the ranking panel exists.
			lam.announcement = ann;
			la.SetActive(false);

			// The ranking table (RankingManager).
			GameObject rk = Panel("LeagueRanking", root);
			RankingManager rm = rk.AddComponent<RankingManager>();
			rm.cam = cam;
			rm.blockLayer = BlockLayer.First;
			rm.titleBar = Host.Build.Make("Title", rk);
			rm.title = Labelled("RankingTitle", rm.titleBar);
			rm.OK = SpriteButton("OK", rk);
			SpriteButton("Next", rk);
			SpriteButton("Previous", rk);
			SpriteButton("Exit", rk);
			rm.pageParent = Host.Build.Make("Pages", rk);
			rm.pageIndicator = Prefab(MapPageIndicatorPrefab);
			rm.rankMngHeight = 40f;
			// The array's length of five drives the loop. It makes Row1 to Row5, each with a
			// divider and labels for rank, name, wins, losses and rating.
			rm.rankMng = new Transform[5];
			for (int i = 0; i < rm.rankMng.Length; i++)
			{
				GameObject row = Host.Build.Make("Row" + (i + 1), rk);
				Host.Build.Sprite("RankDivider", row);
				foreach (string n in new[] { "Rank", "Name", "Win", "Loss", "Rating" })
					Host.Build.Label(n, row);
				rm.rankMng[i] = row.transform;
			}
			rk.SetActive(false);
			// Set here because the ranking panel is built after the announcement.
			lam.leagueRanking = rk;

			// The league's end (LeagueRewardManager).
			GameObject aw = Panel("LeagueAward", root);
			LeagueRewardManager lrm = aw.AddComponent<LeagueRewardManager>();
			lrm.cam = cam;
			lrm.blockLayer = BlockLayer.First;
			lrm.league = Host.Build.Sprite("League", aw).gameObject;
			lrm.leagueLogo = Host.Build.Sprite("LeagueLogo", aw).gameObject;
			lrm.rankLogo = Host.Build.Sprite("RankLogo", aw).gameObject;
			lrm.rank = Labelled("Rank", aw);
			lrm.gold = Labelled("Gold", aw);
			lrm.kurestal = Labelled("Kurestal", aw);
			lrm.result = Labelled("Result", aw);
			lrm.resultTick = Host.Build.Sprite("ResultTick", aw).gameObject;
			lrm.nextLeagueLogo = Host.Build.Sprite("NextLeagueLogo", aw).gameObject;
			lrm.nextLeague = Labelled("NextLeague", aw);
			SpriteButton("OK", aw);
			aw.SetActive(false);

			r.lobby.topBarMenu[3] = la;
			// The top bar's next-league countdown opens it (LobbyControl raycasts "NextLeague").
			r.topBar.transform.Find("Date/NextLeague").gameObject.AddComponent<BoxCollider>();
			// The calendar receives all four league panels. The field names are spelled as the
			// component declares them.
			r.calendar.annoucement = ann;
			r.calendar.leagueAnnoucement = la;
			r.calendar.leagueRanking = rk;
			r.calendar.leagueAward = aw;
			Announcement = ann;
			LeagueAnnouncement = la;
			LeagueRanking = rk;
			LeagueAward = aw;
		}

		/// <summary>
		/// Used for both the Enemy and the Player side of the announcement, so the two carry the
		/// same three labels.
		/// </summary>
		static GameObject Side(string name, GameObject parent)
		{
			GameObject side = Host.Build.Make(name, parent);
			Host.Build.Label("General", side);
			Host.Build.Label("Rank", side);
			Host.Build.Label("Ranking", side);
			return side;
		}

		// --- Job 33: the end-game panel after the King's challenge (EndGameControl), queued by the King's window and
		// awaited by the seventh dungeon's marker; its rating counts up on a label (GoldTweeningManager).
		static void BuildEndGame(LobbyRefs r, GameObject root)
		{
			GameObject panel = Panel("EndGame", root);
			EndGameControl control = panel.AddComponent<EndGameControl>();
			// The rating label's object also carries the GoldTweeningManager, which is what the
			// control actually holds.
			control.ratingLabel = Host.Build.Label("Rating", panel).gameObject.AddComponent<GoldTweeningManager>();
			control.ratingSprite = Host.Build.Sprite("Rank", panel);
			control.helmetRadial = Host.Build.Sprite("HelmetRadial", panel).gameObject;
			control.closeButton = SpriteButton("Close", panel).AddComponent<GenericButton>();
			panel.SetActive(false);
			// Later steps read this field. The dungeon markers call GetComponent on it and both
			// event windows receive it, so this step must run before them.
			r.calendar.EndGame = panel;
		}

		// --- Job 31: dungeon markers on the map (DungeonInit, DungeonToolTipButton) and the dungeon panel prefab.
		static void BuildDungeonMarkers(LobbyRefs r)
		{
			GameObject dungeons = Host.Build.Make("Dungeons", r.map);
			// The dungeon atlas's material, which DungeonManager hands its texture on the return from a room.
			Mgr<DungeonManager>(r).material = Host.Build.Material("DungeonAtlas");
			// One marker per value of the unlock-condition enum, in the order Enum.GetValues
			// returns them.
			DungeonInit.DungeonConditionToUnlock[] conditions = (DungeonInit.DungeonConditionToUnlock[])
				System.Enum.GetValues(typeof(DungeonInit.DungeonConditionToUnlock));
			for (int i = 0; i < conditions.Length; i++)
			{
				GameObject marker = Host.Build.Button("Dungeon" + (i + 1), dungeons);
				Host.Build.Sprite("Icon", marker);
				DungeonInit init = marker.AddComponent<DungeonInit>();
				init.condition = conditions[i];
				// The loop index also becomes the map type, so the two enums are paired by
				// position. For example, the third condition gives Dungeon3 with MapType 2.
				init.dungeonMapType = (DungeonMap.MapType)i;
				init.saveLoadManager = r.saveLoad;
				init.endGameControl = r.calendar.EndGame.GetComponent<EndGameControl>();
				init.completeKingNotification = Host.Build.Make("CompleteKing", marker);
				marker.AddComponent<DungeonToolTipButton>().limitWidth = 300;
			}
			// The tooltip a locked marker shows while pressed (it hides itself on Awake).
			GameObject tip = Host.Build.Make("ToolTip", r.root);
			tip.AddComponent<ToolTipPanel>().label = Host.Build.Label("Label", tip);
		}

		/// <summary>
		/// The factory runs when its path is loaded, and each load builds a new panel. The panel
		/// holds the InitPanel page and the ExploringPanel page, and its header and close button
		/// sit outside both pages.
		/// </summary>
		static Object MakeDungeonPanel()
		{
			// Active when added, so that DungeonPanel.Awake makes it the instance; it hides itself on its first Start
			// (PopupPanel) until PanelManager shows it.
			GameObject go = new GameObject("DungeonPanel");
			go.tag = "Popup";
			go.AddComponent<UIPanel>();
			go.AddComponent<PopupPanel>();
			DungeonPanel panel = go.AddComponent<DungeonPanel>();
			panel.dungeonHeaderTitle = Host.Build.Label("Header", go);
			GameObject close = SpriteButton("CloseDungeon", go);
			close.AddComponent<ClosePopup>().root = go;

			// The first page: the dungeon, its boss and the way in.
			GameObject init = Host.Build.Make("InitPanel", go);
			DungeonInitPanel ip = init.AddComponent<DungeonInitPanel>();
			ip.bossIcon = Host.Build.Sprite("BossIcon", init);
			ip.bigBossIcon = Host.Build.Sprite("BigBossIcon", init);
			ip.bigBossRay = Host.Build.Sprite("BigBossRay", init);
			ip.title = Host.Build.Label("Title", init);
			ip.bossDesc = Host.Build.Label("BossDesc", init);
			ip.desc = Host.Build.Label("Desc", init);
			ip.dungeonSprite = Host.Build.Sprite("DungeonSprite", init);
			GameObject starsGO = Host.Build.Make("Difficulty", init);
			DifficultyStarIndicator stars = starsGO.AddComponent<DifficultyStarIndicator>();
			stars.stars = new UISprite[5];
			for (int i = 0; i < 5; i++) stars.stars[i] = Host.Build.Sprite("Star" + (i + 1), starsGO);
			stars.activated = "ui_quest_questinfo_info_diff_star_on";
			stars.deactivated = "ui_quest_questinfo_info_diff_star_off";
			ip.difficultyStarIndicator = stars;
			GameObject mapGO = Host.Build.Make("DungeonMap", init);
			DungeonMap map = mapGO.AddComponent<DungeonMap>();
			// The nine map pieces share one atlas, loaded once before the loop, and are named
			// MapPiece1 to MapPiece9.
			map.mapPieces = new UISprite[9];
			UIAtlas pieces = (UIAtlas)Resources.Load("Host/Map/DungeonPieces", typeof(UIAtlas));
			for (int i = 0; i < 9; i++)
			{
				map.mapPieces[i] = Host.Build.Sprite("MapPiece" + (i + 1), mapGO);
				map.mapPieces[i].atlas = pieces;
			}
			ip.dungeonMap = map;
			GameObject explore = Host.Build.Button("Explore", init);
			explore.AddComponent<UISprite>();
			// The Explore button switches the panel to its exploring state. Its Locked child
			// groups the reputation icon and message that the button shows when it is disabled.
			ChangeDungeonPanelState change = explore.AddComponent<ChangeDungeonPanelState>();
			change.panelState = DungeonPanel.PanelState.Exploring;
			change.buttonLabel = Host.Build.Label("Label", explore, "EXPLORE");
			GameObject locked = Host.Build.Make("Locked", explore);
			change.disableGO = locked;
			change.reputationIcon = Host.Build.Sprite("ReputationIcon", locked);
			change.disableMessage = Host.Build.Label("DisableMessage", locked);
			// Explore is shown with the init state and the CONQUERED label with the finished
			// state.
			ip.initRelatedGOs = new[] { explore };
			ip.finishedRelatedGOs = new[] { Labelled("Conquered", init, "CONQUERED") };
			panel.initAndFinishedPanel = ip;

			// The rooms and the room's fight button.
			GameObject rooms = Host.Build.Make("ExploringPanel", go);
			DungeonExploringPanel ep = rooms.AddComponent<DungeonExploringPanel>();
			System.Collections.Generic.List<DungeonEvent> all = new System.Collections.Generic.List<DungeonEvent>();
			GameObject[] layouts = new GameObject[4];
			string[] names = { "ThreeRoom", "FourRoom", "FiveRoom", "SixRoom" };
			// Layout l holds l + 3 rooms: ThreeRoom has 3 and SixRoom has 6. That gives 3 + 4 + 5
			// + 6 = 18 DungeonEvents collected in the list across all four layouts.
			for (int l = 0; l < 4; l++)
			{
				layouts[l] = Host.Build.Make(names[l], rooms);
				RoomController rc = layouts[l].AddComponent<RoomController>();
				rc.dungeonEvents = new DungeonEvent[l + 3];
				for (int i = 0; i < l + 3; i++)
				{
					GameObject room = Host.Build.Button("Room" + (i + 1), layouts[l]);
					DungeonEvent de = room.AddComponent<DungeonEvent>();
					de.roomState = Host.Build.Sprite("RoomState", room);
					de.arrow = Host.Build.Sprite("Arrow", room);
					de.checkMark = Host.Build.Sprite("Graphic", room);
					de.roomSprite = Host.Build.Sprite("RoomSprite", room);
					// Each room's root is its own layout, not the exploring panel.
					de.root = layouts[l];
					rc.dungeonEvents[i] = de;
					all.Add(de);
				}
			}
			ep.threeRoom = layouts[0];
			ep.fourRoom = layouts[1];
			ep.fiveRoom = layouts[2];
			ep.sixRoom = layouts[3];
			// The panel and the fight button each get their own array from ToArray, but both hold
			// the same 18 DungeonEvent objects in the same order.
			ep.dungeonEvents = all.ToArray();
			GameObject fight = Host.Build.Button("Fight", rooms);
			DungeonSiegeButton dsb = fight.AddComponent<DungeonSiegeButton>();
			dsb.dungeonEvents = all.ToArray();
			// The fight button's sprite sits on the button object itself, beside its collider.
			dsb.uiSprites = new[] { fight.AddComponent<UISprite>() };
			dsb.labels = new[] { Host.Build.Label("Label", fight, "FIGHT") };
			dsb.kurestalValue = Host.Build.Label("KurestalValue", rooms);
			dsb.goldValue = Host.Build.Label("GoldValue", rooms);
			dsb.dayRequiredValue = Host.Build.Label("DayRequiredValue", rooms);
			dsb.matchTitle = Host.Build.Label("MatchTitle", rooms);
			dsb.matchDesc = Host.Build.Label("MatchDesc", rooms);
			dsb.disablePanel = Host.Build.Make("DisableFight", rooms);
			Host.Build.Label("DisableMsg", dsb.disablePanel, "There aren't many days left till your next league battle.");
			panel.exploringPanel = ep;
			return go;
		}

		// --- Job 32: the battlethon panel prefab; its icon on the map (LoadLobbyChecker's BattlethonIcon).
		// LoadLobbyChecker adds the dungeon and battlethon panels under popupGO and hands the battlethon its icon.
		static void BuildBattlethonIcon(LobbyRefs r)
		{
			// The icon starts hidden. Its button pauses the game as well as opening what it is
			// linked to.
			GameObject icon = Host.Build.Make("BattlethonIcon", r.map);
			GameObject button = SpriteButton("BattlethonButton", icon);
			button.AddComponent<ActiveGameObjectButton>().pauseGameAsWell = true;
			icon.SetActive(false);
			LoadLobbyChecker checker = Mgr<LoadLobbyChecker>(r);
			checker.popupGO = r.panels;
			// The icon is the only entry in gameObjectLib. popupGO is the panels holder under
			// which LoadLobbyChecker adds the two loaded panels.
			checker.gameObjectLib = new[] { icon };
		}

		/// <summary>
		/// Like the dungeon panel it is tagged Popup, but it carries no PopupPanel component.
		/// </summary>
		static Object MakeBattlethonPanel()
		{
			GameObject go = new GameObject("Battlethon");
			go.tag = "Popup";
			go.AddComponent<UIPanel>();
			BattlethonPanel panel = go.AddComponent<BattlethonPanel>();
			panel.rightPanel = Host.Build.Make("RightPanel", go);
			panel.initRightPanel = Host.Build.Make("InitRightPanel", go);
			GameObject countGO = Host.Build.Make("BattleCount", panel.rightPanel);
			panel.battleCount = countGO.AddComponent<BattleCount>();
			panel.battleCount.label = Host.Build.Label("Value", countGO);
			panel.title = Host.Build.Label("Title", panel.rightPanel);
			panel.description = Host.Build.Label("Description", panel.rightPanel);
			panel.bestRecord = Host.Build.Label("BestRecord", go);
			panel.goldValue = Host.Build.Label("GoldValue", panel.rightPanel);
			panel.kurestalValue = Host.Build.Label("KurestalValue", panel.rightPanel);
			panel.matchNumber = Host.Build.Label("MatchNumber", go);
			panel.initAndWinBottomBar = Host.Build.Make("InitAndWinBottomBar", go);
			GameObject engage = Host.Build.Button("BattlethonEngage", panel.initAndWinBottomBar);
			panel.engageButton = engage.AddComponent<BattlethonEngageButton>();
			panel.engageLabel = Host.Build.Label("Label", engage);
			panel.lostBar = Host.Build.Make("LostBar", go);
			panel.battlethonLogo = Host.Build.Sprite("BattlethonLogo", go);
			panel.greenLight = Host.Build.Sprite("GreenLight", go);
			panel.ribbon = Host.Build.Sprite("Ribbon", go);
			GameObject close = SpriteButton("CloseBattlethon", go);
			GameObject collect = SpriteButton("Collect", panel.lostBar);
			// Two generic close buttons: the panel's own close button and Collect, which sits
			// inside LostBar.
			panel.genericCloseButtons = new[] { close.AddComponent<GenericButton>(), collect.AddComponent<GenericButton>() };
			panel.atlasMaterial = Host.Build.Material("Battlethon");
			return go;
		}

		// --- Job 33: map events (EventUniqueCharManager's markers, EventButtonControl) and their windows.
		static void BuildEvents(LobbyRefs r, GameObject root, GameObject cam)
		{
			// The notice of a unique character, a siege on a held settlement, an opened dungeon.
			GameObject notice = Panel("UniCharNotification", root);
			// One notification panel is shared by every map marker except the King's.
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
			EventLancer = EventWindow("EventLancer", root, cam, EventLancerControl.eventType.LancerSpearman, r.calendar.EndGame);
			SpriteButton("Lancer", EventLancer);
			SpriteButton("Spearman", EventLancer);
			KingNotification = EventWindow("KingNotification", root, cam, EventLancerControl.eventType.King, r.calendar.EndGame);
			EventLancerControl king = KingNotification.GetComponent<EventLancerControl>();
			GameObject before = Host.Build.Make("BeforeBattle", KingNotification);
			SpriteButton("BackKing", before);
			SpriteButton("ProceedKing", before);
			GameObject after = Host.Build.Make("AfterBattle", KingNotification);
			SpriteButton("Continue", after);
			// The King's window swaps between a before-battle group (back and proceed) and an
			// after-battle group (continue).
			king.goBeforeKingBattle = new[] { before };
			king.goAfterKingBattle = new[] { after };
			r.lobby.eventLancer = EventLancer;
			r.calendar.kingNotification = KingNotification;

			// The markers on the map; EventUniqueCharManager shows and hides them.
			GameObject events = Host.Build.Make("Events", r.map);
			EventUniqueCharManager ucm = Mgr<EventUniqueCharManager>(r);
			// Looks only at the direct children of r.panels. If no BlackMarket panel exists, every
			// marker gets null for its black market.
			Transform market = r.panels.transform.Find("BlackMarket");
			GameObject blackMarket = market != null ? market.gameObject : null;
			GameObject quest = QuestBoard;
			ucm.uniCharLancer = Marker("UniCharLancer", events, EventTypes.Lancer, notice, blackMarket, quest);
			ucm.uniCharSpearman = Marker("UniCharSpearman", events, EventTypes.Spearman, notice, blackMarket, quest);
			ucm.uniCharSage = Marker("UniCharSage", events, EventTypes.Sage, notice, blackMarket, quest);
			ucm.uniCharCleric = Marker("UniCharCleric", events, EventTypes.Cleric, notice, blackMarket, quest);
			ucm.uniCharRanger = Marker("UniCharRanger", events, EventTypes.Ranger, notice, blackMarket, quest);
			ucm.uniCharHunter = Marker("UniCharHunter", events, EventTypes.Hunter, notice, blackMarket, quest);
			ucm.uniCharThief = Marker("UniCharThief", events, EventTypes.Thief, notice, blackMarket, quest);
			// The only marker that opens KingNotification instead of the shared notice.
			ucm.kingsFight = Marker("KingsFight", events, EventTypes.King, KingNotification, blackMarket, quest);
			// The two black market markers share one event type and are told apart only by
			// blackMarketFaction, which is set right after each is made.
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
			GameObject kingBuilding = Host.Build.Make("KingBuilding", r.map);
			Host.Build.Sprite("Background", kingBuilding);
			ucm.kingBuilding = kingBuilding.transform;

			// The Lancer or Spearman tournament marker (EventLancerManager shows it in its month).
			GameObject lancerMarker = Host.Build.Button("LancerSpearmanButton", events);
			lancerMarker.AddComponent<UISprite>();
			lancerMarker.SetActive(false);
			Mgr<EventLancerManager>(r).eventLancerSpearman = lancerMarker;

			// The map moves to a new event (MapTweeningManager on the dragged holder, LobbyControl.map).
			r.lobby.map.AddComponent<MapTweeningManager>().loadingController = r.root.GetComponentsInChildren<LoadingController>(true)[0];
		}

		static GameObject EventWindow(string name, GameObject root, GameObject cam, EventLancerControl.eventType type, GameObject endGame)
		{
			// A panel starting hidden, with an Event texture, a sprite and an Exit button. The
			// caller adds the type-specific buttons afterward.
			GameObject window = Panel(name, root);
			EventLancerControl control = window.AddComponent<EventLancerControl>();
			control.eType = type;
			control.cam = cam;
			control.blockLayer = BlockLayer.First;
			control.endGame = endGame;
			Host.Build.Make("Event", window).AddComponent<UITexture>();
			Host.Build.Sprite("EventSprite", window);
			SpriteButton("Exit", window);
			window.SetActive(false);
			return window;
		}

		/// <summary>
		/// Every marker is tagged Event, tappable and hidden at first. questSelection comes from
		/// the static set by BuildQuestPanels, so that step must have run first.
		/// </summary>
		static GameObject Marker(string name, GameObject parent, EventTypes type, GameObject notice, GameObject blackMarket, GameObject quest)
		{
			GameObject go = Host.Build.Button(name, parent);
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
			// The overlay is the core's; the siege step moves the map (LobbyControl.EnableTutorialSiege).
			r.lobby.map.AddComponent<TutorialTweening>();
			// No new overlay is built. The static just exposes the overlay that the calendar
			// already holds.
			TutorialOverlay = r.calendar.tutorialManager;
		}

		// --- Job 35: rate us (EventUniqueCharManager queues it) and the social links.
		static void BuildRateUsAndSocial(LobbyRefs r, GameObject root)
		{
			// The panel holds two groups: Rate, with the rate and no-thanks buttons, and Done,
			// whose close button also sends the no-thanks state.
			GameObject rate = Panel("RateUs", root);
			RateUsManager rum = rate.AddComponent<RateUsManager>();
			rum.message = Host.Build.Label("Message", rate);
			rum.message1 = Host.Build.Label("Message1", rate);
			rum.rate = Host.Build.Make("Rate", rate);
			SpriteButton("RateUsButton", rum.rate).AddComponent<RateUsButton>().rateUs = RateUsButton.RateUsState.RateUs;
			SpriteButton("NoThanks", rum.rate).AddComponent<RateUsButton>().rateUs = RateUsButton.RateUsState.NoThanks;
			rum.done = Host.Build.Make("Done", rate);
			SpriteButton("RateUsClose", rum.done).AddComponent<RateUsButton>().rateUs = RateUsButton.RateUsState.NoThanks;
			rate.SetActive(false);
			Mgr<EventUniqueCharManager>(r).rateUs = rate;

			// The links sit in the settings panel where there is one.
			Transform settings = r.panels.transform.Find("Settings");
			// Falls back to the popup root when r.panels has no direct Settings child.
			GameObject social = Host.Build.Make("Social", settings != null ? settings.gameObject : root);
			SpriteButton("Facebook", social).AddComponent<SocialNetworkManager>().socialNetwork = SocialNetworkManager.SocialNetwork.Facebook;
			SpriteButton("Twitter", social).AddComponent<SocialNetworkManager>().socialNetwork = SocialNetworkManager.SocialNetwork.Twitter;
			SpriteButton("Website", social).AddComponent<SocialNetworkManager>().socialNetwork = SocialNetworkManager.SocialNetwork.Website;
		}

		// --- Job 37: the dim over the map while the intro movie plays (VideoBackgroundControl).
		static void BuildVideoBackground(LobbyRefs r, GameObject root)
		{
			// Build.Button gives the dim a collider, so it catches taps that would otherwise reach
			// the map under it.
			GameObject video = Host.Build.Button("VideoBackground", root);
			video.AddComponent<UISprite>();
			VideoBackgroundControl vbc = video.AddComponent<VideoBackgroundControl>();
			vbc.isVideoEnabled = true;
			vbc.loadingController = r.root.GetComponentsInChildren<LoadingController>(true)[0];
			// Picks the audio buttons from the whole lobby, inactive ones included. Music-type
			// buttons become the music button and any other type becomes the sound button. If
			// several of one kind exist, the last one found wins.
			foreach (AudioButton b in r.root.GetComponentsInChildren<AudioButton>(true))
			{
				if (b.type == AudioButton.Type.Music) vbc.musicAudioButton = b;
				else vbc.soundAudioButton = b;
			}
		}
	}
}
