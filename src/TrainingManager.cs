/*
 * Runs a unit's training and level-up window. Initialization fills the window from the given
 * unit's data, the TP and Kurestal balances and the training upgrade state. After that, mouse
 * raycasts each frame select a training option, switch between the basic and advanced tabs, apply
 * training, level the unit up or close the window. Each selection goes through SpriteControl,
 * which prices the option from trainingDays and trainingTP, highlights its button, redraws the
 * preview picture and stat arrows, and checks whether the TP balance covers it. ApplyTraining and
 * LevelUp change the unit, spend through GoldManager and copy the result into PlayerManager's unit
 * lists. CloseWindow syncs the data, cancels tutorial pointers, restores the calling screen and
 * deactivates the object at the end of the frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TrainingManager : MonoBehaviour
{
	/// <summary>
	/// basicTraining and advTraining are the tab buttons handed to TrainingTypeControl; rest and
	/// swordPlay are the default option buttons of the basic and advanced tabs.
	/// </summary>
	public Transform basicTraining;
	public Transform advTraining;
	public Transform rest;
	public Transform swordPlay;
	/// <summary>
	/// TraningBarControl clones this once per day boundary onto trainingBar. CloseWindow destroys
	/// children named TrainingBarMeasurement(Clone), so the prefab name must match for the dividers
	/// to be removed.
	/// </summary>
	public Transform prefabTrainingDivider;
	
	/// <summary>
	/// Cost panel. Tutorials push it to z fZPost, and EndTutorial or EndTutorialLowTP put it back
	/// at initPost.
	/// </summary>
	public Transform trainingCost;
	
	/// <summary>
	/// Indexed by training index 0 to 11. Initialization uses trainingButton[lastTraining] to
	/// reselect the unit's last option.
	/// </summary>
	public Transform [] trainingButton;

	/// <summary>
	/// Days and TP cost for each training index, read by SpriteControl. Both arrays need an entry
	/// for every index up to 11. Rest always displays 0 days and 0 TP, whatever entry 0 holds.
	/// </summary>
	public int []trainingDays;
	public int []trainingTP;
	
	public GameObject unit;
	/// <summary>
	/// Stat labels in the order strength, stamina, intelligence, agility, which is the order
	/// UpdateStatsDisplay's switch expects.
	/// </summary>
	public GameObject[] stats;
	/// <summary>
	/// Arrow indicators in the same stat order. Start caches indices 0 to 3 as the four arrow
	/// sprites that Update animates.
	/// </summary>
	public GameObject[] statsUp;
	
	/// <summary>
	/// "+N" labels in the same stat order. IndividualStatsAddedDisplay(true) shows them in place of
	/// the arrows after a level-up.
	/// </summary>
	public GameObject[] statsUpValue;
	
	public GameObject trainDayGO;
	public GameObject tp;
	public GameObject classAdvBg;
	public GameObject trainingSpriteTexture;
	public GameObject unitName;
	public GameObject unitClass;
	public GameObject unitClassIcon;
	public GameObject unitClassIconBig;
	public GameObject level;
	public GameObject basicGroup;
	public GameObject advGroup;
	public GameObject rarity;
	public GameObject rarityIcon;
	public GameObject trainingBar;
	public GameObject unitManagement;
	public GameObject levelUpKurestal;
	public GameObject traningIcon;
	public GameObject applyBtn;
	public GameObject applyBtnLabel;
	public GameObject levelUpBtn;
	public GameObject classAdvBtn;
	public GameObject topBar;
	
	/// <summary>
	/// Unit that is shown and edited. It must be set before Initialization, which reads its name,
	/// id, rarity, level and stats.
	/// </summary>
	public Unit unitData;

	/// <summary>
	/// Index of the selected option, 0 to 11. Clicking the option that is already selected applies
	/// it instead of reselecting it.
	/// </summary>
	public int trainingState;
	/// <summary>
	/// 0 means the basic tab, 1 the advanced tab.
	/// </summary>
	public int trainingType;
	/// <summary>
	/// Last applied or viewed training index. It is read from the unit's LobbyUnitManager and
	/// written back by ApplyTraining and CloseWindow.
	/// </summary>
	public int lastTraining;
	
	public bool isDoubleEffectiveness;
	/// <summary>
	/// True for an active unit. ApplyTraining requires it, and when it is false Initialization
	/// shows the inactive-unit overlay.
	/// </summary>
	public bool isInBattle;
	/// <summary>
	/// Decides whether CloseWindow brings back the unit management screen or restores time scale
	/// and input.
	/// </summary>
	public bool isFromManagement;
	public bool test;
	
	public int iCurPageUnitMgmt;
	public bool isTutorialLvlUp2On;
	
	public BlockLayer blockLayer;
	
	public Vector3[] v3TutPointerPost;
	
	public AdvanceClassButton advClassBtn;
	private bool isAdvClass;
	
	private TrainingSpriteEnum _trainingSpriteEnum = TrainingSpriteEnum.GetInstance();
	private SoundManager _soundManager = SoundManager.GetInstance();
	
	private UIAtlas basic1;
	private UIAtlas basic2;
	private UIAtlas advance1;
	private UIAtlas advance2;

	private UIImageButton  _imageButton;
	private UIImageButton _lastImageButton;
	private UIImageButton _imageButtonTrg;
	private UIImageButton   _lastImageButtonTrg;
	private UIImageButton _imageButtonLvlUp;
	private UIImageButton _imageButtonClassAdv;
	
	private UISprite _lastSprite;
	private UISprite _lastSpriteTrg;
	private UISprite _spriteLvlUp;
	private UISprite _spriteClassAdv;

	/// <summary>
	/// Advanced tab sprites: normal when the tab is open, disabled when the upgrade is locked, idle
	/// for hover and pressed.
	/// </summary>
	private string advTrgEnableSprite = "ui_trpr_training_tab_advance_unactive";
	private string advTrgDisableSprite = "ui_trpr_training_tab_advance_disabled";
	private string advTrgIdleSprite = "ui_trpr_training_tab_advance_idle";
	/// <summary>
	/// Indexed by unitData.Rarity, 0 to 3.
	/// </summary>
	private string[] raritySprite = {"ui_trpr_profile_rarity_common", "ui_trpr_profile_rarity_uncommon", "ui_trpr_profile_rarity_rare", "ui_trpr_profile_rarity_unique"};
	/// <summary>
	/// Index 0 is the idle arrow, 1 to 3 are the animation frames Update cycles through, and 4 is
	/// the sprite UnknownStatsUpSprite puts on all four arrows.
	/// </summary>
	private string[] statsUpSprite = {"ui_trpr_character_statsup_idle", "ui_trpr_character_statsup_up1", "ui_trpr_character_statsup_up2", "ui_trpr_character_statsup_up3", "ui_trpr_character_statsup_random"}; 
	/// <summary>
	/// Overlay text and icon: the in-progress label and icon, then the inactive-unit first label,
	/// second label and icon.
	/// </summary>
	private string[] trgInProgress = {"TRAINING\nIN PROGRESS", "ui_training_inprogress"};
	private string[] inactiveUnit = {"INACTIVE UNITS", "CANNOT UNDERGO TRAINING!", "ui_inactiveUnit_noTrain"}; 
	
	private UILabel _label;
	private UILabel _labelName;
	private UILabel _labelClass;
	private UILabel _labelLevel;
	private UILabel _labelTrainDays;
	private UILabel _labelTP;
	
	private UISprite _trainingSprite;
	private UISprite _raritySprite;
	private UISprite _classSprite;
	
	private UILabel _labelProgress;
	
	private UISprite _strStatUpSprite;
	private UISprite _staStatUpSprite;
	private UISprite _intStatUpSprite;
	private UISprite _agiStatUpSprite;
	
	private UILabel _labelStrUpValue;
	private UILabel _labelStaUpValue;
	private UILabel _labelIntUpValue;
	private UILabel _labelAgiUpValue;
	
	private UILabel _labelLevelUpKurestal;
	
	private UITexture _textureTrainingSprite;
	
	private UISprite _spriteTrainingIcon;
	
	private UIImageButton _imageApplyTrng;
	private UILabel _labelApplyTrng;
	
	private UISprite _spriteInProgressIcon;
	
	private UILabel _labelInactiveUnit;
	private UILabel _labelInactiveUnit2;

	/// <summary>
	/// Days and TP of the current selection, set by SpriteControl and compared against iTP.
	/// </summary>
	private float selectedTrainDays = 0;
	private int selectedTP = 0;
	
	/// <summary>
	/// Original normal and hover sprites of the highlighted option button, restored when another
	/// option is picked. The Trg pair does the same for the tab buttons.
	/// </summary>
	private string lastNorSprt;
	private string lastHovSprt;
	
	private string lastNorSprtTrg;
	private string lastHovSprtTrg;
	
	/// <summary>
	/// Per-arrow frame counters. Update counts each one down from 30 and advances the animation
	/// once it drops below 0, so one step every 31 frames.
	/// </summary>
	private int strengthCounter = 30;
	private int staminaCounter = 30;
	private int intelligenceCounter = 30;
	private int agilityCounter = 30;
	
	/// <summary>
	/// Local copy of the TP balance, taken in Initialization and reduced by ApplyTraining.
	/// </summary>
	private int iTP = 0;
	
	private int iKurestal = 0;
	
	/// <summary>
	/// Unit type id. It indexes the per-unit sprite tables and is passed as the class id for stat
	/// generation.
	/// </summary>
	private int id = 0;
	private int classId;
	
	/// <summary>
	/// Next frame index into statsUpSprite for each arrow, cycling 1, 2, 3.
	/// </summary>
	private int iStrengthSprite = 1;
	private int iStaminaSprite = 1;
	private int iIntelligenceSprite = 1;
	private int iAgilitySprite = 1;
	
	/// <summary>
	/// Vertical offset added to each arrow's base y. Update cycles it through -6, -3 and 0.
	/// </summary>
	private float fStrengthPostY = -6f;
	private float fStaminaPostY = -6f;
	private float fIntelligencePostY = -6f;
	private float fAgilityPostY = -6f;
	
	
	
	/// <summary>
	/// Preview pictures taller than this are raised. stdTrainingPostY is the default local y of the
	/// picture.
	/// </summary>
	private float stdTrainingHeight = 157f;
	private float stdTrainingPostY = -255f;
	/// <summary>
	/// Base local y of each stat arrow, in stat order.
	/// </summary>
	private float[] fStatsUpPostY = {5f, 1f, 2f, 2f};

	/// <summary>
	/// Static, so Initialization queries the upgrade only while this is false. Once true it stays
	/// true until ClearStatic.
	/// </summary>
	public static bool isAdvTrgOpen = false;
	
	/// <summary>
	/// True while the unit is training. It blocks tab switching and applying.
	/// </summary>
	private bool inTraining;
	
	/// <summary>
	/// Kurestal price of the next level (level times 10), set by LevelUpControl.
	/// </summary>
	private int iLevelUpKurestal = 10;
	
	/// <summary>
	/// Base stat points per rarity 0 to 3. LevelUp adds the current level to get its point budget.
	/// </summary>
	private int[] rarityBaseSP = {10, 11, 13, 15};
	/// <summary>
	/// Per-stat gains from the last LevelUp, shown as "+N" labels.
	/// </summary>
	private int[] iSPValue = new int[4];
	
	/// <summary>
	/// Button of the current selection. Initialization reselects it when it is set.
	/// </summary>
	private Transform lastTrainTrsfm;
	/// <summary>
	/// Current and base day counts from the unit's LobbyUnitManager. Their ratio fills the training
	/// bar.
	/// </summary>
	private float onGoingTrgDays = 0;
	private Transform _transform;
	
	private Vector3 initPost = new Vector3(0f,0f,0f);
	private float fZPost = -180f;
	
	
	private float baseTrainingDays = 0;
	
	private GameObject inProgress;
	
	/// <summary>
	/// Which arrows Update animates. The *StatsUpSpriteControl methods set them and
	/// ResetStatsUpSprite clears them.
	/// </summary>
	private bool isStrengthUp = false;
	private bool isStaminaUp = false;
	private bool isIntelligenceUp = false;
	private bool isAgilityUp = false;
	
	/// <summary>
	/// Set for travel and hunting so Update leaves the unknown-gain sprites in place instead of
	/// resetting them to idle.
	/// </summary>
	private bool isTravelOrHunting;
	
	/// <summary>
	/// True when the Kurestal balance covers the level price.
	/// </summary>
	private bool isLevelUpEnable = false;
	/// <summary>
	/// True while the swim tutorial is active. The next selection ends it and starts the apply
	/// tutorial.
	/// </summary>
	private bool isTrainSwimmingEnable = false;

	private int iLevel = 1;
	
	/// <summary>
	/// Set by LevelUp so CloseWindow reinitializes the lobby character.
	/// </summary>
	private bool isLevelUp = false;
	private bool isTutorialShown;
	private GameObject tutorialManager;
	private GameObject tutorialPointer;
	private GameObject tutorialPointer2;
	
	/// <summary>
	/// Level-up effect object, found on first use by PlayLevelUpPostEffect.
	/// </summary>
	private GameObject leveUpPostEffect;
	private UISpriteAnimation _saLvlUpPostEft;
	/// <summary>
	/// True while the level-up effect plays. Update, CloseWindow and OnDisable hide the effect and
	/// clear this flag.
	/// </summary>
	private bool isUISpriteAnimEnabled;
	/// <summary>
	/// Materials whose texture was assigned for the effect. CloseWindow clears their mainTexture
	/// and empties the list.
	/// </summary>
	private List<Material> loadedMaterials;
	
	/// <summary>
	/// Replaced with PlayerManager's static lists in UpdateUnitDataInPlayerManager.
	/// </summary>
	List<Unit> playerUnits = new List<Unit>();
	List<Unit> playerBattleUnits = new List<Unit>();
	
	private UnitGenerator _unitGenerator = UnitGenerator.Instance;
	
	/// <summary>
	/// Set by the first instance's Start.
	/// </summary>
	public static TrainingManager instance;
	
	private GoldManager _goldManager;
	private UpgradeFacilityManager _upgradeFacilityManager;

	private LobbyCharControl _lobbyCharControl;
	private LobbyUnitManager _lobbyUnitManager;

	private Ray ray;
	
	//basic training
	//0 rest
	//1 gym
	//2 read
	//3 dance
	//4 swim
	//5 travel
	
	//advance training
	//6 swordplay
	//7 equestrian
	//8 debate
	//9 chess
	//10 wrestle
	//11 hunting

	public float barWidth = 350f;
	/// <summary>
	/// Layout for TraningBarControl: barWidth is split into day segments, barWidthOffset and
	/// barWidthCenter place the first divider, and fillBarWidth scales the fill value.
	/// </summary>
	public float barWidthOffset = 24f;
	public float barWidthCenter = 175f;
	public float fillBarWidth = 176f;
	
	private Color rarityColour;
	
	public void Start()
	{
		// Only the first instance caches components and subscribes to the class-advancement
		// button. A later instance's Start does nothing at all.
		if(instance == null)
		{
			instance = this;
		
		_transform = transform;
		
		_lobbyCharControl = LobbyCharControl.instance;
		
		_goldManager = GoldManager.instance;
		
		// The handler only sets isAdvClass, which CloseWindow uses to reinitialize the lobby
		// character. OnDestroy removes the handler.
		advClassBtn.OnClickButton += OnClassAdvancement;
			
		_labelTrainDays = trainDayGO.GetComponent<UILabel>();	
	    _labelTP = tp.GetComponent<UILabel>();	
		
		_textureTrainingSprite = trainingSpriteTexture.GetComponent<UITexture>();
		
 		_spriteTrainingIcon = traningIcon.GetComponent<UISprite>();
		
		_labelName = unitName.GetComponent<UILabel>();	
		_labelClass = unitClass.GetComponent<UILabel>();	
		
		_labelLevel = level.GetComponent<UILabel>();
		
		_raritySprite = rarityIcon.GetComponent<UISprite>();
		
		// The "InProgress" child holds both the in-training and the inactive-unit overlays.
		inProgress = transform.Find("InProgress").gameObject;
		_spriteInProgressIcon = inProgress.transform.Find("InProgressIcon").GetComponent<UISprite>();
		
		_strStatUpSprite = statsUp[0].GetComponent<UISprite>();
		_staStatUpSprite = statsUp[1].GetComponent<UISprite>();
		_intStatUpSprite = statsUp[2].GetComponent<UISprite>();
		_agiStatUpSprite = statsUp[3].GetComponent<UISprite>();
		
		// The window starts with the arrows visible and the "+N" labels hidden.
		IndividualStatsAddedDisplay(false);
		
		_labelLevelUpKurestal = levelUpKurestal.GetComponent<UILabel>();
		
		_labelTrainDays.text = "(NONE)";
		
		_imageApplyTrng = applyBtn.GetComponent<UIImageButton>();
		_labelApplyTrng = applyBtnLabel.GetComponent<UILabel>();
		
		_imageButtonLvlUp = levelUpBtn.GetComponent<UIImageButton>();
		_spriteLvlUp = levelUpBtn.transform.Find("Background").GetComponent<UISprite>();
		
		_imageButtonClassAdv = classAdvBtn.GetComponent<UIImageButton>();
		_spriteClassAdv = classAdvBtn.transform.Find("Background").GetComponent<UISprite>();
		}
	}
	
	void OnDestroy()
	{
		advClassBtn.OnClickButton -= OnClassAdvancement;
	}
	
	/// <summary>
	/// Call this each time the window opens, after unitData, unit, isInBattle and isFromManagement
	/// are set.
	/// </summary>
	public void Initialization()
	{
		// During the calendar tutorial, the cost panel's position is saved and the panel is pushed
		// to z fZPost while the TP intro pointer plays. Otherwise the second level-up tutorial
		// shows once, after the first has been seen.
		if(CalendarManager.Instance.isTutorialOn)
		{
			initPost = trainingCost.transform.localPosition;
			trainingCost.localPosition = new Vector3(trainingCost.localPosition.x, trainingCost.localPosition.y, fZPost);
			
			tutorialPointer = trainingCost.Find("TutorialPointerTPIntro").gameObject;
			tutorialPointer.GetComponent<TutorialTweening>().tweeningType = TweeningType.TPIntro;
			tutorialPointer.GetComponent<TutorialTweening>().Initialization();
			tutorialPointer.SetActive(true);
			tutorialPointer.GetComponent<TutorialTweening>().TweeningFunction();
		}
		else if(TutorialDataManager.GetInstance().isTutorialLevelUpShown && !TutorialDataManager.GetInstance().isTutorialLevelUp2Shown)
		{
			EnableLevelUp2Tutorial();
		}
		
		// When not opened from unit management, the background is dimmed here.
		if(!isFromManagement)
		{
			blockLayer = BlockLayer.First;
			BlockInputControllerV2.Instance.DimBackground(blockLayer);
		}
		
		// The upgrade is queried only while the static flag is false, so once it reports open,
		// later openings skip the query.
		if(!isAdvTrgOpen)
		{
		_upgradeFacilityManager = UpgradeFacilityManager.GetInstance();
		isAdvTrgOpen = _upgradeFacilityManager.IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.TRAINING_3);
		}
		
		if(isInBattle)
		{
			_lobbyUnitManager = unit.GetComponent<LobbyUnitManager>();
		}
		
		// Snapshot of the TP balance. The affordability checks and ApplyTraining use this copy.
		iTP = GoldManager.iTP;
		
		_labelName.text = unitData.UnitName.ToUpper();
		
		UnitInfo unitInfo = ClassAdvHelper.GetUnitInfo((UnitEnum)unitData.Id);
		_labelClass.text = unitInfo.displayName.ToUpper();
		
		// classId and id both hold the unit type, which indexes ClassIcon, ClassIconBig and the
		// training picture tables.
		classId = id = unitData.Id;
		
		// This must run before LevelUpControl, because it sets iLevel, which prices the level-up.
		// For example, level 3 gives a price of 30.
		UpdateStatsDisplay();
	
		string rarityDesc = "";
		_label = rarity.GetComponent<UILabel>();
		
		// Rarity 0 to 3 picks the name, colour and icon. Any other value leaves the description
		// empty and keeps the previous colour.
		switch(unitData.Rarity)
		{
		    case 0:
			    rarityDesc = RarityEnum.Common.ToString();
					
				rarityColour = ColorManager.Instance.GetColorFor(ColorName.RarityCommon);
				
				_raritySprite.spriteName = raritySprite[0];
			    break;
		    case 1:
			    rarityDesc = RarityEnum.Uncommon.ToString();
					
				rarityColour = ColorManager.Instance.GetColorFor(ColorName.RarityUncommon);	
				
				_raritySprite.spriteName = raritySprite[1];
			    break;
		    case 2:
			     rarityDesc = RarityEnum.Rare.ToString();
				
			    rarityColour = ColorManager.Instance.GetColorFor(ColorName.RarityRare);
				
				_raritySprite.spriteName = raritySprite[2];
			    break;
		    case 3:
			    rarityDesc = RarityEnum.Unique.ToString();
				
				rarityColour = ColorManager.Instance.GetColorFor(ColorName.RarityUnique);
				
				_raritySprite.spriteName = raritySprite[3];
			    break;
		}
		
		_raritySprite.MakePixelPerfect();
		
		_label.text = rarityDesc.ToUpper();
		_label.color = rarityColour;
		
		_classSprite = unitClassIcon.GetComponent<UISprite>();
		_classSprite.spriteName = _trainingSpriteEnum.ClassIcon[id];
		_classSprite.MakePixelPerfect();
		
		// ClassAdvHelper positions the small class icon relative to the class label.
		_classSprite.cachedTransform.position =  ClassAdvHelper.GetClassIconSpritePosTraining(_labelClass, _classSprite);
		
		_classSprite = unitClassIconBig.GetComponent<UISprite>();
		_classSprite.spriteName = _trainingSpriteEnum.ClassIconBig[id];
		_classSprite.MakePixelPerfect();
		
		LevelUpControl();
		
		// An active unit's training status, last option and bar days come from its
		// LobbyUnitManager, and indices below 6 belong to the basic tab. An inactive unit starts
		// on the basic tab at rest.
		if(isInBattle)
		{
			inTraining = unit.GetComponent<LobbyUnitManager>().unitData.IsInTraining;
			lastTraining = unit.GetComponent<LobbyUnitManager>().lastTraining;
			lastTrainTrsfm = trainingButton[lastTraining];
			onGoingTrgDays = unit.GetComponent<LobbyUnitManager>().trainingDays;
			baseTrainingDays = unit.GetComponent<LobbyUnitManager>().baseTrainingDays;
			
			  if(lastTraining < 6)
			  {
			  	trainingType = 0;
			  }
			  else
			  {
			  	trainingType = 1;
			  }
			
		}
		else
		{
			trainingType = 0;
			lastTraining = 0;
			inTraining = false;
		}
		
		// Reselecting the last option makes the days, TP and preview match it.
		if(lastTrainTrsfm != null)
		{
		    SpriteControl(lastTrainTrsfm, lastTraining);
		}
		else
		{
			SpriteControl(rest, 0); //default is rest
		}
		
		// When locked, all three button states use the disabled sprite and the button component is
		// turned off.
		if(!isAdvTrgOpen)
		{
			UIImageButton btn = advTraining.GetComponent<UIImageButton>();
			UISprite spr = advTraining.Find("Background").GetComponent<UISprite>();
			
			btn.normalSprite = btn.hoverSprite = btn.pressedSprite = advTrgDisableSprite;
			spr.spriteName = btn.normalSprite;
			btn.enabled = false;
		}
		
		else //advance training open
		{	
			advTraining.GetComponent<BoxCollider>().enabled = true;
			
			UIImageButton btn = advTraining.GetComponent<UIImageButton>();
			btn.enabled = true;
			UISprite spr = advTraining.Find("Background").GetComponent<UISprite>();
			
			btn.normalSprite = advTrgEnableSprite;
			btn.hoverSprite = advTrgIdleSprite;
			btn.pressedSprite = advTrgIdleSprite;
			spr.spriteName = btn.normalSprite;
			
			// With the advanced tab open and no training running, the window opens on the advanced
			// tab. A basic selection is moved to swordplay, index 6.
			if(!inTraining) //default advance selection
			{
				trainingType = 1;
			
			    if(lastTraining < 6)
			    {
				    lastTraining = 6;
			        SpriteControl(swordPlay, 6);
			    }
			}
		}
		
		if(trainingType == 0)
		{
		    TrainingTypeControl(basicTraining);
		}
		else
		{
			TrainingTypeControl(advTraining);
		}
		
		// Three outcomes. An active, idle unit hides the overlay and empties the bar. A training
		// unit shows the in-progress overlay, draws the bar and shows its current training's
		// picture. An inactive unit shows the inactive overlay and is forced to rest.
		if(!inTraining && isInBattle)
		{
			inProgress.SetActive(false);
			ResetTraningBarControl();
		}
		else if(inTraining)
		{
			inProgress.SetActive(true);
			inProgress.transform.Find("InTraining").gameObject.SetActive(true);
			inProgress.transform.Find("InactiveUnit").gameObject.SetActive(false);
			
			_labelProgress = inProgress.transform.Find("InTraining").Find("Label").GetComponent<UILabel>();
			_labelProgress.text = trgInProgress[0];
			
			_spriteInProgressIcon.spriteName = trgInProgress[1];
			_spriteInProgressIcon.MakePixelPerfect();
			
			TraningBarControl();
			
			UnitTrainingSpriteControl(lastTraining);
			
			// This comes after SpriteControl, whose TP check may have enabled Apply, so a training
			// unit keeps Apply off.
			_imageApplyTrng.isEnabled = false;
			_labelApplyTrng.color = ColorManager.Instance.GetColorFor(ColorName.TrainingPurple);
		}
		else if(!isInBattle)
		{
			inProgress.SetActive(true);
			inProgress.transform.Find("InactiveUnit").gameObject.SetActive(true);
			inProgress.transform.Find("InTraining").gameObject.SetActive(false);
			
			_labelInactiveUnit = inProgress.transform.Find("InactiveUnit").Find("Label").GetComponent<UILabel>();
			_labelInactiveUnit2 = inProgress.transform.Find("InactiveUnit").Find("Label2").GetComponent<UILabel>();
			
			_labelInactiveUnit.text = inactiveUnit[0];
			_labelInactiveUnit2.text = inactiveUnit[1];
			
			_spriteInProgressIcon.spriteName = inactiveUnit[2];
			_spriteInProgressIcon.MakePixelPerfect();
			
			ResetTraningBarControl();
			SpriteControl(rest, 0);
			
			// Same override for an inactive unit: the SpriteControl(rest, 0) just above re-enables
			// Apply, so it must be disabled again afterwards.
			_imageApplyTrng.isEnabled = false;
			_labelApplyTrng.color = ColorManager.Instance.GetColorFor(ColorName.TrainingPurple);
		}
	}
	
	/// <summary>
	/// Shows the group for trainingType and highlights tab button trsfm the same way SpriteControl
	/// highlights options. It restores the previous tab's saved sprites, saves the new tab's normal
	/// and hover sprites, and sets both to its hover sprite so the tab looks selected. It then
	/// redraws the preview for the current trainingState.
	/// </summary>
	private void TrainingTypeControl(Transform trsfm)
	{
		if(trainingType == 0)
		{
			basicGroup.SetActiveRecursively(true);
			advGroup.SetActiveRecursively(false);			
		}
		else
		{
			advGroup.SetActiveRecursively(true);
			basicGroup.SetActiveRecursively(false);				
		}
		
		if(_lastImageButtonTrg)
		{
			_lastSpriteTrg.spriteName = lastNorSprtTrg;
			_lastSpriteTrg.MakePixelPerfect();
			_lastImageButtonTrg.normalSprite = lastNorSprtTrg;
			_lastImageButtonTrg.hoverSprite = lastHovSprtTrg;
		}
		
		_imageButtonTrg = trsfm.GetComponent<UIImageButton>();
		_lastImageButtonTrg = _imageButtonTrg;
		_lastSpriteTrg = trsfm.Find("Background").GetComponent<UISprite>();
		
		lastNorSprtTrg = _imageButtonTrg.normalSprite;
		lastHovSprtTrg = _imageButtonTrg.hoverSprite;
		// Chained assignment: the visible sprite, the normal sprite and the hover sprite all
		// become the saved hover sprite.
		_lastSpriteTrg.spriteName = _imageButtonTrg.normalSprite = _imageButtonTrg.hoverSprite = lastHovSprtTrg;
		_lastSpriteTrg.MakePixelPerfect();
	
		UnitTrainingSpriteControl(trainingState);
		
					
	}
	
	/// <summary>
	/// Draws baseTrainingDays - 1 dividers spaced evenly across barWidth, then sets the fill from
	/// the day ratio. Example: barWidth 350 and 5 base days give a spacing of 70 and a first
	/// position of -175 + 70 + 24 = -81. Shifted by 238, the dividers land at 157, 227, 297 and
	/// 367.
	/// </summary>
	void TraningBarControl()
	{	
		float fDividerPost = 0f; 

		float barDivider = 0f;
		
		float fActualPost = 0f;
		
		barDivider = barWidth/baseTrainingDays;
		fDividerPost = -barWidthCenter + (barWidth/baseTrainingDays + barWidthOffset);

		for(int i = 0; i < baseTrainingDays - 1; i++)
		{
			Transform divider = Instantiate(prefabTrainingDivider, new Vector3(0f, 0f, 0f), _transform.rotation) as Transform;
			divider.parent = trainingBar.transform;
			
			fActualPost = fDividerPost + 238f;
			// A divider landing exactly at 267 moves half a unit to the right.
			if(fActualPost == 267f) // 2nd divi
			{
				fActualPost += 0.5f;
			}
			divider.localPosition = new Vector3(fActualPost, -464.0f, -10f);
			
			divider.localScale = new Vector3(1f, 25f, 1f);
		
			fDividerPost += barDivider;
		}
		
		GameObject barFill = trainingBar.transform.Find("TrainingBarFill").gameObject;
		
		float barFillValue = 0f;
		// Percent of trainingDays over baseTrainingDays, clamped to 0..100. For example, 3 of 5
		// gives 60, and with fillBarWidth 176 the value passed on is 1 - 176 * 60 / 100 = -104.6.
		float progressVal = (onGoingTrgDays/baseTrainingDays)*100;
		
		if(progressVal < 0f)
		{
			progressVal = 0f;
		}
		
		if(progressVal > 100f)
		{
			progressVal = 100f;
		}
		
		barFillValue = 1 - (fillBarWidth* progressVal/100);

		barFill.GetComponent<TrainingBarControl>().SetBarValue(barFillValue);
	}
	
	/// <summary>
	/// Sets the fill to 0. Existing dividers are left alone.
	/// </summary>
	void ResetTraningBarControl()
	{	
		GameObject barFill = trainingBar.transform.Find("TrainingBarFill").gameObject;
		barFill.GetComponent<TrainingBarControl>().SetBarValue(0);
	}
	
	/// <summary>
	/// Writes the four stat labels and the level label from unitData and caches iLevel. Entries in
	/// stats past index 3 are not written. Outside dev mode it also refreshes the level-up and
	/// class-advancement buttons.
	/// </summary>
	private void UpdateStatsDisplay()
	{
		for(int i = 0; i < stats.Length; i++)
		{
			_label = stats[i].GetComponent<UILabel>();
			switch(i)
			{
		    case 0:
			    _label.text = unitData.Strength.ToString();
			    break;
		    case 1:
			    _label.text = unitData.Stamina.ToString();
			    break;
		    case 2:
			    _label.text = unitData.Intelligence.ToString();
			    break;
		    case 3:
			    _label.text = unitData.Agility.ToString();
			    break;
		    }
		}
		
		iLevel = unitData.Level;
		_labelLevel.text = iLevel.ToString();
		
		
		if(!DevManager.Instance.DevMode)
		{
		    CheckFullUpgradeLevelUPAndClassAdv();
		}
	}
	
	/// <summary>
	/// Switches between the arrows and the "+N" labels. With true, each label reads "+ " followed
	/// by its gain from iSPValue, for example "+ 4".
	/// </summary>
	private void IndividualStatsAddedDisplay(bool bShow)
	{				
		if(!bShow)
		{
			for(int i = 0; i < statsUpValue.Length; i++)
		    {
			    statsUpValue[i].SetActiveRecursively(false);
		    }
			
			for(int i = 0; i < statsUp.Length; i++)
		    {
			    statsUp[i].SetActiveRecursively(true);					
		    }
		}
		else
		{
			for(int i = 0; i < statsUp.Length; i++)
		    {
			    statsUp[i].SetActiveRecursively(false);					
		    }
			
			for(int i = 0; i < statsUpValue.Length; i++)
		    {
			    statsUpValue[i].SetActiveRecursively(true);
			    switch(i)
			    {
		        case 0:
					_labelStrUpValue = statsUpValue[i].GetComponent<UILabel>();
			        _labelStrUpValue.text = "+ "+iSPValue[i].ToString();
			        break;
		        case 1:
					_labelStaUpValue = statsUpValue[i].GetComponent<UILabel>();
			        _labelStaUpValue.text = "+ "+iSPValue[i].ToString();
			        break;
		        case 2:
					_labelIntUpValue = statsUpValue[i].GetComponent<UILabel>();
			        _labelIntUpValue.text = "+ "+iSPValue[i].ToString();
			        break;
		        case 3:
					_labelAgiUpValue = statsUpValue[i].GetComponent<UILabel>();
			        _labelAgiUpValue.text = "+ "+iSPValue[i].ToString();
			        break;		
				}
			}
		}
	}
	
	/// <summary>
	/// Prices the next level at iLevel * 10 (level 4 costs 40, shown as "-40"). Level-up is enabled
	/// only if GoldManager.iKurestal is at least that amount; an equal balance is enough.
	/// </summary>
	private void LevelUpControl()
	{
		iLevelUpKurestal = iLevel*10;
		
		_labelLevelUpKurestal.text = "-"+iLevelUpKurestal.ToString();
		
		iKurestal = GoldManager.iKurestal;

		if(iLevelUpKurestal > iKurestal)
		{
			isLevelUpEnable = false;
			
			_labelLevelUpKurestal.color = ColorManager.Instance.GetColorFor(ColorName.RedText);
		}
		else
		{
			isLevelUpEnable = true;
	
			_labelLevelUpKurestal.color = ColorManager.Instance.GetColorFor(ColorName.CrystalText);
		}
	}
	
	void Update()
	{

		if(isStrengthUp)
		{
			// Trace of one cycle: offset -6 with frame 1, then -3 with frame 2, then frame 3. At
			// frame 3 the index returns to 1 and the offset resets to -9 before the +3, so the
			// cycle repeats at -6. Steps are counted in frames, so the speed follows the frame
			// rate.
			strengthCounter--;
			if(strengthCounter < 0)
			{	
			   statsUp[0].transform.localPosition = new Vector3(statsUp[0].transform.localPosition.x, fStrengthPostY + fStatsUpPostY[0], statsUp[0].transform.localPosition.z);

				if(iStrengthSprite < 3)
				{
					_strStatUpSprite.spriteName = statsUpSprite[iStrengthSprite];
				    iStrengthSprite++;
				}
				else
				{
				   _strStatUpSprite.spriteName = statsUpSprite[iStrengthSprite];
				   iStrengthSprite = 1;
				   fStrengthPostY = -9f;
				}

				_strStatUpSprite.MakePixelPerfect();
				fStrengthPostY += 3f;
				strengthCounter = 30;
			}
		}
	    else if(!isTravelOrHunting)
		{
			_strStatUpSprite.spriteName = statsUpSprite[0];
			_strStatUpSprite.MakePixelPerfect();
			statsUp[0].transform.localPosition = new Vector3(statsUp[0].transform.localPosition.x, fStatsUpPostY[0], statsUp[0].transform.localPosition.z);
		}

		if(isStaminaUp)
		{
			staminaCounter--;
			if(staminaCounter < 0)
			{	
			   statsUp[1].transform.localPosition = new Vector3(statsUp[1].transform.localPosition.x, fStaminaPostY + fStatsUpPostY[1], statsUp[1].transform.localPosition.z);

			   if(iStaminaSprite < 3 )
			   {
					_staStatUpSprite.spriteName = statsUpSprite[iStaminaSprite];
				    iStaminaSprite++;
			   }
				else
				{
					_staStatUpSprite.spriteName = statsUpSprite[iStaminaSprite];
				    iStaminaSprite = 1;
				    fStaminaPostY = -9f;
				}

				_staStatUpSprite.MakePixelPerfect();
				fStaminaPostY += 3f;
				staminaCounter = 30;
			}
		}
		else if(!isTravelOrHunting)
		{
			_staStatUpSprite.spriteName = statsUpSprite[0];
			_staStatUpSprite.MakePixelPerfect();
			statsUp[1].transform.localPosition = new Vector3(statsUp[1].transform.localPosition.x, fStatsUpPostY[1], statsUp[1].transform.localPosition.z);
		}

		if(isIntelligenceUp)
		{
			intelligenceCounter--;
			if(intelligenceCounter < 0)
			{	
			   statsUp[2].transform.localPosition = new Vector3(statsUp[2].transform.localPosition.x, fIntelligencePostY + fStatsUpPostY[2], statsUp[2].transform.localPosition.z);

			   if(iIntelligenceSprite < 3)
			   {
					_intStatUpSprite.spriteName = statsUpSprite[iIntelligenceSprite];
				    iIntelligenceSprite++;
			   }
				else
				{
					_intStatUpSprite.spriteName = statsUpSprite[iIntelligenceSprite];
				    iIntelligenceSprite = 1;
				    fIntelligencePostY = -9f;
				}

				_intStatUpSprite.MakePixelPerfect();
				fIntelligencePostY += 3f;
				intelligenceCounter = 30;
			}
		}
		else if(!isTravelOrHunting)
		{
			_intStatUpSprite.spriteName = statsUpSprite[0];
			_intStatUpSprite.MakePixelPerfect();
			statsUp[2].transform.localPosition = new Vector3(statsUp[2].transform.localPosition.x, fStatsUpPostY[2], statsUp[2].transform.localPosition.z);
		}

		if(isAgilityUp)
		{
			agilityCounter--;
			if(agilityCounter < 0)
			{	
			   statsUp[3].transform.localPosition = new Vector3(statsUp[3].transform.localPosition.x, fAgilityPostY + fStatsUpPostY[3], statsUp[3].transform.localPosition.z);

			   if(iAgilitySprite < 3)
			   {
					_agiStatUpSprite.spriteName = statsUpSprite[iAgilitySprite];
				    iAgilitySprite++;
			   }
				else
				{
					_agiStatUpSprite.spriteName = statsUpSprite[iAgilitySprite];
				    iAgilitySprite = 1;
				    fAgilityPostY = -9f;
				}

				_agiStatUpSprite.MakePixelPerfect();
				fAgilityPostY += 3f;
				agilityCounter = 30;
			}
		}
		else if(!isTravelOrHunting)
		{
			_agiStatUpSprite.spriteName = statsUpSprite[0];
			_agiStatUpSprite.MakePixelPerfect();
			statsUp[3].transform.localPosition = new Vector3(statsUp[3].transform.localPosition.x, fStatsUpPostY[3], statsUp[3].transform.localPosition.z);
		}

		// Hides the level-up effect once its sprite animation stops playing.
		if(isUISpriteAnimEnabled)
		{
			if(!_saLvlUpPostEft.isPlaying)
			{
				isUISpriteAnimEnabled = false;
				leveUpPostEffect.SetActive(false);
			}
		}
		
		MouseSelection();
	}
	
	/// <summary>
	/// Pressing plays a click or locked sound; releasing performs the action. Each raycasts from
	/// the current pointer position, so each reacts to whatever lies under the pointer at that
	/// moment.
	/// </summary>
	void MouseSelection()
	{
		
		if(Input.GetMouseButtonDown(0))
		{
			SoundControl();
		}
		if(Input.GetMouseButtonUp(0))
	    {
			CheckTouchPost(Input.mousePosition);
	    }
	}

	/// <summary>
	/// Dispatches on the name of the first collider hit within 1500 units. Option buttons take two
	/// taps: the first selects through SpriteControl, and a tap on the option already selected
	/// calls ApplyTraining.
	/// </summary>
	private void CheckTouchPost(Vector3 touchPost)
	{
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);			
		
		RaycastHit thisHit;

		if (Physics.Raycast(ray) && Physics.Raycast(ray, out thisHit, 1500f))
		{
			if(thisHit.transform.name == "Rest")
			{
				if(trainingState != 0)
				{	
					SpriteControl(thisHit.transform, 0);
				}
				else
				{
					ApplyTraining();
				}
			}
			
			else if(thisHit.transform.name == "Gym")
			{
			    if(trainingState != 1)
				{	
					SpriteControl(thisHit.transform, 1);
				}
				else
				{
					ApplyTraining();
				}
			}
			
			else if(thisHit.transform.name == "Read")
			{
			    if(trainingState != 2)
				{	
					SpriteControl(thisHit.transform, 2);
				}
				else
				{
					ApplyTraining();
				}
			}
			
			else if(thisHit.transform.name == "Dance")
			{
				if(trainingState != 3)
				{	
					SpriteControl(thisHit.transform, 3);
				}
				else
				{
					ApplyTraining();
				}
			}
			
			else if(thisHit.transform.name == "Swim")
			{
				if(trainingState != 4)
				{	
					SpriteControl(thisHit.transform, 4);
				}
				else
				{
					ApplyTraining();
				}	
			}
			
			else if(thisHit.transform.name == "Travel")
			{
			    if(trainingState != 5)
				{	
					SpriteControl(thisHit.transform, 5);
				}
				else
				{
					ApplyTraining();
				}	
			}
			
			else if(thisHit.transform.name == "Swordplay")
			{
			    if(trainingState != 6)
				{	
					SpriteControl(thisHit.transform, 6);
				}
				else
				{
					ApplyTraining();
				}	
			}
			
			else if(thisHit.transform.name == "Equestrian")
			{
			    if(trainingState != 7)
				{	
					SpriteControl(thisHit.transform, 7);
				}
				else
				{
					ApplyTraining();
				}	
			}
			
			else if(thisHit.transform.name == "Debate")
			{
			    if(trainingState != 8)
				{	
					SpriteControl(thisHit.transform, 8);
				}
				else
				{
					ApplyTraining();
				}	
			}
			
			else if(thisHit.transform.name == "Chess")
			{
			    if(trainingState != 9)
				{	
					SpriteControl(thisHit.transform, 9);
				}
				else
				{
					ApplyTraining();
				}	
			}
			
			else if(thisHit.transform.name == "Wrestle")
			{
			    if(trainingState != 10)
				{	
					SpriteControl(thisHit.transform, 10);
				}
				else
				{
					ApplyTraining();
				}	
			}
			
			else if(thisHit.transform.name == "Hunting")
			{
			    if(trainingState != 11)
				{	
					SpriteControl(thisHit.transform, 11);
				}
				else
				{
					ApplyTraining();
				}	
			}
			
			else if(thisHit.transform.name == "Basic")
			{
			    // Tabs switch only while no training runs, and the advanced tab also needs the
			    // upgrade. Switching tabs keeps the current trainingState.
			    if(!inTraining)
				{	
					trainingType = 0;
					TrainingTypeControl(basicTraining);
				}
			}
			
			else if(thisHit.transform.name == "Advance")
			{
				if(isAdvTrgOpen && !inTraining)
				{	
					trainingType = 1;
					TrainingTypeControl(advTraining);					
				}
			}
			
			else if(thisHit.transform.name == "Apply")
			{
				ApplyTraining();
			}
			
			else if(thisHit.transform.name == "LevelUp")
			{
				// The level cap is 100 in dev mode and 10 otherwise. The price check from
				// LevelUpControl also applies.
				if(DevManager.Instance.DevMode)
				{
					if(isLevelUpEnable && unitData.Level < 100)
					{
						LevelUp();
					}
				}
				else 
				{
					if(isLevelUpEnable && unitData.Level < 10)
					{
						LevelUp();
					}
				}
			}
			
			else if(thisHit.transform.name == "ExitTraining")
			{
		
				CloseWindow();
			}
		}
	}
	
	/// <summary>
	/// Mirrors CheckTouchPost's conditions to choose a sound on press. Selecting a new option plays
	/// a click. Tapping the selected option or Apply plays a click only if ApplyTraining would go
	/// through, otherwise the locked sound.
	/// </summary>
	private void SoundControl()
	{
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);			
		
		RaycastHit thisHit;

		if (Physics.Raycast(ray) && Physics.Raycast(ray, out thisHit, 1500f))
		{
			
			if(thisHit.transform.name == "Rest")
			{
				if(trainingState != 0)
				{
					_soundManager.PlayClicked();
				}
				else
				{
					ApplyTrainingSoundControl();
				}
			}
			
			else if(thisHit.transform.name == "Gym")
			{
			    if(trainingState != 1)
				{
					_soundManager.PlayClicked();
				}
				else
				{
					ApplyTrainingSoundControl();
				}
			}
			
			else if(thisHit.transform.name == "Read")
			{
			    if(trainingState != 2)
				{
					_soundManager.PlayClicked();
				}
				else
				{
					ApplyTrainingSoundControl();
				}
			}
			
			else if(thisHit.transform.name == "Dance")
			{
				if(trainingState != 3)
				{
					_soundManager.PlayClicked();
				}
				else
				{
					ApplyTrainingSoundControl();
				}
			}
			
			else if(thisHit.transform.name == "Swim")
			{
				if(trainingState != 4)
				{
					_soundManager.PlayClicked();
				}
				else
				{
					ApplyTrainingSoundControl();
				}	
			}
			
			else if(thisHit.transform.name == "Travel")
			{
			    if(trainingState != 5)
				{
					_soundManager.PlayClicked();
				}
				else
				{
					ApplyTrainingSoundControl();
				}	
			}
			
			else if(thisHit.transform.name == "Swordplay")
			{
			    if(trainingState != 6)
				{
					_soundManager.PlayClicked();
				}
				else
				{
					ApplyTrainingSoundControl();
				}	
			}
			
			else if(thisHit.transform.name == "Equestrian")
			{
			    if(trainingState != 7)
				{
					_soundManager.PlayClicked();
				}
				else
				{
					ApplyTrainingSoundControl();
				}	
			}
			
			else if(thisHit.transform.name == "Debate")
			{
			    if(trainingState != 8)
				{	
					_soundManager.PlayClicked();
				}
				else
				{
					ApplyTrainingSoundControl();
				}	
			}
			
			else if(thisHit.transform.name == "Chess")
			{
			    if(trainingState != 9)
				{
					_soundManager.PlayClicked();
				}
				else
				{
					ApplyTrainingSoundControl();
				}	
			}
			
			else if(thisHit.transform.name == "Wrestle")
			{
			    if(trainingState != 10)
				{
					_soundManager.PlayClicked();
				}
				else
				{
					ApplyTrainingSoundControl();
				}	
			}
			
			else if(thisHit.transform.name == "Hunting")
			{
			    if(trainingState != 11)
				{
					_soundManager.PlayClicked();
				}
				else
				{
					ApplyTrainingSoundControl();
				}	
			}
			
			else if(thisHit.transform.name == "Basic")
			{
			    if(!inTraining)
				{	
					_soundManager.PlayClicked();
				}
				else
				{
					_soundManager.PlayLocked();
				}
			}
			
			else if(thisHit.transform.name == "Advance")
			{
				// Tapping Advanced while it is open but a training runs plays nothing.
				if(isAdvTrgOpen && !inTraining)
				{	
					_soundManager.PlayClicked();			
				}
				else if(!isAdvTrgOpen)
				{
					_soundManager.PlayLocked();	
				}
			}
			
			else if(thisHit.transform.name == "Apply")
			{
				ApplyTrainingSoundControl();
			}
			
			else if(thisHit.transform.name == "LevelUp")
			{
				// An allowed level-up is silent here because LevelUp plays its own sound. This
				// check uses the level 10 cap.
				if(isLevelUpEnable && unitData.Level < 10)
				{
				}
				else
				{
					_soundManager.PlayLocked();	
				}
			}
			
			else if(thisHit.transform.name == "ExitTraining")
			{
				_soundManager.PlayClicked();
			}
		}
	}
	
	/// <summary>
	/// Selects option trngState on button trsfm. In order, it ends the swim tutorial if active,
	/// shows the price, highlights the button, stores the state, hides the "+N" labels, redraws the
	/// preview and checks TP. The index must be within trainingDays and trainingTP.
	/// </summary>
	void SpriteControl(Transform trsfm, int trngState)
	{
		
		if(isTrainSwimmingEnable)
		{
			EndTutorialTrainSwimming();
		}
			
		if(trngState >= 0)
		{			
			selectedTrainDays = trainingDays[trngState];
			selectedTP = trainingTP[trngState];
			
			if(trngState == 0)
			{
				_labelTrainDays.text = "0 DAYS /";
				_labelTP.text = "0 TP";
			}
			else
			{
				_labelTrainDays.text = selectedTrainDays.ToString() + " DAYS /";
				_labelTP.text = selectedTP.ToString() + " TP";
			}
		}

		
		// Unity's bool conversion treats a null or destroyed object as false, so the first
		// selection has nothing to restore.
		if(_lastImageButton)
		{
			_lastSprite.spriteName = lastNorSprt;
			_lastSprite.MakePixelPerfect();
			_lastImageButton.normalSprite = lastNorSprt;
			_lastImageButton.hoverSprite = lastHovSprt;
		}
		
		_imageButton = trsfm.GetComponent<UIImageButton>();
		_lastImageButton = _imageButton;
		_lastSprite = trsfm.Find("Background").GetComponent<UISprite>();
		
		lastNorSprt = _imageButton.normalSprite;
		lastHovSprt = _imageButton.hoverSprite;
		_lastSprite.spriteName = _imageButton.normalSprite = _imageButton.hoverSprite = lastHovSprt;
		_lastSprite.MakePixelPerfect();
		
		// Stored before the TP check, so Apply acts on this selection.
		trainingState = trngState;
		
		lastTrainTrsfm = trsfm;
		
		IndividualStatsAddedDisplay(false);
		
		UnitTrainingSpriteControl(trngState);
		
		CheckTrainingTPAvailability();
	}
	
	/// <summary>
	/// Resets all arrows, then sets the small icon, loads the unit's picture from Resources and
	/// flags which stats animate. Gym raises strength, read intelligence, dance agility and swim
	/// stamina. Swordplay raises strength and agility, equestrian agility and stamina, debate
	/// intelligence and stamina, chess intelligence and agility, and wrestle strength and stamina.
	/// Travel and hunting show unknown gains, and rest animates nothing.
	/// </summary>
	private void UnitTrainingSpriteControl(int trngState)
	{
	
		ResetStatsUpSprite();
		
	
		switch(trngState)
		{
			case 0: //rest
				_spriteTrainingIcon.spriteName = _trainingSpriteEnum.TrainingIconSmall[0];
			    // The path is a fixed folder plus a per-unit name from the table indexed by id.
			    _textureTrainingSprite.mainTexture = (Texture)Resources.Load("Atlas/TrainingSprites/basic/rest/"+_trainingSpriteEnum.Rest[id], typeof(Texture));
				break;
			case 1: //gym
				_spriteTrainingIcon.spriteName = _trainingSpriteEnum.TrainingIconSmall[1];
			    _textureTrainingSprite.mainTexture = (Texture)Resources.Load("Atlas/TrainingSprites/basic/gym/"+_trainingSpriteEnum.Gym[id], typeof(Texture));
			    
				StrengthStatsUpSpriteControl();
				break;
			case 2: //read
				_spriteTrainingIcon.spriteName = _trainingSpriteEnum.TrainingIconSmall[2];
			    _textureTrainingSprite.mainTexture = (Texture)Resources.Load("Atlas/TrainingSprites/basic/read/"+_trainingSpriteEnum.Read[id], typeof(Texture));
				
				IntelligenceStatsUpSpriteControl();
				break;
			case 3: //dance
				_spriteTrainingIcon.spriteName = _trainingSpriteEnum.TrainingIconSmall[3];
			    _textureTrainingSprite.mainTexture = (Texture)Resources.Load("Atlas/TrainingSprites/basic/dance/"+_trainingSpriteEnum.Dance[id], typeof(Texture));
				
				AgilityStatsUpSpriteControl();
				break;
			case 4: //swim
				_spriteTrainingIcon.spriteName = _trainingSpriteEnum.TrainingIconSmall[4];
			    _textureTrainingSprite.mainTexture = (Texture)Resources.Load("Atlas/TrainingSprites/basic/swim/"+_trainingSpriteEnum.Swim[id], typeof(Texture));
				
				StaminaStatsUpSpriteControl();
				break;
			case 5: //travel
				_spriteTrainingIcon.spriteName = _trainingSpriteEnum.TrainingIconSmall[5];
			    _textureTrainingSprite.mainTexture = (Texture)Resources.Load("Atlas/TrainingSprites/basic/travel/"+_trainingSpriteEnum.Travel[id], typeof(Texture));
				
				UnknownStatsUpSprite();
				break;
			case 6: //swordplay
				_spriteTrainingIcon.spriteName = _trainingSpriteEnum.TrainingIconSmall[6];
			    _textureTrainingSprite.mainTexture = (Texture)Resources.Load("Atlas/TrainingSprites/advance/swordplay/"+_trainingSpriteEnum.Swordplay[id], typeof(Texture));
			
				StrengthStatsUpSpriteControl();
				AgilityStatsUpSpriteControl();
				break;
			case 7: //equestrian
				_spriteTrainingIcon.spriteName = _trainingSpriteEnum.TrainingIconSmall[7];
			    _textureTrainingSprite.mainTexture = (Texture)Resources.Load("Atlas/TrainingSprites/advance/equestrian/"+_trainingSpriteEnum.Equestrian[id], typeof(Texture));
				
				AgilityStatsUpSpriteControl();
				StaminaStatsUpSpriteControl();
				break;
			case 8: //debate
				_spriteTrainingIcon.spriteName = _trainingSpriteEnum.TrainingIconSmall[8];
			    _textureTrainingSprite.mainTexture = (Texture)Resources.Load("Atlas/TrainingSprites/advance/debate/"+_trainingSpriteEnum.Debate[id], typeof(Texture));
				
				IntelligenceStatsUpSpriteControl();
				StaminaStatsUpSpriteControl();
				break;
			case 9: //chess
				_spriteTrainingIcon.spriteName = _trainingSpriteEnum.TrainingIconSmall[9];
			    _textureTrainingSprite.mainTexture = (Texture)Resources.Load("Atlas/TrainingSprites/advance/chess/"+_trainingSpriteEnum.Chess[id], typeof(Texture));
				
				IntelligenceStatsUpSpriteControl();
				AgilityStatsUpSpriteControl();
				break;
			case 10: //wrestle
				_spriteTrainingIcon.spriteName = _trainingSpriteEnum.TrainingIconSmall[10];
			    _textureTrainingSprite.mainTexture = (Texture)Resources.Load("Atlas/TrainingSprites/advance/wrestle/"+_trainingSpriteEnum.Wrestle[id], typeof(Texture));
				
				StrengthStatsUpSpriteControl();
				StaminaStatsUpSpriteControl();
				break;
			case 11: //hunting
				_spriteTrainingIcon.spriteName = _trainingSpriteEnum.TrainingIconSmall[11];
			    _textureTrainingSprite.mainTexture = (Texture)Resources.Load("Atlas/TrainingSprites/advance/hunting/"+_trainingSpriteEnum.Hunting[id], typeof(Texture));
				
				UnknownStatsUpSprite();
				break;
		}
		
		// Pictures taller than stdTrainingHeight are raised by the excess. For example, height 200
		// gives -255 + (200 - 157) = -212, while 157 or less stays at -255.
		_textureTrainingSprite.MakePixelPerfect();

		float height = 0f;
		
		height = trainingSpriteTexture.transform.localScale.y;

		if(stdTrainingHeight < height)
		{
			trainingSpriteTexture.transform.localPosition = new Vector3(trainingSpriteTexture.transform.localPosition.x, stdTrainingPostY + (height - stdTrainingHeight), trainingSpriteTexture.transform.localPosition.z);
		}
		else
		{
		    trainingSpriteTexture.transform.localPosition = new Vector3(trainingSpriteTexture.transform.localPosition.x, stdTrainingPostY, trainingSpriteTexture.transform.localPosition.z);
		}
		
		_spriteTrainingIcon.MakePixelPerfect();
	}
	
	/// <summary>
	/// Flags the arrow for Update and shows frame 3 until the first step, 31 frames later, replaces
	/// it with frame 1.
	/// </summary>
	private void StrengthStatsUpSpriteControl()
	{
		isStrengthUp = true;
		_strStatUpSprite.spriteName = statsUpSprite[3];
		_strStatUpSprite.MakePixelPerfect();
	}
	
	private void StaminaStatsUpSpriteControl()
	{
		isStaminaUp = true;
		_staStatUpSprite.spriteName = statsUpSprite[3];
		_staStatUpSprite.MakePixelPerfect();
	}
	
	private void IntelligenceStatsUpSpriteControl()
	{
		isIntelligenceUp = true;
		_intStatUpSprite.spriteName = statsUpSprite[3];
		_intStatUpSprite.MakePixelPerfect();
	}
	
	private void AgilityStatsUpSpriteControl()
	{
		isAgilityUp = true;
		_agiStatUpSprite.spriteName = statsUpSprite[3];
		_agiStatUpSprite.MakePixelPerfect();
	}
	
	/// <summary>
	/// Puts all animation state back to its initial values, so the new training's arrows start
	/// their cycle from the beginning.
	/// </summary>
	private void ResetStatsUpSprite()
	{
		
		isStrengthUp = false;
		isStaminaUp = false;
		isIntelligenceUp = false;
		isAgilityUp = false;
		isTravelOrHunting = false;
		
		iStrengthSprite = 1;
		iStaminaSprite = 1;
		iIntelligenceSprite = 1;
		iAgilitySprite = 1;
		
		fStrengthPostY = -6f;
		fStaminaPostY = -6f;
		fIntelligencePostY = -6f;
		fAgilityPostY = -6f;
		
		strengthCounter = 30;
		staminaCounter = 30;
		intelligenceCounter = 30;
		agilityCounter = 30;
		
		ResetStatsUpPosition();
	}
	
	/// <summary>
	/// Used for travel and hunting. All four arrows show statsUpSprite[4], and isTravelOrHunting
	/// keeps Update from replacing it.
	/// </summary>
	private void UnknownStatsUpSprite()
	{	
		isTravelOrHunting = true;
		_strStatUpSprite.spriteName = statsUpSprite[4];
		_strStatUpSprite.MakePixelPerfect();
		_staStatUpSprite.spriteName = statsUpSprite[4];
		_staStatUpSprite.MakePixelPerfect();
		_intStatUpSprite.spriteName = statsUpSprite[4];
		_intStatUpSprite.MakePixelPerfect();
		_agiStatUpSprite.spriteName = statsUpSprite[4];
		_agiStatUpSprite.MakePixelPerfect();
		
		ResetStatsUpPosition();
	}
	
	/// <summary>
	/// Puts each arrow at its base y. All four take their x and z from the strength arrow.
	/// </summary>
	private void ResetStatsUpPosition()
	{
		
		_strStatUpSprite.transform.localPosition = new Vector3(_strStatUpSprite.transform.localPosition.x, fStatsUpPostY[0], _strStatUpSprite.transform.localPosition.z);
		_staStatUpSprite.transform.localPosition = new Vector3(_strStatUpSprite.transform.localPosition.x, fStatsUpPostY[1], _strStatUpSprite.transform.localPosition.z);
		_intStatUpSprite.transform.localPosition = new Vector3(_strStatUpSprite.transform.localPosition.x, fStatsUpPostY[2], _strStatUpSprite.transform.localPosition.z);
		_agiStatUpSprite.transform.localPosition = new Vector3(_strStatUpSprite.transform.localPosition.x, fStatsUpPostY[3], _strStatUpSprite.transform.localPosition.z);
	}
	
	/// <summary>
	/// Uses the same condition as ApplyTraining: enough TP, no training running and an active unit.
	/// </summary>
	private void ApplyTrainingSoundControl()
	{
		if(iTP >= selectedTP && !inTraining && isInBattle)
		{
			_soundManager.PlayClicked();
		}
		else
		{
			_soundManager.PlayLocked();
		}
	}
	
	/// <summary>
	/// With too little TP outside training, the cost turns red, Apply is disabled and the low-TP
	/// tutorial plays if its flag in TutorialDataManager is unset. Otherwise the cost turns green
	/// and Apply is enabled, even during training, which Initialization then overrides.
	/// </summary>
	private void CheckTrainingTPAvailability()
	{
		if(iTP < selectedTP && !inTraining)
		{
			_labelTP.color = ColorManager.Instance.GetColorFor(ColorName.RedText);
			isTutorialShown = TutorialDataManager.GetInstance().isTutorialLowTPShown;
			
			_imageApplyTrng.isEnabled = false;
	
			_labelApplyTrng.color = ColorManager.Instance.GetColorFor(ColorName.TrainingPurple);			
			
			if(!isTutorialShown)
			{
				isTutorialShown = TutorialDataManager.GetInstance().isTutorialLowTPShown = true;
				EnableLowTPTutorial();
			}
		}
		else
		{
			_labelTP.color = ColorManager.Instance.GetColorFor(ColorName.TrainingPointGreen);	
			
			_imageApplyTrng.isEnabled = true;
			
			_labelApplyTrng.color = ColorManager.Instance.GetColorFor(ColorName.White);
		}
	}
	
	/// <summary>
	/// When the condition fails, nothing happens and the window stays open. Choosing rest closes
	/// the window without spending TP or marking the unit as training.
	/// </summary>
	private void ApplyTraining()
	{
		if(iTP >= selectedTP && !inTraining && isInBattle)
		{
			if(trainingState != 0)
			{
				unitData.IdleDays = 0;
				
				// For example, iTP 10 and a cost of 3 leave 7. GoldManager receives the same
				// deduction.
				iTP -= selectedTP;
				_goldManager.DeductTP(selectedTP);
				
				// Both day counts start equal, and TraningBarControl later takes their ratio for
				// the bar fill.
				_lobbyUnitManager.trainingDays = selectedTrainDays;
				_lobbyUnitManager.baseTrainingDays = selectedTrainDays;
				_lobbyUnitManager.trainingState = trainingState;
				_lobbyUnitManager.lastTraining = trainingState;
				
				_lobbyUnitManager.unitData.TrainingType = trainingState;
				_lobbyUnitManager.unitData.IsInTraining = true;
				
				UpdateUnitDataInPlayerManager();
			}
			
			CloseWindow();
		}
	}
	
	/// <summary>
	/// The point budget is the rarity's base SP plus the level before the increment. For a rare
	/// unit (2) at level 4, that is 13 + 4 = 17 points, and the unit moves to level 5.
	/// </summary>
	private void LevelUp()
	{	
		int totalSP = 0;
		
		totalSP = rarityBaseSP[unitData.Rarity] + iLevel;

		iLevel++;
		
		unitData.Level = iLevel;
		
		// The returned array is read as strength, stamina, intelligence and agility gains. It is
		// kept for the "+N" labels, and each stat is capped at 99 after the addition.
		iSPValue = _unitGenerator.GenerateStatsOnly(classId, totalSP);
		
		unitData.Strength += iSPValue[0];
		unitData.Stamina += iSPValue[1];
		unitData.Intelligence += iSPValue[2];
		unitData.Agility += iSPValue[3];

		if(unitData.Level > 99)
		{
			unitData.Level = 99;
		}
		
		if(unitData.Strength > 99)
		{
			unitData.Strength = 99;
		}
		
		if(unitData.Stamina > 99)
		{
			unitData.Stamina = 99;
		}
		
		if(unitData.Intelligence > 99)
		{
			unitData.Intelligence = 99;
		}
		
		if(unitData.Agility > 99)
		{
			unitData.Agility = 99;
		}
		
		// iLevelUpKurestal still holds the old level's price here. LevelUpControl then prices the
		// next level.
		_goldManager.DeductKurestal(iLevelUpKurestal);
		
		LevelUpControl();
		UpdateStatsDisplay();
		IndividualStatsAddedDisplay(true);
		UpdateUnitDataInPlayerManager();

		isLevelUp = true;
		
		// The class advancement tutorial fires on reaching level 5, only for unit ids 0, 3, 8, 10
		// and 15, and only while its shown flag is unset.
		if(iLevel == 5 && !TutorialDataManager.GetInstance().isTutorialClassAdvShown)
		{
			if(id == 0 || id == 3 || id == 8 || id == 10 || id == 15)
			{
				EnableClassAdvTutorial();
			}
		}
		
		if(!DevManager.Instance.DevMode)
		{
		    CheckFullUpgradeLevelUPAndClassAdv();
		}
			
		_soundManager.PlayLevelUp();
		
		PlayLevelUpPostEffect();
	}
	
	/// <summary>
	/// Finds the effect object on first use. It loads the LevelUpAtlas material and assigns it the
	/// texture from OptimizationManager, records the material once so CloseWindow can clear its
	/// texture, then restarts the animation.
	/// </summary>
	private void PlayLevelUpPostEffect()
	{
		if(leveUpPostEffect == null)
		{
			leveUpPostEffect = transform.Find("LevelUpEffect").gameObject;
			_saLvlUpPostEft = leveUpPostEffect.GetComponent<UISpriteAnimation>();
		}
		
		
		Material loadedMaterial = (Material)Resources.Load("Atlas/LevelUpAtlas", typeof(Material));
		Texture loadedTexture = BaseManager<OptimizationManager>.Instance.Load("Atlas/LevelUpAtlas");
		loadedMaterial.mainTexture = loadedTexture;
		
		if(loadedMaterials == null)
		{
			loadedMaterials = new List<Material>();
		}

		if(!loadedMaterials.Contains(loadedMaterial))
		{
			loadedMaterials.Add(loadedMaterial);
		}
		
		leveUpPostEffect.SetActive(true);
		// Ignoring time scale lets the animation run when Time.timeScale is not 1. Reset restarts
		// it from the first frame.
		_saLvlUpPostEft.isIgnoreTimeScale = true;
		_saLvlUpPostEft.Reset();
		isUISpriteAnimEnabled = true;
	}
	
	/// <summary>
	/// At level 10 or above, the level-up button is disabled, shows its disabled sprite and hides
	/// the price. The class-advancement button is enabled whenever the unit info lists advanced
	/// classes; the level is not checked here.
	/// </summary>
	private void CheckFullUpgradeLevelUPAndClassAdv()
	{
		if(iLevel >= 10)
		{
			_imageButtonLvlUp.isEnabled = false;
			
			_spriteLvlUp.spriteName = _imageButtonLvlUp.disabledSprite;
			
			_labelLevelUpKurestal.gameObject.SetActive(false);
		}
		else
		{
			_imageButtonLvlUp.isEnabled = true;
			
			_spriteLvlUp.spriteName = _imageButtonLvlUp.normalSprite;
			
			_labelLevelUpKurestal.gameObject.SetActive(true);
		}
		
		UnitInfo unitInfo = ClassAdvHelper.GetUnitInfo((UnitEnum)id);
		
		if(unitInfo.advClasses == null) //max reached, cannot so no more adv class
		{
			_imageButtonClassAdv.isEnabled = false;
			
			_spriteClassAdv.spriteName = _imageButtonClassAdv.disabledSprite;
		}
		else
		{
			_imageButtonClassAdv.isEnabled = true;
			
			_spriteClassAdv.spriteName = _imageButtonClassAdv.normalSprite;
		}
	}
	
	/// <summary>
	/// Copies the edited fields into every entry with the same PkId in both static lists. IdleDays
	/// is copied only into playerUnits.
	/// </summary>
	void UpdateUnitDataInPlayerManager()
	{
		playerUnits = PlayerManager.playerUnits;

		foreach (Unit unit in playerUnits)
   		{
			if(unit.PkId == unitData.PkId)
			{
				unit.Id = unitData.Id;
				unit.Level = unitData.Level;
				unit.Strength = unitData.Strength;
				unit.Stamina = unitData.Stamina;
				unit.Intelligence = unitData.Intelligence;
				unit.Agility = unitData.Agility;
				unit.IdleDays = unitData.IdleDays;
			}
		
		}

		playerBattleUnits = PlayerManager.playerBattleUnits;

		foreach (Unit unit in playerBattleUnits)
   		{
			if(unit.PkId == unitData.PkId)
			{
				unit.Id = unitData.Id;
				unit.Level = unitData.Level;
				unit.Strength = unitData.Strength;
				unit.Stamina = unitData.Stamina;
				unit.Intelligence = unitData.Intelligence;
				unit.Agility = unitData.Agility;
			}
		}
	}
	
	private void OnClassAdvancement()
	{
		isAdvClass = true;
	}
	
	/// <summary>
	/// Syncs the unit, stops the tutorials, removes the bar dividers, then returns to unit
	/// management or restores normal time and input. It then reinitializes the lobby character if
	/// needed, records the viewed option, stops the effect, releases textures and deactivates the
	/// object.
	/// </summary>
	void CloseWindow()
	{
		UpdateUnitDataInPlayerManager();
		
		if(isTutorialLvlUp2On)
		{
			EndTutorialLevelUp2();
		}
		
		if(isTrainSwimmingEnable)
		{
			isTrainSwimmingEnable = false;
		}
		
		if(tutorialPointer && tutorialPointer.activeInHierarchy)
		{
			tutorialPointer.GetComponent<TutorialTweening>().CancelTween();
		}
		
		if(tutorialPointer2 && tutorialPointer2.activeInHierarchy)
		{
			tutorialPointer2.GetComponent<TutorialTweening>().CancelUISpriteAnimation();
		}
		
		// Unity defers Destroy until later in the frame, so removing children inside this loop
		// does not disturb the iteration.
		foreach(Transform child in trainingBar.transform)
		{
		    if(child.gameObject.name == "TrainingBarMeasurement(Clone)")
			{
		        Destroy(child.gameObject);
			}
		}
		
		// Returns to the management list at the saved page; otherwise it sets Time.timeScale back
		// to 1 and restores normal input.
		if(isFromManagement)
		{
			blockLayer = BlockLayer.First;
			BlockInputControllerV2.Instance.DimBackground(blockLayer);
			unitManagement.GetComponent<UnitManagementManager>().LoadUnitList(iCurPageUnitMgmt);
			unitManagement.GetComponent<UnitManagementManager>().disableButton = false;
			unitManagement.SetActiveRecursively(true);
			
		}
		else
		{
			Time.timeScale = 1;
			BlockInputControllerV2.Instance.BackToNormal();
		}
	
		
		if(isLevelUp || isAdvClass)
		{
			_lobbyCharControl.CharacterInitialization(true);
			isLevelUp = false;
			isAdvClass = false;
		}
		
		// Recording the viewed option lets the next opening preselect it.
		if(isInBattle && !inTraining)
		{
			_lobbyUnitManager.lastTraining = trainingState;
		}
		
		if(isUISpriteAnimEnabled)
		{
			isUISpriteAnimEnabled = false;
			leveUpPostEffect.SetActive(false);
		}
		
		// Clearing the effect materials' textures drops the references assigned in
		// PlayLevelUpPostEffect.
		if(loadedMaterials != null)
		{
			foreach(Material loadedMaterial in loadedMaterials)
			{
				loadedMaterial.mainTexture = null;
			}
			
			loadedMaterials.Clear();
		}
		
		StartCoroutine(SetActiveDelay());
	}
	
	void OnDisable()
	{
		// Covers the window being deactivated while the level-up effect is still playing.
		if(isUISpriteAnimEnabled)
		{
			isUISpriteAnimEnabled = false;
			leveUpPostEffect.SetActive(false);
		}
	}
	
	/// <summary>
	/// Waits for the end of the frame, then clears the preview texture and deactivates the window.
	/// Deactivating stops this object's coroutines, so this is the coroutine's last step.
	/// </summary>
	IEnumerator SetActiveDelay()
	{
		yield return new WaitForEndOfFrame();
		_textureTrainingSprite.mainTexture = null;
		gameObject.SetActive(false);
	}
	
	//Tutorial Items
	public void EnableTrainSwimmingTutorial()
	{
		// Points at the swim option. The next SpriteControl call ends this tutorial and chains to
		// the apply tutorial.
		tutorialPointer = _transform.Find("TutorialPointerSwim").gameObject;
		tutorialPointer.GetComponent<TutorialTweening>().tweeningType = TweeningType.TrainSwimming;
		tutorialPointer.GetComponent<TutorialTweening>().Initialization();
		tutorialPointer.SetActive(true);
		tutorialPointer.GetComponent<TutorialTweening>().TweeningFunction();	
		isTrainSwimmingEnable = true;
		
		// The v3TutPointerPost entries are used as 0 for swim, 1 for apply, 2 for level-up and 3
		// for class advancement, so the array needs four entries.
		CallCouroutine(v3TutPointerPost[0]);
	}
	
	void EnableApplyTrainingTutorial()
	{
		// Started from EndTutorialTrainSwimming.
		tutorialPointer = _transform.Find("TutorialPointerApplyTrng").gameObject;
		tutorialPointer.GetComponent<TutorialTweening>().tweeningType = TweeningType.ApplyTraining;
		tutorialPointer.GetComponent<TutorialTweening>().Initialization();
		tutorialPointer.SetActive(true);
		tutorialPointer.GetComponent<TutorialTweening>().TweeningFunction();
		
		CallCouroutine(v3TutPointerPost[1]);
	}
	
	public void EnableLowTPTutorial()
	{
		// Shows the low-TP tutorial, saves the cost panel's position and pushes it to z fZPost
		// while the pointer plays.
		tutorialManager = CalendarManager.Instance.tutorialManager;
		tutorialManager.GetComponent<TutorialManager>().tutorialType = TutorialType.TPLow;
		tutorialManager.SetActive(true);
		initPost = trainingCost.transform.localPosition;
		trainingCost.localPosition = new Vector3(trainingCost.localPosition.x, trainingCost.localPosition.y, fZPost);
		
		tutorialPointer = trainingCost.Find("TutorialPointerLowTP").gameObject;
		tutorialPointer.GetComponent<TutorialTweening>().tweeningType = TweeningType.LowTP;
		tutorialPointer.GetComponent<TutorialTweening>().Initialization();
		tutorialPointer.SetActive(true);
		tutorialPointer.GetComponent<TutorialTweening>().TweeningFunction();
	}
	
	void EnableLevelUp2Tutorial()
	{
		// The shown flag is set immediately, so this tutorial appears only once.
		isTutorialLvlUp2On = TutorialDataManager.GetInstance().isTutorialLevelUp2Shown = true;
		
		tutorialPointer = _transform.Find("TutorialPointerLevelUp").gameObject;
		tutorialPointer.GetComponent<TutorialTweening>().tweeningType = TweeningType.LevelUp2;
		tutorialPointer.GetComponent<TutorialTweening>().Initialization();
		tutorialPointer.SetActive(true);
		tutorialPointer.GetComponent<TutorialTweening>().TweeningFunction();
		
		CallCouroutine(v3TutPointerPost[2]);
	}
	
	void EnableClassAdvTutorial()
	{
		// Marks the tutorial as shown before starting it, so it cannot repeat on the next
		// level-up.
		TutorialDataManager.GetInstance().isTutorialClassAdvShown = true;
		tutorialManager = CalendarManager.Instance.tutorialManager;
		tutorialManager.GetComponent<TutorialManager>().tutorialType = TutorialType.ClassAdvancement;
		tutorialManager.SetActive(true);
		
		CallCouroutine(v3TutPointerPost[3]);
	}
	
	void CallCouroutine(Vector3 v3Post)
	{
		// Schedules through CoroutineManager with argument 0. The scheduled step moves the shared
		// TutorialPointer to v3Post and starts its animation.
		CoroutineManager.Instance.Init(() => 
		{
			tutorialPointer2 = _transform.Find("TutorialPointer").gameObject;
			tutorialPointer2.transform.localPosition = v3Post;
			tutorialPointer2.GetComponent<TutorialTweening>().tweeningType = TweeningType.ApplyTraining2;
			tutorialPointer2.GetComponent<TutorialTweening>().Initialization();
			tutorialPointer2.SetActive(true);
			tutorialPointer2.GetComponent<TutorialTweening>().TweeningFunction();	
		}, 0);
	}
	
	public void EndTutorial()
	{
		// Puts back the cost panel position saved when the tutorial began.
		trainingCost.localPosition = initPost;
		tutorialPointer.GetComponent<TutorialTweening>().CancelTween();
	}
	
	public void EndTutorialLowTP()
	{
		trainingCost.localPosition = initPost;
		tutorialPointer.GetComponent<TutorialTweening>().CancelTween();
	}
	
	public void EndTutorialLevelUp2()
	{
		isTutorialLvlUp2On = false;
		tutorialPointer.GetComponent<TutorialTweening>().CancelTween();
		tutorialPointer2.GetComponent<TutorialTweening>().CancelUISpriteAnimation();
	}
	
	public void EndTutorialTrainSwimming()
	{
		// Ending the swim tutorial immediately starts the apply tutorial.
		isTrainSwimmingEnable = false;
		tutorialPointer.GetComponent<TutorialTweening>().CancelTween();
		tutorialPointer2.GetComponent<TutorialTweening>().CancelUISpriteAnimation();
		EnableApplyTrainingTutorial();
	}
	
	public void EndTutorialClassAdv()
	{
		tutorialPointer2.GetComponent<TutorialTweening>().CancelUISpriteAnimation();
	}
	
	public void ClearStatic()
    {
        // Lets the next Initialization query the training upgrade again.
        isAdvTrgOpen = false;
    }
	
}
