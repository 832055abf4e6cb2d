using UnityEngine;

namespace Host
{
	// The lobby's unit area: the five lobby slots (CharacterControl, LobbyUnitManager), recruitment (RecruitmentManager,
	// RecruitmentControl's bar, RecruitmentListControl), unit management (UnitManagementManager, UnitDismissControl), the
	// training profile (TrainingManager), class advancement (ClassAdvController) and the settings panel (AudioButton,
	// AudioSlider). Only the objects these panels' code reaches: serialized references and the names it raycasts or finds.
	public static partial class LobbyScene
	{
		const string PageIndicatorPrefab = "Host/PageIndicator";
		const string TrainingDividerPrefab = "Host/TrainingBarMeasurement";

		static partial void BuildUnitPanels(LobbyRefs r)
		{
			EngineHost.RegisterResource(PageIndicatorPrefab, () => Host.Build.Sprite("PageIndicator", null, "ui_unitmanagement_page_idle").gameObject);
			EngineHost.RegisterResource(TrainingDividerPrefab, () => Host.Build.Sprite("TrainingBarMeasurement", null).gameObject);

			// The slots sit under LobbyCharControl: CharacterControl reaches it two levels up, RecruitmentListControl one
			// level up from a slot; LobbyCharControl reaches LobbyMenuControl on its own parent.
			LobbyMenuControl menuControl = r.lobbyMenu.GetComponent<LobbyMenuControl>();
			GameObject chars = r.lobbyMenu.transform.Find("LobbyCharControl").gameObject;
			chars.GetComponent<LobbyCharControl>().trainingIcons = new string[0];
			// RecruitmentListControl finds the roster's PlayerManager by the name "UnitBattle".
			GameObject unitBattle = r.managers.transform.Find("PlayerManager").gameObject;
			unitBattle.name = "UnitBattle";
			chars.GetComponent<LobbyCharControl>().unitBattle = unitBattle;

			// The class table (ClassAdvHelper fills it in Awake) that the profiles and class advancement read.
			Host.Build.Make("ClassAdvHelper", r.managers).AddComponent<ClassAdvHelper>();

			GameObject recruitment = RecruitmentPanel(r);
			GameObject management = UnitManagementPanel(r, r.lobbyMenu, chars);
			GameObject classAdv = ClassAdvPanel(r);
			TrainingPanel(r, management, classAdv);
			RecruitmentListPanel(r, r.lobbyMenu, recruitment);
			RecruitmentBar(r);

			// The top bar's unit buttons open these panels (LobbyControl: 0 unit management, 1 recruitment, 7 the search result).
			if (r.lobby.topBarMenu == null || r.lobby.topBarMenu.Length < 8)
				r.lobby.topBarMenu = new GameObject[8];
			r.lobby.topBarMenu[0] = management;
			r.lobby.topBarMenu[1] = recruitment;
			r.lobby.topBarMenu[7] = r.recruitment;

			r.calendar.recruitment = recruitment;

			// Slots 4 and 5 are bought with gold, the fifth after the fourth.
			GameObject[] slots = menuControl.units;
			for (int i = 0; i < slots.Length; i++)
			{
				slots[i].transform.parent = chars.transform;
				Slot(slots[i], r, recruitment, management);
				CharacterControl c = slots[i].transform.Find("UnitSlot").GetComponent<CharacterControl>();
				c.unitSlot5 = i + 1 < slots.Length ? slots[i + 1].transform.Find("UnitSlot").gameObject : null;
				c.unlockGold = i == 3 ? 2000 : i == 4 ? 4000 : 0;
			}

			SettingsPanel(r);
		}

		// A button the code raycasts by name, with the UIImageButton and Background sprite its sprite swaps use.
		static GameObject UImageButton(string name, GameObject parent, string label = null)
		{
			GameObject b = Host.Build.Button(name, parent);
			UIImageButton ib = b.AddComponent<UIImageButton>();
			UISprite bg = Host.Build.Sprite("Background", b);
			ib.target = bg;
			if (label != null) Host.Build.Label("Label", b, label);
			return b;
		}

		static TutorialTweening UPointer(string name, GameObject parent)
		{
			GameObject p = Host.Build.Sprite(name, parent).gameObject;
			p.AddComponent<UISpriteAnimation>();
			TutorialTweening t = p.AddComponent<TutorialTweening>();
			p.SetActive(false);
			return t;
		}

		// What a lobby slot's code reaches beyond the core's slot: the panels its button opens, the bar's sprite, and the
		// experience bar under the "+1" popup.
		static void Slot(GameObject slot, LobbyRefs r, GameObject recruitment, GameObject management)
		{
			LobbyUnitManager lum = slot.GetComponent<LobbyUnitManager>();
			lum.childTrainBar.GetComponent<TrainingBarControl>().bar = Host.Build.Sprite("Bar", lum.childTrainBar);
			TraningPopUpControl pop = lum.statsIncreasePopUp.GetComponent<TraningPopUpControl>();
			pop.statsValue.AddComponent<StatsUpControl>();
			lum.statsExperience.AddComponent<UISlider>();
			lum.statsExperience.AddComponent<ExperienceBarControl>().statsValue = pop.statsValue;
			lum.statsIncreasePopUp.SetActive(false);
			lum.trainMePopUp.SetActive(false);

			CharacterControl cc = slot.transform.Find("UnitSlot").GetComponent<CharacterControl>();
			cc.UnitManagement = management;
			cc.Recruitment = recruitment;
			cc.RecruitmentList = r.recruitment;
			cc.blockLayer = BlockLayer.First;
		}

		// Recruitment: four places (tap one, tap it again to pay and search) and the exit.
		static GameObject RecruitmentPanel(LobbyRefs r)
		{
			GameObject panel = Panel("Recruitment", r.panels);
			RecruitmentManager m = panel.AddComponent<RecruitmentManager>();
			m.cam = r.cam;
			m.recruitment = panel;
			m.blockLayer = BlockLayer.First;
			m.recruitmentDays = new int[] { 3, 5, 5, 7 };
			m.recruitmentGold = new int[] { 500, 1000, 1000, 2000 };
			string[] names = { "Village", "Forest", "Mountain", "City" };
			m.places = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				m.places[i] = Host.Build.Make("Place" + (i + 1), panel);
				UImageButton(names[i], m.places[i], names[i].ToUpper());
				Host.Build.Label("Gold", m.places[i], "-" + m.recruitmentGold[i]);
			}
			UImageButton("Exit", panel);
			UPointer("TutorialPointer", panel);
			panel.SetActive(false);
			return panel;
		}

		// The search bar RecruitmentControl fills while the search counts down.
		static void RecruitmentBar(LobbyRefs r)
		{
			GameObject bar = Host.Build.Make("RecruitmentBar", r.topBar);
			bar.AddComponent<UISlider>();
			bar.AddComponent<RecruitmentBarControl>();
			GameObject fg = Host.Build.Sprite("Foreground", bar).gameObject;
			fg.AddComponent<UISpriteAnimation>();
			fg.AddComponent<TutorialTweening>();
			RecruitmentControl control = r.managers.transform.Find("RecruitmentControl").GetComponent<RecruitmentControl>();
			control.recruitmentBar = bar;
			control.recruitmentList = r.recruitment;
			control.blockLayer = BlockLayer.First;
		}

		// The search result: up to five recruits, the chosen one's profile and stats, the salary and "Recruit".
		static void RecruitmentListPanel(LobbyRefs r, GameObject menu, GameObject recruitment)
		{
			GameObject panel = r.recruitment;
			panel.AddComponent<UIPanel>();
			panel.AddComponent<InitPosition>();
			RecruitmentListControl list = panel.GetComponent<RecruitmentListControl>();
			list.cam = r.cam;
			list.blockLayer = BlockLayer.First;
			list.topBar = r.topBar;
			list.lobbyMenu = menu;
			list.recruitment = recruitment;
			list.recruitSearch = r.managers.transform.Find("RecruitmentControl").gameObject;
			list.unitNameList = new string[0];
			Host.Build.Sprite("Background", Host.Build.Make("BackgroundParent", panel));
			list.daysLeftGO = Host.Build.Label("DaysLeft", panel).gameObject;
			list.recruitmentPlaceGO = Host.Build.Label("Place", panel).gameObject;
			list.unitsParent = Host.Build.Make("Units", panel);
			list.units = new GameObject[5];
			for (int i = 0; i < 5; i++)
			{
				list.units[i] = UImageButton("Unit" + (i + 1), list.unitsParent);
				list.units[i].AddComponent<ImageButtonControl>();
				Host.Build.Label("Name", list.units[i]);
				Host.Build.Sprite("Symbol", list.units[i]);
			}
			list.unitProfile = Host.Build.Make("UnitProfile", panel);
			Host.Build.Sprite("Avatar", list.unitProfile);
			GameObject profile = Host.Build.Make("Profile", list.unitProfile);
			foreach (string n in new string[] { "Class", "Name", "Level", "Rarity" })
				Host.Build.Label(n, profile);
			Host.Build.Sprite("Symbol", profile);
			Host.Build.Label("Dialogue", list.unitProfile);
			list.unitStats = Host.Build.Make("UnitStats", panel);
			foreach (string n in new string[] { "Strength", "Stamina", "Intelligence", "Agility" })
				Host.Build.Label("Value", Host.Build.Make(n, list.unitStats));
			// Recruit sits with the profile, which hides when no recruit is left.
			list.recruit = UImageButton("Recruit", list.unitProfile, "RECRUIT");
			Host.Build.Label("Salary", list.recruit);
			list.noUnits = Host.Build.Label("NoUnits", panel, "NO UNITS FOUND").gameObject;
			UImageButton("Exit", panel);
			UImageButton("Back", panel);
			UPointer("TutorialPointerRecResult", Host.Build.Make("TutorialPointerParent", panel));
		}

		// Unit management: seven rows of the roster a page, paging, the party toggle, the profile and the dismissal.
		static GameObject UnitManagementPanel(LobbyRefs r, GameObject menu, GameObject chars)
		{
			GameObject panel = Panel("UnitManagement", r.panels);
			UnitManagementManager m = panel.AddComponent<UnitManagementManager>();
			m.pageIndicator = ((GameObject)Resources.Load(PageIndicatorPrefab, typeof(GameObject))).transform;
			m.pageParent = Host.Build.Make("Pages", panel);
			m.trainingProfile = r.training.gameObject;
			m.lobbyMenu = menu;
			m.lobbyUnitParent = chars;
			m.blockLayer = BlockLayer.First;
			m.pageSprite = "ui_unitmanagement_page_idle";
			m.currentPageSprite = "ui_unitmanagement_page_current";
			m.battleDeselectSprite = "ui_unitmanagement_tobattle_idle";
			m.battleDeselectSpriteRO = "ui_unitmanagement_tobattle_hover";
			m.battleSelectSprite = "ui_unitmanagement_tobattle_selected";
			m.battleSelectSpriteRO = "ui_unitmanagement_tobattle_selected_hover";
			Host.Build.Label("Label", Host.Build.Make("LabelSlotAvailability", Host.Build.Make("TitleBar", panel)));
			for (int i = 0; i < 7; i++)
			{
				GameObject row = Host.Build.Make("UnitManager", panel);
				row.AddComponent<RecruitmentUnitManager>();
				GameObject details = Host.Build.Make("Details", row);
				Host.Build.Sprite("Logo", details);
				// The party mark: its sprite shows at alpha 1 for a unit in the party.
				UImageButton("ToBattle", details).transform.Find("Background").GetComponent<UISprite>().spriteName = m.battleSelectSprite;
				Host.Build.Label("Name", details);
				Host.Build.Label("Level", details);
				GameObject stats = Host.Build.Make("Stats", details);
				foreach (string n in new string[] { "Strength", "Stamina", "Intelligence", "Agility" })
					Host.Build.Label(n, stats);
				UImageButton("Profile", details);
				UImageButton("Dismiss", details);
			}
			UImageButton("Next", panel);
			UImageButton("Previous", panel);
			UImageButton("Exit", panel);

			GameObject dismiss = Panel("UnitDismiss", r.panels);
			UnitDismissControl d = dismiss.AddComponent<UnitDismissControl>();
			d.cam = r.cam;
			Host.Build.Label("Title", dismiss, "DISMISS UNIT?");
			Host.Build.Label("UnitName", dismiss);
			UImageButton("Yes", dismiss);
			UImageButton("No", dismiss);
			UImageButton("Exit", dismiss);
			dismiss.SetActive(false);
			m.unitDismiss = dismiss;

			panel.SetActive(false);
			return panel;
		}

		// The unit's profile and training: activities (basic and advanced tabs), the cost, apply, level up and class advancement.
		static void TrainingPanel(LobbyRefs r, GameObject management, GameObject classAdv)
		{
			GameObject panel = r.training.gameObject;
			panel.AddComponent<UIPanel>();
			TrainingManager t = r.training;
			t.blockLayer = BlockLayer.First;
			t.topBar = r.topBar;
			t.unitManagement = management;
			t.prefabTrainingDivider = ((GameObject)Resources.Load(TrainingDividerPrefab, typeof(GameObject))).transform;
			// Days and TP of rest, gym, read, dance, swim, travel, swordplay, equestrian, debate, chess, wrestle, hunting.
			t.trainingDays = new int[] { 0, 5, 5, 5, 5, 8, 11, 11, 11, 11, 11, 14 };
			t.trainingTP = new int[] { 0, 3, 3, 3, 3, 4, 6, 6, 6, 6, 6, 8 };
			t.v3TutPointerPost = new Vector3[4];

			t.unitName = Host.Build.Label("UnitName", panel).gameObject;
			t.unitClass = Host.Build.Label("UnitClass", panel).gameObject;
			t.unitClassIcon = Host.Build.Sprite("ClassIcon", panel).gameObject;
			t.unitClassIconBig = Host.Build.Sprite("ClassIconBig", panel).gameObject;
			t.level = Host.Build.Label("Level", panel).gameObject;
			t.rarity = Host.Build.Label("Rarity", panel).gameObject;
			t.rarityIcon = Host.Build.Sprite("RarityIcon", panel).gameObject;
			t.classAdvBg = Host.Build.Sprite("ClassAdvBackground", panel).gameObject;
			t.trainingSpriteTexture = Host.Build.Make("TrainingSprite", panel);
			t.trainingSpriteTexture.AddComponent<UITexture>();
			t.traningIcon = Host.Build.Sprite("TrainingIcon", panel).gameObject;

			GameObject stats = Host.Build.Make("Stats", panel);
			string[] statNames = { "Strength", "Stamina", "Intelligence", "Agility" };
			t.stats = new GameObject[4];
			t.statsUp = new GameObject[4];
			t.statsUpValue = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				GameObject s = Host.Build.Make(statNames[i], stats);
				t.stats[i] = Host.Build.Label("Value", s).gameObject;
				t.statsUp[i] = Host.Build.Sprite("Up", s).gameObject;
				t.statsUpValue[i] = Host.Build.Label("UpValue", s).gameObject;
			}

			// The tabs and the twelve activities.
			t.basicTraining = UImageButton("Basic", panel).transform;
			t.advTraining = UImageButton("Advance", panel).transform;
			t.basicGroup = Host.Build.Make("BasicGroup", panel);
			t.advGroup = Host.Build.Make("AdvGroup", panel);
			string[] activities = { "Rest", "Gym", "Read", "Dance", "Swim", "Travel", "Swordplay", "Equestrian", "Debate", "Chess", "Wrestle", "Hunting" };
			t.trainingButton = new Transform[12];
			for (int i = 0; i < 12; i++)
				t.trainingButton[i] = UImageButton(activities[i], i < 6 ? t.basicGroup : t.advGroup).transform;
			t.rest = t.trainingButton[0];
			t.swordPlay = t.trainingButton[6];

			GameObject cost = Host.Build.Make("TrainingCost", panel);
			t.trainingCost = cost.transform;
			t.trainDayGO = Host.Build.Label("Days", cost).gameObject;
			t.tp = Host.Build.Label("TP", cost).gameObject;
			UPointer("TutorialPointerTPIntro", cost);
			UPointer("TutorialPointerLowTP", cost);

			t.trainingBar = Host.Build.Make("TrainingBar", panel);
			GameObject fill = Host.Build.Make("TrainingBarFill", t.trainingBar);
			fill.AddComponent<UISlider>();
			fill.AddComponent<TrainingBarControl>().bar = Host.Build.Sprite("Bar", fill);

			GameObject inProgress = Host.Build.Make("InProgress", panel);
			Host.Build.Sprite("InProgressIcon", inProgress);
			Host.Build.Label("Label", Host.Build.Make("InTraining", inProgress));
			GameObject inactive = Host.Build.Make("InactiveUnit", inProgress);
			Host.Build.Label("Label", inactive);
			Host.Build.Label("Label2", inactive);

			t.applyBtn = UImageButton("Apply", panel);
			t.applyBtnLabel = Host.Build.Label("Label", t.applyBtn, "APPLY").gameObject;
			t.levelUpBtn = UImageButton("LevelUp", panel, "LEVEL UP");
			t.levelUpKurestal = Host.Build.Label("Kurestal", t.levelUpBtn).gameObject;
			t.levelUpBtn.GetComponent<UIImageButton>().disabledSprite = "ui_trpr_levelup_disabled";

			// Class advancement opens from the profile.
			GameObject advButton = Host.Build.Button("ClassAdv", panel);
			advButton.AddComponent<UIImageButton>().disabledSprite = "ui_trpr_classadv_disabled";
			Host.Build.Sprite("Background", advButton);
			ClassAdvInitButton init = advButton.AddComponent<ClassAdvInitButton>();
			init.classAdvController = classAdv.GetComponent<ClassAdvController>();
			init.trainingManager = t;
			init.blockLayer = BlockLayer.Second;
			t.classAdvBtn = advButton;
			t.advClassBtn = classAdv.transform.Find("AdvanceClass").GetComponent<AdvanceClassButton>();

			GameObject effect = Host.Build.Sprite("LevelUpEffect", panel).gameObject;
			effect.AddComponent<UISpriteAnimation>();
			effect.SetActive(false);
			UPointer("TutorialPointerSwim", panel);
			UPointer("TutorialPointerApplyTrng", panel);
			UPointer("TutorialPointerLevelUp", panel);
			UPointer("TutorialPointer", panel);
			UImageButton("ExitTraining", panel);
		}

		// Class advancement: the unit, one or two next classes (ChangeClassButton), the advance button with its kurestal cost.
		static GameObject ClassAdvPanel(LobbyRefs r)
		{
			// Active when the scene loads, so that Awake caches what Populate reads; it hides itself on its first Start
			// (PopupPanel), and Populate's ShowPanel activates it.
			GameObject panel = Panel("ClassAdv", r.panels);
			panel.AddComponent<PopupPanel>();
			ClassAdvController c = panel.AddComponent<ClassAdvController>();
			c.trainingManager = r.training;
			c.genericAtlas = (UIAtlas)Resources.Load("Host/Atlas/Generic", typeof(UIAtlas));
			c.levelValueLabel = Host.Build.Label("Level", panel);
			c.unitNameLabel = Host.Build.Label("UnitName", panel);
			c.classNameValueLabel = Host.Build.Label("ClassName", panel);
			c.classIconSprite = Host.Build.Sprite("ClassIcon", panel);
			c.classIconBackground = Host.Build.Sprite("ClassIconBackground", panel);
			c.avatarSprite = Host.Build.Sprite("Avatar", panel);

			c.smallClassIcons = new UISprite[3];
			ChangeClassButton[] choices = new ChangeClassButton[3];
			string[] sides = { "RightFullPanel", "RightUpPanel", "RightDownPanel" };
			GameObject[] sidePanels = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				sidePanels[i] = Host.Build.Make(sides[i], panel);
				Host.Build.Label("ClassName", sidePanels[i]);
				c.smallClassIcons[i] = Host.Build.Sprite("ClassIcon", sidePanels[i]);
				GameObject b = Host.Build.Button("Button", sidePanels[i]);
				ChangeClassButton ccb = b.AddComponent<ChangeClassButton>();
				ccb.root = panel;
				ccb.background = Host.Build.Sprite("Background", b);
				ccb.classIconBackground = Host.Build.Sprite("ClassIconBackground", b);
				ccb.avatar = Host.Build.Sprite("Avatar", b);
				ccb.description = Host.Build.Make("Description", b);
				ccb.descriptionText = Host.Build.Label("Text", ccb.description);
				choices[i] = ccb;
				// On the right: the one class in the middle, or two, one above the other.
				sidePanels[i].transform.localPosition = new Vector3(200f, i == 0 ? 0f : i == 1 ? 100f : -100f, 0f);
			}
			c.rightFullPanel = sidePanels[0];
			c.rightUpPanel = sidePanels[1];
			c.rightDownPanel = sidePanels[2];
			c.rightFullAdvPanel = Host.Build.Make("RightFullAdvPanel", panel);
			c.finalClassNameLabel = Host.Build.Label("FinalClassName", c.rightFullAdvPanel);
			c.finalClassNameDescription = Host.Build.Label("Description", c.rightFullAdvPanel);
			c.finalClassIcon = Host.Build.Sprite("FinalClassIcon", c.rightFullAdvPanel);
			// The notice that an advancement is out of reach (the level, or BATTLE_4 for a third tier), with its messages: it
			// lies over the choices, in front of them, and takes a tap aimed at them.
			c.disablePanel = Host.Build.Button("DisablePanel", panel);
			c.messageLabel = Host.Build.Label("Message", c.disablePanel);
			c.messageLabel2 = Host.Build.Label("Message2", c.disablePanel);
			c.messageLabel3 = Host.Build.Label("Message3", c.disablePanel);
			c.messageLabel4 = Host.Build.Label("Message4", c.disablePanel);
			c.messageLabel5 = Host.Build.Label("Message5", c.disablePanel);
			c.disablePanel.transform.localPosition = new Vector3(200f, 0f, -1f);
			c.disablePanel.GetComponent<BoxCollider>().size = new Vector3(300f, 300f, 1f);

			GameObject adv = Host.Build.Button("AdvanceClass", panel);
			adv.AddComponent<UIPanel>();
			AdvanceClassButton a = adv.AddComponent<AdvanceClassButton>();
			a.icon = Host.Build.Sprite("Icon", adv);
			a.disableSpriteName = "ui_classadv_advance_disabled";
			a.enabledSpriteName = "ui_classadv_advance_idle";
			a.selectedSpriteName = "ui_classadv_advance_selected";
			a.costLabel = Host.Build.Label("Cost", adv);
			a.changeClassButtons = choices;
			a.classAdvEffect = Host.Build.Sprite("ClassAdvEffect", panel).gameObject;
			a.classAdvEffect.AddComponent<UISpriteAnimation>();
			a.classAdvEffect.SetActive(false);
			c.advanceClassButton = a;

			// Done closes the panel after an advancement (Populate disables it until then); Exit closes it without one.
			// Both leave the days stopped under the training window it was opened over.
			GameObject done = Host.Build.Button("Done", panel);
			done.AddComponent<UIButton>();
			c.doneLabel = Host.Build.Label("Label", done, "DONE");
			ClosePopup doneClose = done.AddComponent<ClosePopup>();
			doneClose.root = panel;
			doneClose.resumeGameWhenClose = false;
			c.doneButton = done;
			Close("Exit", panel).resumeGameWhenClose = false;
			return panel;
		}

		// The settings panel: a mute toggle and a volume dial for music and for sound.
		static void SettingsPanel(LobbyRefs r)
		{
			GameObject panel = Panel("Settings", r.panels);
			SettingsAudio(panel, "Music", AudioButton.Type.Music, AudioSlider.Type.Music);
			SettingsAudio(panel, "Sound", AudioButton.Type.Sound, AudioSlider.Type.Sound);
			GameObject close = Host.Build.Button("CloseSettings", panel);
			close.AddComponent<UISprite>();
			close.AddComponent<ClosePopup>().root = panel;
			panel.SetActive(false);

			GameObject open = Host.Build.Button("SettingsButton", r.topBar);
			open.AddComponent<UISprite>();
			ActiveGameObjectButton button = open.AddComponent<ActiveGameObjectButton>();
			button.activeGameObject = panel;
			button.pauseGameAsWell = true;
			button.blockLayer = BlockLayer.First;
		}

		static void SettingsAudio(GameObject panel, string name, AudioButton.Type buttonType, AudioSlider.Type sliderType)
		{
			GameObject dial = Host.Build.Button(name + "Dial", panel);
			dial.GetComponent<BoxCollider>().size = new Vector3(200f, 200f, 0f);
			UISliderExtender ext = dial.AddComponent<UISliderExtender>();
			ext.layerMask = -1;
			ext.thumb = Host.Build.Sprite("Thumb", dial).gameObject;
			Host.Build.Make("Fill", dial).AddComponent<UIFilledSprite>();
			dial.AddComponent<AudioSlider>().type = sliderType;

			GameObject toggle = Host.Build.Button(name + "Toggle", panel);
			AudioButton b = toggle.AddComponent<AudioButton>();
			b.type = buttonType;
			b.audioSprite = toggle.AddComponent<UISprite>();
			b.sliderCollider = dial.GetComponent<BoxCollider>();
			b.uiSliderExtend = ext;
		}
	}
}
