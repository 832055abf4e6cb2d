/*
 * Builds the lobby's upgrade, shop and achievement screens, reusing objects already in the scene
 * where the expected name exists and making new ones through Host.Build otherwise, then wires the
 * components' fields to one another. BuildUpgradePanels runs the builders in a set order, because
 * later builders read state left by earlier ones: upgradeFacilityUI and upgradeClassUI pass from
 * the facility builder to the class builder, and achGrid passes from the achievements builder to
 * the class database builder. The class database builder then hands both grids, the loaded card
 * prefabs and the card panel to the object factory. The prefab and atlas factories are registered
 * once per process, guarded by a static flag.
 */
using UnityEngine;

namespace Host
{
	// The lobby's upgrade, shop and record panels: facility upgrades, class upgrades, the black market, the premium
	// shop, achievements with their notice, the class database and the gold booster. Only the objects these panels use.
	public static partial class LobbyScene
	{
		/// <summary>
		/// Resource path used twice: RegisterUpgradePrefabs registers a factory under it and
		/// BuildClassDatabase loads it. The shared constant keeps the two in step.
		/// </summary>
		const string AchChildPrefab = "Host/Lobby/AchievementChild";
		const string ClassDBCardPrefab = "Host/Lobby/ClassDBCard";

		/// <summary>
		/// The call order matters. The facility builder sets upgradeFacilityUI and upgradeClassUI,
		/// which the class builder reads. The achievements builder sets achGrid, which the class
		/// database builder stores in the object factory.
		/// </summary>
		static partial void BuildUpgradePanels(LobbyRefs r)
		{
			// Runs before BuildClassDatabase loads the two prefab paths. Its flag makes any later
			// call a no-op, so nothing is registered twice.
			RegisterUpgradePrefabs();
			BuildFacilityUpgrades(r);
			// Must follow BuildFacilityUpgrades; otherwise upgradeClassUI and upgradeFacilityUI
			// are still null here.
			BuildClassUpgrades(r);
			BuildBlackMarket(r);
			BuildPremiumShop(r);
			BuildAchievements(r);
			// Must follow BuildAchievements, since it copies achGrid into the factory.
			BuildClassDatabase(r);

			// The hidden booster sits on the gold counter of the top bar.
			Host.Build.Button("GoldBooster", r.topBar).AddComponent<GoldBooster>();
		}

		// The core's object of that type under the managers (it makes those SaveLoadManager.Initialization loads), else a new one.
		static T Manager<T>(LobbyRefs r) where T : Component
		{
			// Passing true also finds components on inactive children, and the first match wins.
			// With none, a new child named after the type (for example "UpgradeClassManager") is
			// made under the managers.
			T[] found = r.managers.GetComponentsInChildren<T>(true);
			return found.Length > 0 ? found[0] : Host.Build.Make(typeof(T).Name, r.managers).AddComponent<T>();
		}

		// A top bar button the core makes (TopBar/Buttons/NAME), else a new one.
		static GameObject TopBarButton(LobbyRefs r, string name)
		{
			// The slash makes Find follow a nested path, so the button must sit under a child
			// called Buttons, not directly under the top bar.
			Transform t = r.topBar.transform.Find("Buttons/" + name);
			return t != null ? t.gameObject : Host.Build.Button(name, r.topBar);
		}

		// The core's panel of that name, else a new one.
		static GameObject Panel(LobbyRefs r, string name)
		{
			// A name without a slash is looked up only among the direct children of the panels
			// root.
			Transform t = r.panels.transform.Find(name);
			return t != null ? t.gameObject : Host.Build.Make(name, r.panels);
		}

		// A panel the scene holds active so its parts wake, and that hides itself on its first Start (PopupPanel).
		static GameObject Popup(string name, GameObject parent)
		{
			Transform t = parent.transform.Find(name);
			GameObject go = t != null ? t.gameObject : Host.Build.Make(name, parent);
			// Both components are added whether the object was found or made.
			go.AddComponent<UIPanel>();
			go.AddComponent<PopupPanel>();
			return go;
		}

		/// <summary>
		/// Returns the ClosePopup so callers can set flags such as resumeGameWhenClose or
		/// isUpgradeClass on it.
		/// </summary>
		static ClosePopup Close(string name, GameObject panel)
		{
			return Host.Build.Button(name, panel).AddComponent<ClosePopup>();
		}

		/// <summary>
		/// Makes a button that activates target. The block layer defaults to First unless a caller
		/// passes another.
		/// </summary>
		static ActiveGameObjectButton Opener(string name, GameObject parent, GameObject target, BlockLayer layer = BlockLayer.First)
		{
			ActiveGameObjectButton b = Host.Build.Button(name, parent).AddComponent<ActiveGameObjectButton>();
			b.activeGameObject = target;
			b.blockLayer = layer;
			return b;
		}

		// ---- 21. Facility upgrades --------------------------------------------------------------------------------

		static GameObject upgradeFacilityUI, upgradeClassUI;

		/// <summary>
		/// Builds the upgrade choice popup, the facility tiers with their selection panel, and the
		/// facility manager's settings. It also leaves the facility and class panels in static
		/// fields for BuildClassUpgrades.
		/// </summary>
		static void BuildFacilityUpgrades(LobbyRefs r)
		{
			// The upgrade choice (facilities or classes) opened from the lobby's upgrade building.
			GameObject choice = Popup("Upgrade", r.panels);
			// The chained assignment keeps the panel for BuildClassUpgrades, whose back button
			// reopens it.
			GameObject facility = upgradeFacilityUI = Popup("UpgradeFacility", r.panels);
			// Made through Panel rather than Popup, so the class panel gets no PopupPanel and is
			// not hidden on its first Start.
			GameObject classes = upgradeClassUI = Panel(r, "UpgradeClass");
			classes.AddComponent<UIPanel>();
			classes.AddComponent<OnEnableListener>();
			// The top bar's upgrade button opens the choice.
			TopBarButton(r, "UpgradeButton").AddComponent<ActiveGameObjectButton>().activeGameObject = choice;

			ActiveGameObjectButton toFacility = Opener("btnUpgradeFacility", choice, facility);
			// The choice button also closes the choice popup, without resuming the game, since
			// another panel opens at once.
			toFacility.gameObject.AddComponent<ClosePopup>().resumeGameWhenClose = false;
			ActiveGameObjectButton toClasses = Opener("btnUpgradeUnit", choice, classes);
			toClasses.gameObject.AddComponent<ClosePopup>().resumeGameWhenClose = false;
			// The class button shows the state of the BATTLE_1 facility item, drawn on its
			// Background sprite.
			UpgradeFacilityStateButton unitState = toClasses.gameObject.AddComponent<UpgradeFacilityStateButton>();
			unitState.targetUpgradeItem = UpgradeFacilityManager.UpgradeItem.BATTLE_1;
			unitState.button = Host.Build.Sprite("Background", toClasses.gameObject);
			Close("Exit", choice);

			UpgradeFacilityManager manager = Manager<UpgradeFacilityManager>(r);
			// A fresh empty list replaces whatever data a reused manager held.
			manager.datas = new System.Collections.Generic.List<UpgradeFacilityData>();
			manager.initButton = toFacility;
			// One array serves all four tracks, one cost per tier 1 to 4. Changing an entry
			// changes it for every track.
			int[] costs = { 1500, 3000, 12000, 30000 };
			manager.adminUpgradeCosts = costs;
			manager.trainingUpgradeCosts = costs;
			manager.battleUpgradeCosts = costs;
			manager.questUpgradeCosts = costs;

			GameObject tiers = facility;
			string[] tracks = { "Admin", "Training", "Battle", "Quest" };
			UpgradeFacilityManager.UpgradeType[] types = { UpgradeFacilityManager.UpgradeType.ADMIN, UpgradeFacilityManager.UpgradeType.TRAINING,
				UpgradeFacilityManager.UpgradeType.BATTLE, UpgradeFacilityManager.UpgradeType.QUEST };
			// One pass per track; tracks and types are matched by index, so both arrays must keep
			// the same order.
			for (int t = 0; t < tracks.Length; t++)
			{
				LinkedUIButton next = null;
				// Counts down from tier 4 so each tier can link to the tier above, which is
				// already built. It stops at the first tier name already under the facility panel.
				// For example, if btnAdmin_2 exists, tiers 4 and 3 are made and tier 3's link
				// stays to tier 4.
				for (int i = 4; i >= 1 && facility.transform.Find("btn" + tracks[t] + "_" + i) == null; i--)
				{
					GameObject tier = Host.Build.Button("btn" + tracks[t] + "_" + i, tiers);
					Host.Build.Sprite("Background", tier);
					Host.Build.Sprite("icon", tier);
					LinkedUIButton b = tier.AddComponent<LinkedUIButton>();
					b.upgradeType = types[t];
					// Tier 1 is the first button and tier 4 the end; tiers 2 and 3 are neither.
					b.isFirstButton = i == 1;
					b.isEnd = i == 4;
					// Points to the collider of the tier above. Tier 4 gets null because next is
					// still null on the loop's first step.
					b.nextUIButtonCollider = next != null ? next.collider : null;
					next = b;
				}
			}

			GameObject selection = Host.Build.Make("Selection", facility);
			SelectionPanel sp = selection.AddComponent<SelectionPanel>();
			sp.icon = Host.Build.Sprite("Icon", selection);
			sp.title = Host.Build.Label("Title", selection);
			sp.description = Host.Build.Label("Description", selection);
			sp.facTitleLabel = Host.Build.Label("FacilityTitle", selection);
			GameObject buy = Host.Build.Button("BuyUpgrade", selection);
			buy.AddComponent<UISlicedSprite>();
			Host.Build.Make("Background", buy).AddComponent<UISlicedSprite>();
			sp.costLabel = Host.Build.Label("Cost", buy);
			// The same StateButton fills both the button and stateButton fields.
			sp.button = sp.stateButton = buy.AddComponent<StateButton>();
			// The third argument is the sprite name the Upgraded sprite shows.
			sp.upgradedSprite = Host.Build.Sprite("Upgraded", selection, "ui_upgfac_upgraded");
			Close("Exit", facility);
		}

		// ---- 22. Class upgrades -----------------------------------------------------------------------------------

		static readonly string[] UpgradeClassNames = { "Knight", "Warrior", "Rogue", "Archer", "Magician" };

		/// <summary>
		/// Fills the class panel kept by BuildFacilityUpgrades with five class pages of five skill
		/// tiers each. It adds a tab per class and a right panel, then writes the tab root and the
		/// panel back to the manager.
		/// </summary>
		static void BuildClassUpgrades(LobbyRefs r)
		{
			GameObject ui = upgradeClassUI;
			// The Exit button is marked as the class panel's close.
			Close("Exit", ui).isUpgradeClass = true;
			// The back button closes the class panel without resuming the game, and its added
			// opener shows the facility panel again.
			ClosePopup back = Close("btnUpgradeFacility", ui);
			back.resumeGameWhenClose = false;
			back.gameObject.AddComponent<ActiveGameObjectButton>().activeGameObject = upgradeFacilityUI;

			UpgradeClassManager manager = Manager<UpgradeClassManager>(r);
			// A tab root already set on the manager is reused, so tabs land with any core tabs.
			GameObject tabRoot = manager.tabRoot != null ? manager.tabRoot : Host.Build.Make("Tabs", ui);
			// The class pages sit together under one parent: a tab shows its page and hides the page's siblings. The tab,
			// the right panel and the manager name a page as "Knight", "Rogue"...
			GameObject pages = Host.Build.Make("Classes", ui);
			GroupTabCheckBox[] tabs = new GroupTabCheckBox[UpgradeClassNames.Length];
			for (int c = 0; c < UpgradeClassNames.Length; c++)
			{
				// A core page is found by its upper-case name (for example "KNIGHT"). It is
				// renamed and moved under the shared parent so the tab rule in the comment above
				// holds.
				Transform core = ui.transform.Find(UpgradeClassNames[c].ToUpper());
				GameObject page = core != null ? core.gameObject : Host.Build.Make(UpgradeClassNames[c], pages);
				page.name = UpgradeClassNames[c];
				page.transform.parent = pages.transform;
				UpgradeClassButton next = null;
				// Tiers are walked from 5 down to 1, so a newly made tier links to the tier above
				// as its next button. Tiers found as SKILL_s are kept as they are, but still
				// become the next link for the tier below.
				for (int s = 5; s >= 1; s--)
				{
					Transform coreTier = page.transform.Find("SKILL_" + s);
					GameObject skill = coreTier != null ? coreTier.gameObject : ClassTier(page, s, next);
					// Relies on each tier, found or made, holding an UpgradeClassButton; the next
					// line uses it at once.
					UpgradeClassButton b = skill.GetComponentInChildren<UpgradeClassButton>();
					// The tier's progress bar behind its button.
					b.bigBackground = Host.Build.Sprite("Progress", skill);
					next = b;
				}
				GameObject tab = Host.Build.Button("chk" + UpgradeClassNames[c], tabRoot);
				// With tabRoot as the radio root, checking one class tab unchecks the others.
				tab.AddComponent<UICheckbox>().radioButtonRoot = tabRoot.transform;
				tabs[c] = tab.AddComponent<GroupTabCheckBox>();
				tabs[c].linkedGameObject = page;
			}

			GameObject right = Host.Build.Make("RightPanel", ui);
			UpgradeClassRightPanel rp = right.AddComponent<UpgradeClassRightPanel>();
			rp.skillInfo = Host.Build.Make("SkillInfo", right);
			rp.icon = Host.Build.Sprite("Icon", rp.skillInfo);
			rp.title = Host.Build.Label("Title", rp.skillInfo);
			rp.description = Host.Build.Label("Description", rp.skillInfo);
			rp.tabInfo = Host.Build.Make("TabInfo", right);
			rp.classTitle = Host.Build.Label("ClassTitle", rp.tabInfo);
			// Ten labels, Class1 to Class10, for the classes the selected tab lists.
			rp.beneficialClasses = new UILabel[10];
			for (int i = 0; i < rp.beneficialClasses.Length; i++)
				rp.beneficialClasses[i] = Host.Build.Label("Class" + (i + 1), rp.tabInfo);
			// The right panel gets the same tab array, in UpgradeClassNames order.
			rp.groupTabCheckBoxes = tabs;

			manager.tabRoot = tabRoot;
			manager.upgradeClassUI = ui;
			manager.availableColor = Color.white;
			// Text color for tiers that are available (white) and not available (grey).
			manager.notAvailableColor = Color.grey;
		}

		/// <summary>
		/// Builds one SKILL_s tier: a buy button with its sprites and cost label, and two radio
		/// options. It returns the tier root for the caller to finish.
		/// </summary>
		static GameObject ClassTier(GameObject page, int s, UpgradeClassButton next)
		{
			GameObject skill = Host.Build.Make("SKILL_" + s, page);
			// Unity throws when a tag is not defined in the project's tag list, so "Skill Root"
			// must exist there.
			skill.tag = "Skill Root";
			GameObject buy = Host.Build.Button("UpgradeButton", skill);
			Host.Build.Make("Background", buy).AddComponent<UISlicedSprite>();
			Host.Build.Make("Marker", buy).AddComponent<UISlicedSprite>();
			Host.Build.Make("Kurestal", buy).AddComponent<UISlicedSprite>();
			Host.Build.Label("Cost", buy);
			UpgradeClassButton b = buy.AddComponent<UpgradeClassButton>();
			// Only tier 1 is the first upgrade; each other tier points on to the tier above
			// through nextButton.
			b.firstUpgrade = s == 1;
			b.nextButton = next;
			// Options A and B share the tier as radio root, so only one of the two is checked per
			// tier.
			foreach (string option in new[] { "A", "B" })
			{
				GameObject radio = Host.Build.Button("btn" + option, skill);
				radio.AddComponent<UICheckbox>().radioButtonRoot = skill.transform;
				Host.Build.Sprite("Background", radio);
				Host.Build.Sprite("Checkmark", radio);
				radio.AddComponent<UpgradeClassRadioButton>();
			}
			return skill;
		}

		// ---- 23. Black market -------------------------------------------------------------------------------------

		static void BuildBlackMarket(LobbyRefs r)
		{
			// The window starts inactive and is not a Popup; the door's EventButtonControl holds
			// it as its black market.
			GameObject win = Host.Build.Make("BlackMarket", r.panels);
			win.SetActive(false);
			win.AddComponent<UIPanel>();
			win.AddComponent<InitPosition>();
			BlackMarketManager bm = win.AddComponent<BlackMarketManager>();
			bm.cam = r.cam;
			bm.title = Host.Build.Label("Title", win).gameObject;
			bm.tradeInValue = Host.Build.Label("TradeInValue", win).gameObject;
			bm.returnValue = Host.Build.Label("ReturnValue", win).gameObject;
			bm.returnBonus = Host.Build.Label("ReturnBonus", win).gameObject;
			bm.tradeInIcon = Host.Build.Sprite("TradeInIcon", win).gameObject;
			bm.returnIcon = Host.Build.Sprite("ReturnIcon", win).gameObject;
			bm.tradeButton = Host.Build.Button("Trade", win);
			bm.tradeButton.AddComponent<UIButton>();
			Host.Build.Label("Label", bm.tradeButton, "TRADE");
			// The first trade direction is the initial one. CrystalForMoney is built but not
			// stored on the manager.
			bm.initMoneyForCrystal = TradeChoice("MoneyForCrystal", win).transform;
			TradeChoice("CrystalForMoney", win);
			// Five ratio options, Option1 to Option5; the first one is the initial choice.
			bm.tradeRatio = new GameObject[5];
			for (int i = 0; i < 5; i++)
			{
				GameObject option = TradeChoice("Option" + (i + 1), win);
				Host.Build.Sprite("OptionSprite", option);
				Host.Build.Label("TradeRatio", option);
				bm.tradeRatio[i] = option;
			}
			bm.initTradeOption = bm.tradeRatio[0].transform;
			GameObject quest = Host.Build.Make("QuestDetails", win);
			bm.questDetails = quest.transform;
			Host.Build.Label("QuestName", quest);
			Host.Build.Sprite("QuestIcon", quest);
			Host.Build.Label("QuestReputation", quest);
			GameObject stars = Host.Build.Make("BonusStar", quest);
			// Four bonus stars, Star1 to Star4.
			for (int i = 1; i <= 4; i++)
				Host.Build.Sprite("Star" + i, stars);
			Host.Build.Button("Exit", win);

			// The market's door in the lobby: open 14 days of every 28 once a city is held (BlackMarketController).
			GameObject door = Host.Build.Button("BlackMarketButton", r.map != null ? r.map : r.root);
			door.AddComponent<UIButton>();
			door.AddComponent<BlackMarketController>();
			EventButtonControl ebc = door.AddComponent<EventButtonControl>();
			ebc.eventTypes = EventTypes.BlackMarket;
			ebc.blackMarket = win;
			ebc.blackMarketFaction = BlackMarketFaction.GoldenScale;
		}

		/// <summary>
		/// An image button that swaps between the idle and hover sprites. Its Background starts on
		/// the idle sprite.
		/// </summary>
		static GameObject TradeChoice(string name, GameObject parent)
		{
			GameObject go = Host.Build.Button(name, parent);
			UIImageButton ib = go.AddComponent<UIImageButton>();
			ib.normalSprite = "ui_blackmarket_btn_idle";
			ib.hoverSprite = "ui_blackmarket_btn_on";
			ib.target = Host.Build.Sprite("Background", go, ib.normalSprite);
			return go;
		}

		// ---- 24. Premium shop -------------------------------------------------------------------------------------

		static void BuildPremiumShop(LobbyRefs r)
		{
			// The premium shop finds the unit slots through the object tagged LobbyMenu.
			r.lobbyMenu.tag = "LobbyMenu";
			// The unit list is a self-hiding popup. The shop page is a plain object that starts
			// inactive.
			GameObject list = Popup("PremiumBuy", r.panels);
			GameObject shop = Host.Build.Make("PremiumShop", r.panels);
			shop.SetActive(false);
			shop.AddComponent<UIPanel>();
			// The top bar's Premium button opens the unit list.
			Opener("Premium", r.topBar, list);
			Close("Exit", list);

			UnitEnum[] units = { UnitEnum.Dragoon, UnitEnum.AbyssKnight, UnitEnum.Archmage, UnitEnum.Windwalker, UnitEnum.Nightshade };
			foreach (UnitEnum u in units)
			{
				// The name drops underscores from the enum name, so Dragoon gives
				// "PremiumDragoon". Each button knows both the list and the shop page.
				PremiumRecruitButton b = Host.Build.Button("Premium" + u.ToString().Replace("_", ""), list).AddComponent<PremiumRecruitButton>();
				b.parent = list;
				b.premiumShop = shop;
				b.unitEnum = u;
			}

			// The shared "purchase in progress" overlay. It is tagged so it can be found by tag
			// and starts hidden.
			GameObject progress = Host.Build.Make("PurchaseInProgress", r.panels);
			progress.tag = "PurchaseInProgress";
			progress.SetActive(false);
			UILabel progressLabel = Host.Build.Label("Message", progress);
			progressLabel.gameObject.AddComponent<PremiumPurchaseTweening>();
			GameObject ok = Host.Build.Button("OK", progress);
			// Two managers share one root: the parent one on the overlay holds the label and OK
			// button, and the second sits on the OK button itself.
			PurchaseInProgressManager pm = progress.AddComponent<PurchaseInProgressManager>();
			pm.root = progress;
			pm.ok = ok;
			pm._label = progressLabel;
			pm.isParent = true;
			PurchaseInProgressManager okm = ok.AddComponent<PurchaseInProgressManager>();
			okm.root = progress;

			PremiumShopManager sm = shop.AddComponent<PremiumShopManager>();
			sm.premiumBuy = list;
			sm._sprite = Host.Build.Sprite("Portrait", shop);
			sm._spriteIcon = Host.Build.Sprite("ClassIcon", shop);
			sm._labelName = Host.Build.Label("Name", shop);
			sm._labelDescription = Host.Build.Label("Description", shop);
			sm._labelSpeAbiTitle = Host.Build.Label("SpecialAbilityTitle", shop);
			sm._labelSpeAbi = Host.Build.Label("SpecialAbility", shop);
			sm._premiumShopStatsPanel = StatsRows<PremiumShopStatsPanel>(Host.Build.Make("Stats", shop));
			GameObject buyNow = Host.Build.Button("BuyNow", shop);
			PurchaseVirtualItemButton pv = buyNow.AddComponent<PurchaseVirtualItemButton>();
			pv._label = Host.Build.Label("lblBuyNow", buyNow);
			// Buy Now and Restore Purchase both point to the same progress overlay.
			pv.PurchasementInProgress = progress;
			pv.recruit = buyNow;
			sm._purchaseVirtualItemButton = pv;
			Host.Build.Button("RestorePurchase", shop).AddComponent<RestorePurchase>().PurchasementInProgress = progress;
			Host.Build.Button("Exit", shop);
		}

		// A stats panel's four rows (Stat1..Stat4: a sprite, a label and a tooltip button each).
		static T StatsRows<T>(GameObject stats) where T : StatsPanel
		{
			// Fills rows Stat1 to Stat4 by index. This relies on the panel's statSprites,
			// statLabels and toolTipButtons arrays already having room for four entries.
			T panel = stats.AddComponent<T>();
			// No class-change buttons are set; the empty array takes the place of null.
			panel.changeClassButtons = new ChangeClassButton[0];
			for (int i = 0; i < 4; i++)
			{
				GameObject row = Host.Build.Make("Stat" + (i + 1), stats);
				panel.statSprites[i] = Host.Build.Sprite("Icon", row);
				panel.statLabels[i] = Host.Build.Label("Value", row);
				panel.toolTipButtons[i] = Host.Build.Button("Tip", row).AddComponent<ToolTipButton>();
			}
			return panel;
		}

		// ---- 25. Achievements -------------------------------------------------------------------------------------

		static readonly string[][] AchCategories =
		{
			new[] { "Recruitment", "R1", "R2", "R3", "R4", "R5", "R6", "R7", "R8", "R9", "R10", "R11", "R12", "R13", "R14", "R15", "R16", "R17" },
			new[] { "League", "L1", "L2", "L3", "L4", "L5", "L6", "L7" },
			new[] { "Conquest", "C1", "C2", "C3", "C4", "C5" },
			new[] { "Upgrades", "U1", "U2", "U3", "U4", "U5", "U6", "U7", "U8", "U9", "U10", "U11" },
			new[] { "Quests", "Q1", "Q2", "Q3", "Q4", "Q5", "Q6", "Q7", "Q8", "Q9" },
			new[] { "Battlethon", "B1", "B2", "B3", "B4" },
			new[] { "Dungeons", "D1", "D2", "D3", "D4", "D5", "D6", "D7" },
		};

		/// <summary>
		/// Kept so BuildClassDatabase can hand this grid to the object factory.
		/// </summary>
		static UIGrid achGrid;

		/// <summary>
		/// Builds the achievement panel with summary and list pages, the category buttons that fill
		/// the shared grid, the medal tooltip, and the unlock notice with its manager.
		/// </summary>
		static void BuildAchievements(LobbyRefs r)
		{
			GameObject panelGO = Host.Build.Make("AchievementsPanel", r.panels);
			panelGO.AddComponent<UIPanel>();
			AchievementPanel panel = panelGO.AddComponent<AchievementPanel>();
			// The top bar's achievement button opens this panel.
			TopBarButton(r, "AchievementButton").AddComponent<AchievementInitButton>().panel = panel;
			Close("Exit", panelGO);

			GameObject pages = Host.Build.Make("Pages", panelGO);
			GameObject summary = Host.Build.Make("SummaryPage", pages);
			GameObject listPage = Host.Build.Make("ListPage", pages);
			panel.detailPage = listPage;
			// Both tabs link to the same Pages object and differ only by page name. The panel root
			// is their radio root, so one tab is checked at a time.
			panel.summaryButton = Tab("btnSummary", panelGO, pages, "Summary");
			Tab("btnList", panelGO, pages, "List");

			panel.titleLabel = Host.Build.Label("Title", summary);
			panel.titleSprite = Host.Build.Sprite("TitleSprite", summary);
			panel.goldLabel = Host.Build.Label("Gold", summary);
			panel.kurestalLabel = Host.Build.Label("Kurestal", summary);
			panel.progressText = Host.Build.Label("NextRank", summary);
			GameObject bar = Host.Build.Make("Bar", summary);
			panel.achievementBar = bar.AddComponent<LoadingBar>();
			panel.achievementBar.bar = Host.Build.Sprite("Fill", bar);
			panel.recentAchIcons = new AchIcon[5];
			for (int i = 0; i < 5; i++)
			{
				GameObject medal = Host.Build.Button("Recent" + (i + 1), summary);
				AchIcon icon = medal.AddComponent<AchIcon>();
				icon.medalSprite = Host.Build.Sprite("Medal", medal);
				// The medal stays hidden until an achievement fills the slot.
				icon.medalSprite.enabled = false;
				icon.backgroundSprite = Host.Build.Sprite("Background", medal);
				icon.achName = Host.Build.Label("Name", medal);
				medal.AddComponent<ActivateFloatTextButton>();
				panel.recentAchIcons[i] = icon;
			}

			GameObject clip = Host.Build.Make("List", listPage);
			clip.AddComponent<UIPanel>();
			UIDraggablePanel drag = clip.AddComponent<UIDraggablePanel>();
			// Uses the scene's factory when the refs hold one, otherwise the one under the
			// managers.
			ObjectFactoryManager factory = r.factory != null ? r.factory : Manager<ObjectFactoryManager>(r);
			// A grid the factory already has is moved into this list. Each row is then 90 units
			// tall.
			achGrid = Grid(factory.achGrid, "Grid", clip);
			achGrid.cellHeight = 90;
			UIScrollBar scroll = Host.Build.Make("ScrollBar", listPage).AddComponent<UIScrollBar>();
			GameObject cats = Host.Build.Make("Categories", listPage);
			PopulateAchListButton[] buttons = new PopulateAchListButton[AchCategories.Length];
			// Each AchCategories row gives the button name in entry 0 and the achievement names
			// after it.
			for (int c = 0; c < AchCategories.Length; c++)
			{
				GameObject cat = Host.Build.Button(AchCategories[c][0], cats);
				PopulateAchListButton b = cat.AddComponent<PopulateAchListButton>();
				b.grid = achGrid;
				// All but entry 0 is copied. For League, 8 entries give 7 names, L1 to L7.
				b.achievementNames = new string[AchCategories[c].Length - 1];
				System.Array.Copy(AchCategories[c], 1, b.achievementNames, 0, b.achievementNames.Length);
				b.scrollbar = scroll;
				b.uiDragPanel = drag;
				b.background = Host.Build.Sprite("Background", cat);
				b.achName = Host.Build.Label("Label", cat, AchCategories[c][0].ToUpper());
				b.selectedColor = new Color(1f, 0.8f, 0.2f, 1f);
				buttons[c] = b;
			}
			// Done after the loop so every button gets the complete array of its siblings.
			foreach (PopulateAchListButton b in buttons)
				b.buttons = buttons;
			// Recruitment, the first row, is the category the panel starts on.
			panel.initAchButton = buttons[0];

			// The medal tooltip.
			// Faded out (its panel's alpha) until a medal is tapped.
			GameObject tip = Host.Build.Make("FloatingText", r.panels);
			tip.AddComponent<UIPanel>().alpha = 0f;
			FloatingText ft = tip.AddComponent<FloatingText>();
			ft.titleLabel = Host.Build.Label("Title", tip);
			ft.descriptionLabel = Host.Build.Label("Description", tip);
			// Fades the tooltip from hidden to fully shown in 0.3 seconds.
			TweenAlpha fade = Host.Build.Tween<TweenAlpha>(tip);
			fade.from = 0f;
			fade.to = 1f;
			fade.duration = 0.3f;
			ft.tweenAlphas = new[] { fade };

			// The unlock notice.
			GameObject notice = Host.Build.Make("AchievementNotification", r.root);
			// Placed under the scene root rather than the panels.
			NotificationPanel np = notice.AddComponent<NotificationPanel>();
			np.achDescription = Host.Build.Label("AchName", notice);
			np.achBackground = Host.Build.Sprite("AchBg", notice);
			np.achIcon = Host.Build.Sprite("AchIcon", notice);
			np.alphaTweener = Host.Build.Tween<TweenAlpha>(notice);
			np.alphaTweener.from = 0f;
			np.alphaTweener.to = 1f;
			np.alphaTweener.duration = 0.5f;
			np.posTweener = Host.Build.Tween<TweenPosition>(notice);
			// The notice slides down from y 500 to y 300 while fading in, both over 0.5 seconds.
			np.posTweener.from = new Vector3(0, 500, 0);
			np.posTweener.to = new Vector3(0, 300, 0);
			np.posTweener.duration = 0.5f;
			np.atlasMaterial = Host.Build.Material("NotificationAtlas");
			// Made directly under the managers rather than through Manager, so an existing
			// NotificationManager is not reused.
			Host.Build.Make("NotificationManager", r.managers).AddComponent<NotificationManager>().notificationPanel = np;
		}

		// The core's grid moved into its panel, else a new one.
		static UIGrid Grid(UIGrid existing, string name, GameObject parent)
		{
			// With no core grid, a new one is made under the parent.
			if (existing == null) return Host.Build.Make(name, parent).AddComponent<UIGrid>();
			existing.transform.parent = parent.transform;
			// Only the grid's own object takes the parent's layer; its children keep theirs.
			existing.gameObject.layer = parent.layer;
			return existing;
		}

		/// <summary>
		/// A radio tab under parent that shows one named page of pages.
		/// </summary>
		static BaseGroupTabCheckBox Tab(string name, GameObject parent, GameObject pages, string pageName)
		{
			GameObject go = Host.Build.Button(name, parent);
			go.AddComponent<UICheckbox>().radioButtonRoot = parent.transform;
			BaseGroupTabCheckBox tab = go.AddComponent<BaseGroupTabCheckBox>();
			tab.linkedGameObject = pages;
			tab.pageName = pageName;
			return tab;
		}

		// ---- 26. Class database -----------------------------------------------------------------------------------

		static void BuildClassDatabase(LobbyRefs r)
		{
			// The grid popup and the detail popup both hide themselves on their first Start.
			GameObject db = Popup("ClassDB", r.panels);
			GameObject detail = Popup("ClassDBDetail", r.panels);

			GameObject mapParent = r.map != null ? r.map : r.root;
			ActiveGameObjectButton building = Opener("ClassDatabase", mapParent, db);
			// The building's opener starts with its collider off, so it takes no taps until
			// something turns it on.
			building.collider.enabled = false;
			building.gameObject.AddComponent<ClassDatabaseBuilding>()._sprite = Host.Build.Make("Sprite", building.gameObject).AddComponent<UISlicedSprite>();
			// The manager also hooks a map opener and a tutorial opener; no panel of this scene shows them, so they only exist.
			GameObject mapButton = Host.Build.Make("ClassDBMapButton", mapParent);
			mapButton.SetActive(false);
			GameObject tutorialButton = Host.Build.Make("ClassDBTutorialButton", mapParent);
			tutorialButton.SetActive(false);

			// The manager gets the building opener, two hidden openers and the grid's Exit button.
			ClassDatabaseManager manager = Manager<ClassDatabaseManager>(r);
			manager.classDBInitButton = building;
			manager.classDBMapInitButton = mapButton.AddComponent<ActiveGameObjectButton>();
			manager.classDBMapTutorialInitButton = tutorialButton.AddComponent<ActiveGameObjectButton>();
			manager.classDBCloseButton = Close("Exit", db);
			ObjectFactoryManager factory = r.factory != null ? r.factory : Manager<ObjectFactoryManager>(r);
			GameObject clip = Host.Build.Make("List", db);
			clip.AddComponent<UIPanel>();
			// Reuses the factory's class grid, moved into this list, or makes a new one.
			manager.grid = Grid(factory.classDbGrid, "Grid", clip);

			ClassDBBar bar = Host.Build.Make("Progress", db).AddComponent<ClassDBBar>();
			bar.bar = Host.Build.Make("Bar", bar.gameObject).AddComponent<LoadingBar>();
			bar.bar.bar = Host.Build.Sprite("Fill", bar.bar.gameObject);
			bar.percent = Host.Build.Label("Percent", bar.gameObject);
			bar.scrollBar = Host.Build.Make("ScrollBar", db).AddComponent<UIScrollBar>();

			// The detail is opened over the grid: closing it leaves the days stopped.
			ClosePopup detailClose = Close("Exit", detail);
			detailClose.resumeGameWhenClose = false;
			// The card panel built here also goes to the right panel, the stats panel and the
			// object factory.
			ClassDBCardPanel card = Card(Host.Build.Make("CardPanel", detail));
			card.closePopup = detailClose;
			GameObject right = Host.Build.Make("ClassDBRightPanel", detail);
			ClassDBRightPanel rp = right.AddComponent<ClassDBRightPanel>();
			rp.cardPanel = card;
			rp.quote = Host.Build.Label("Quote", right);
			rp.desc = Host.Build.Label("Description", right);
			rp.className = Host.Build.Label("ClassName", right);
			ClassDBStatsPanel stats = StatsRows<ClassDBStatsPanel>(Host.Build.Make("Stats", right));
			stats.cardPanel = card;
			// The base stats panel hooks the class-advancement controller on enable; the detail page holds one unseen.
			ClassAdvController[] adv = r.panels.GetComponentsInChildren<ClassAdvController>(true);
			// The first advancement controller under the panels is used, even an inactive one; one
			// is made only when none exists.
			if (adv.Length > 0) stats.controller = adv[0];
			else
			{
				GameObject ctl = Host.Build.Make("ClassAdvControllerRef", detail);
				ctl.SetActive(false);
				stats.controller = ctl.AddComponent<ClassAdvController>();
			}

			// These loads rely on RegisterUpgradePrefabs having run first, which
			// BuildUpgradePanels ensures. This cast gives null when nothing is found under the
			// path.
			factory.achChild = (GameObject)Resources.Load(AchChildPrefab, typeof(GameObject));
			// Now the factory gets the achievement grid from BuildAchievements and the class grid
			// from above.
			factory.achGrid = achGrid;
			factory.classDBChild = (GameObject)Resources.Load(ClassDBCardPrefab, typeof(GameObject));
			factory.classDbGrid = manager.grid;
			factory.cardPanel = card;
		}

		/// <summary>
		/// Adds the card panel with its Enable and Disable halves, and puts the avatar, icons and
		/// class name under Enable. Both the scene's card and the ClassDBCard prefab use it.
		/// </summary>
		static ClassDBCardPanel Card(GameObject go)
		{
			ClassDBCardPanel card = go.AddComponent<ClassDBCardPanel>();
			card.enablePanel = Host.Build.Make("Enable", go);
			card.disablePanel = Host.Build.Make("Disable", go);
			card.avatar = Host.Build.Sprite("Avatar", card.enablePanel);
			card.bigIcon = Host.Build.Sprite("ClassIcon", card.enablePanel);
			card.smallIcon = Host.Build.Sprite("SmallClassIcon", card.enablePanel);
			card.className = Host.Build.Label("ClassName", card.enablePanel);
			return card;
		}

		/// <summary>
		/// Static, so registration happens once even if the scene is built again.
		/// </summary>
		static bool upgradePrefabsRegistered;

		// The prefabs the object factory spawns, and the atlases the class database cards load.
		static void RegisterUpgradePrefabs()
		{
			if (upgradePrefabsRegistered) return;
			upgradePrefabsRegistered = true;
			// The achievement row template is returned inactive.
			EngineHost.RegisterResource(AchChildPrefab, () =>
			{
				GameObject go = new GameObject("AchievementChild");
				AchievementChild child = go.AddComponent<AchievementChild>();
				child.medalSprite = Host.Build.Sprite("Medal", go);
				child.medalBg = Host.Build.Sprite("MedalBg", go);
				child.titleLabel = Host.Build.Label("Title", go);
				child.descriptionLabel = Host.Build.Label("Description", go);
				child.pointSprite = Host.Build.Sprite("PointFlag", go);
				child.pointLabel = Host.Build.Label("Points", go);
				go.SetActive(false);
				return go;
			});
			// The class card template gets a BoxCollider and the same layout as the scene's card
			// panel.
			EngineHost.RegisterResource(ClassDBCardPrefab, () =>
			{
				GameObject go = new GameObject("ClassDBCard");
				go.AddComponent<BoxCollider>();
				Card(go);
				return go;
			});
			RegisterAtlas("Atlas/SmallAvatarsAtlas");
			// One atlas per UnitCategory value, named "Atlas/ClassAdv" followed by the value's
			// name.
			foreach (UnitCategory c in System.Enum.GetValues(typeof(UnitCategory)))
				RegisterAtlas("Atlas/ClassAdv" + c);
		}

		static void RegisterAtlas(string path)
		{
			EngineHost.RegisterResource(path, () =>
			{
				// The atlas object is named after the last path segment, so
				// "Atlas/SmallAvatarsAtlas" gives "SmallAvatarsAtlas". The material is looked up
				// by that same name.
				UIAtlas atlas = new GameObject(path.Substring(path.LastIndexOf('/') + 1)).AddComponent<UIAtlas>();
				atlas.spriteMaterial = Host.Build.Material(atlas.name);
				return atlas;
			});
		}
	}
}
