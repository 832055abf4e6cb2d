/*
 * Runs a two-way exchange panel that trades gold for crystals or crystals for gold at one of five
 * fixed rates. A bonus is added based on the player's reputation with the faction that opened the
 * panel. OnEnable loads the panel atlas, reads reputation from that faction's quest singleton,
 * turns it into bonus levels and per-row bonus amounts, then resets to the gold-to-crystal
 * direction and the first row. Each frame, a mouse press plays a sound, and a release raycasts to
 * switch direction, pick a row, trade or close. Direction and row live in tradeState and
 * iTradeOption, and GetTradeInRatio must run after either changes so the amounts, colours, button
 * state and stars follow.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BlackMarketManager : MonoBehaviour {
	/// <summary>
	/// Scene objects wired in the inspector. Awake reads a UILabel or UISprite from each of them,
	/// and a child named Label from tradeButton, so each object must carry the component it is read
	/// for.
	/// </summary>
	public GameObject 			cam,
			 					title,
			 					tradeInValue,
			 					returnValue,
			 					returnBonus,
			 					tradeInIcon,
			 					returnIcon,
		  						tradeButton;

	/// <summary>
	/// OnEnable highlights this button on every open while Initialization selects MoneyForCrystal,
	/// so it should be that direction's button; it needs a UIImageButton and a child named
	/// Background.
	/// </summary>
	public Transform 			initMoneyForCrystal;	// For initialize the window setting
	/// <summary>
	/// Highlighted on every open to match row 0 set by Initialization; it needs the same
	/// UIImageButton and Background child.
	/// </summary>
	public Transform 			initTradeOption;		// For initialize the window setting
	/// <summary>
	/// Parent whose children QuestName, QuestIcon, QuestReputation and BonusStar/Star1 to Star4 are
	/// found by name in Awake.
	/// </summary>
	public Transform			questDetails;

	public BlockLayer			blockLayer;

	/// <summary>
	/// The five row objects, indexed like the rate table rows; each needs OptionSprite and
	/// TradeRatio children, and fewer than five makes UpdateTradeOptionIcon throw.
	/// </summary>
	public GameObject[]			tradeRatio;

	private GameObject[]		reputationStars;

	private GameObject			tradeButtonLabel;
	
	public BlackMarketFaction 	blackMarketFaction;

	/// <summary>
	/// Bonus percent per bonus level; CalculateBonus multiplies it by the level, so level 2 gives
	/// 10%.
	/// </summary>
	private float 				iBasePercentage = 5.0f;

	/// <summary>
	/// Rate tables with one row per trade option: column 0 is the amount paid and column 1 the
	/// amount received. Initialization replaces the values of the first two lists before anything
	/// reads them.
	/// </summary>
	private float[, ] 			crystalForMoneyList =	{ {1.0f, 	1200.0f},
														  {5.0f,	5900.0f},
														  {10.0f,	11600.0f},
														  {20.0f,	22600.0f},
														  {50.0f,	55000.0f} },
								moneyForCrystalList =	{ {1000.0f, 2.0f},
														  {2000.0f,	4.0f},
														  {5000.0f,	9.0f},
														  {10000.0f, 16.0f},
														  {20000.0f, 30.0f} },
								baseCrystalForMoney =	{ {2.0f, 1000.0f},
														  {4.0f, 2000.0f},
														  {9.0f, 5000.0f},
														  {16.0f, 10000.0f},
														  {30.0f, 20000.0f} },
								baseMoneyForCrystal =	{ {1200.0f, 1.0f},
														  {5900.0f,	5.0f},
														  {11600.0f,	10.0f},
														  {22600.0f, 20.0f},
														  {55000.0f, 50.0f} };

	/// <summary>
	/// Bonus per row, filled by Initialization from column 1 of the base tables;
	/// bonusMoneyForCrystal holds extra crystals for a gold trade, bonusCrystalForMoney extra gold
	/// for a crystal trade.
	/// </summary>
	private float[]         	bonusCrystalForMoney = new float[5],
								bonusMoneyForCrystal = new float[5];

	/// <summary>
	/// iGold and iCrystal hold the balance last read from GoldManager; the bonus levels range 0 to
	/// 4; iReputation indexes the reputation name and colour arrays, so it must be 0 to 3;
	/// iTradeOption is the selected row, 0 to 4.
	/// </summary>
	private int					iGold,
								iCrystal,
								iBonusCrystal,
								iBonusMoney,
								iReputation,
								iTradeOption;

	/// <summary>
	/// Amounts of the selected row, set by GetTradeInRatio; they are cast to int when passed to
	/// GoldManager.
	/// </summary>
	private float				iTradeInValue,
								iReturnValue,
								iReturnBonus;

	private string[] 			tradeIcon = { 	"ui_league_resource_money_big",
												"ui_league_resource_crystal_big" };

	/// <summary>
	/// The column is chosen by (int)tradeState, so MoneyForCrystal uses the first column.
	/// </summary>
	private string[,]			tradeIconOption = { {"ui_blackmarket_trade_option_crys1", "ui_blackmarket_trade_option_money1"},
						 							{"ui_blackmarket_trade_option_crys2", "ui_blackmarket_trade_option_money2"},
						 							{"ui_blackmarket_trade_option_crys3", "ui_blackmarket_trade_option_money3"},
						 							{"ui_blackmarket_trade_option_crys4", "ui_blackmarket_trade_option_money4"},
						 							{"ui_blackmarket_trade_option_crys5", "ui_blackmarket_trade_option_money5"} };

	/// <summary>
	/// Title, quest name and quest icon are indexed by (int)blackMarketFaction, so that value must
	/// be 0 or 1. Reputation names are indexed 0 to 3. The bonus sprite at 0 marks stars within the
	/// bonus count and the one at 1 marks the rest.
	/// </summary>
	private string[]			titleNameList = {"BAZAAR", "BLACK MARKET"},
						 		questNameList = {"GOLDEN SCALE", "SHADOW CORPS"},
						 		questIconList = {"ui_blackMarket_faction_goldenscales", "ui_blackMarket_faction_shadowCorps"},
						 		questReputationList = {"NEUTRAL", "FRIENDLY", "RESPECTED", "HONOURED"},
						 		questReputationBonus = {"ui_blackMarket_star_white", "ui_blackMarket_star_black"};

	/// <summary>
	/// Normal and hover sprites of the highlighted direction and row buttons, saved before
	/// highlighting so they can be put back when another button is chosen.
	/// </summary>
	private string 				lastNorSprtTradeState,
								lastHovSprtTradeState,
								lastNorSprt,
								lastHovSprt;

	/// <summary>
	/// reputationColour is indexed by reputation like questReputationList; resourcesColour holds
	/// the crystal text colour at 0 and the gold text colour at 1.
	/// </summary>
	private Color[] 			reputationColour,
								resourcesColour;

	/**
     * UILabel
     */
	private UILabel	_labelTradeInValue,
					_labelReturnValue,
					_labelReturnBonus,
					_labelTradeRatio,
					_labelQuestName,
					_labelQuestReputation,
					_labelTitle,
					_labelTradeButtonLabel;

	/**
     * UISprite
     */
    private UISprite _spriteTradeInIcon,
    				 _spriteReturnIcon,
    				 _spriteTradeRatio,
    				 _spriteTradeState,
				     _lastSpriteTradeState,
				     _sprite,
				     _lastSprite,
				     _spriteQuestIcon;

	private UIImageButton 		_imageButtonTradeState, _lastImageButtonTradeState,
								_imageButton, _lastImageButton;

	private UISprite[]			_spriteBonusStar;

	private GoldManager			_goldManager;
	private QuestGolden			_questGolden;
	private QuestShadow			_questShadow;

	private List<Material> 		loadedMaterials;
	
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it points at the most recently awakened panel.
	/// </summary>
	public static BlackMarketManager instance;

	private Ray 				ray;

	/// <summary>
	/// The values also serve as column indices into tradeIconOption.
	/// </summary>
	private enum TradeState {	
		MoneyForCrystal = 0,
		CrystalForMoney
	};

	private TradeState			tradeState;

	private SoundManager		_soundManager = SoundManager.GetInstance();

	/// <summary>
	/// Caches components once. The lookups use fixed child names, so a renamed child makes Find
	/// return null and the following GetComponent call throw.
	/// </summary>
	void Awake() {
		instance = this;

		_labelTitle 					= title.GetComponent<UILabel>();

		_labelTradeInValue 				= tradeInValue.GetComponent<UILabel>();
        _labelReturnValue 				= returnValue.GetComponent<UILabel>();
        _labelReturnBonus 				= returnBonus.GetComponent<UILabel>();
        _spriteTradeInIcon 				= tradeInIcon.GetComponent<UISprite>();
        _spriteReturnIcon 				= returnIcon.GetComponent<UISprite>();
        _labelQuestName					= questDetails.Find("QuestName").GetComponent<UILabel>();
        _spriteQuestIcon				= questDetails.Find("QuestIcon").GetComponent<UISprite>();
        _labelQuestReputation			= questDetails.Find("QuestReputation").GetComponent<UILabel>();
        _labelTradeButtonLabel			= tradeButton.transform.Find("Label").GetComponent<UILabel>();

		reputationStars					= new GameObject[]{ questDetails.Find("BonusStar").Find("Star1").gameObject,
        													questDetails.Find("BonusStar").Find("Star2").gameObject,
        													questDetails.Find("BonusStar").Find("Star3").gameObject,
        													questDetails.Find("BonusStar").Find("Star4").gameObject };

		_spriteBonusStar				= new UISprite[]{ reputationStars[0].GetComponent<UISprite>(),
														  reputationStars[1].GetComponent<UISprite>(),
														  reputationStars[2].GetComponent<UISprite>(),
														  reputationStars[3].GetComponent<UISprite>() };

		reputationColour 				= new Color[]  { ColorManager.Instance.GetColorFor(ColorName.Grey1),
		 												 ColorManager.Instance.GetColorFor(ColorName.QuestRepFriendly),
		 												 ColorManager.Instance.GetColorFor(ColorName.QuestRepRespected),
		 												 ColorManager.Instance.GetColorFor(ColorName.QuestReqHonoured) };

		resourcesColour 				= new Color[] { ColorManager.Instance.GetColorFor(ColorName.CrystalText),
														 ColorManager.Instance.GetColorFor(ColorName.GoldText) };
	}

	void OnDestroy() {
		instance = null;
	}

	void OnEnable() {
    	// The texture is attached to the material on every open, but the material is recorded only
    	// once so CloseWindow unloads it a single time.
    	Material m = (Material)Resources.Load("Atlas/BlackMarketAtlas", typeof(Material));
        Texture t = OptimizationManager.Instance.Load("Atlas/BlackMarketAtlas");		
		m.mainTexture = t;

		if (loadedMaterials == null) {
			this.loadedMaterials = new List<Material>();
		}
		
		if (!loadedMaterials.Contains(m)) {
			this.loadedMaterials.Add(m);
		}

		// Reputation comes from the faction's quest singleton; any other faction value falls back
		// to the golden one.
		switch (blackMarketFaction) {
			case BlackMarketFaction.GoldenScale					:
				_questGolden    		= QuestGolden.instance;
				iReputation 	= _questGolden.reputation;
				break;
			case BlackMarketFaction.ShadowCorps					:
				_questShadow    		= QuestShadow.instance;
				iReputation 	= _questShadow.reputation;
				break;
			default												:
				_questGolden    		= QuestGolden.instance;
				iReputation 	= _questGolden.reputation;
				break;
		}	

		_labelTitle.text 			= titleNameList[(int)blackMarketFaction];
        _labelQuestName.text		= questNameList[(int)blackMarketFaction];
        _spriteQuestIcon.spriteName = questIconList[(int)blackMarketFaction];
        _spriteQuestIcon.MakePixelPerfect();
        _labelQuestReputation.text	= questReputationList[iReputation];
        _labelQuestReputation.color = reputationColour[iReputation];
        
		// Bonus levels must be set before Initialization, which turns them into per-row bonus
		// amounts.
		CalculateReputationBonus();
		
		// Initialization resets direction and row before GetTradeInRatio reads them, and the
		// default direction and row buttons are then highlighted to match.
		Initialization();
		GetTradeInRatio();
		UpdateUITradeState(initMoneyForCrystal);
		UpdateUITradeOption(initTradeOption);
	}

	/// <summary>
	/// Maps reputation to two bonus levels. For the golden faction, the gold bonus is reputation +
	/// 1 and the crystal bonus is 1 at reputation 2, 2 at 3, and 0 otherwise; the shadow faction
	/// swaps the two. Golden reputation 3 gives iBonusMoney 4 and iBonusCrystal 2. Any other
	/// faction leaves both levels unchanged.
	/// </summary>
	private void CalculateReputationBonus() {
		switch (blackMarketFaction) {
			case BlackMarketFaction.GoldenScale:
				if (iReputation == 2) {
					iBonusCrystal 		= 1;
				}
				else if (iReputation == 3) {
					iBonusCrystal 		= 2;
				}
				else {
					iBonusCrystal 		= 0;
				}
				
				iBonusMoney    			= iReputation + 1;
				break;
			case BlackMarketFaction.ShadowCorps:
				if (iReputation == 2) {
					iBonusMoney   		= 1;
				}
				else if (iReputation == 3) {
					iBonusMoney    		= 2;
				}
				else {
					iBonusMoney 		= 0;
				}

				iBonusCrystal 			= iReputation + 1;
				break;
		}

		ReputationBonusSpriteControl();
	}

	/// <summary>
	/// Shows the current direction's bonus level as stars. The first iBonusMoney stars for
	/// crystal-to-gold, or the first iBonusCrystal for gold-to-crystal, get sprite 0 and the rest
	/// get sprite 1. Level 3 marks stars 1 to 3 and leaves star 4; any level of 4 or more marks all
	/// four.
	/// </summary>
	private void ReputationBonusSpriteControl() {
		for (int i = 0; i < 4; i++) {
			switch (tradeState) {
				case TradeState.CrystalForMoney:
					if (i < iBonusMoney) {
						_spriteBonusStar[i].spriteName 				= questReputationBonus[0];
					}
					else {
						_spriteBonusStar[i].spriteName 				= questReputationBonus[1];
					}
					break;
				
				case TradeState.MoneyForCrystal:
					if (i < iBonusCrystal) {
						_spriteBonusStar[i].spriteName         		= questReputationBonus[0];						
					}
					else {
						_spriteBonusStar[i].spriteName 				= questReputationBonus[1];
					}
					break;
			}

			_spriteBonusStar[i].MakePixelPerfect();
		}
	}
    
    /// <summary>
    /// Runs on every open, so a reopened panel starts on gold-for-crystals row 0 whatever was
    /// chosen before closing.
    /// </summary>
    private void Initialization() {
		iTradeOption 		= 0;
    	tradeState      	= TradeState.MoneyForCrystal;

    	moneyForCrystalList               = new float[5, 2];
    	crystalForMoneyList               = new float[5, 2];

    	// Array assignment copies the reference, so both list fields now share the base arrays and
    	// the arrays allocated just above are not kept.
    	moneyForCrystalList               = baseMoneyForCrystal;
		crystalForMoneyList               = baseCrystalForMoney;
		
		// The bonus is computed on column 1, the amount received, so it is paid in the currency
		// the player gets.
		for (int i = 0; i < 5; i++) {
			bonusMoneyForCrystal[i]		   = CalculateBonus(baseMoneyForCrystal[i, 1], iBonusCrystal);
			bonusCrystalForMoney[i] 	   = CalculateBonus(baseCrystalForMoney[i, 1], iBonusMoney);
		}

		UpdateTradeOptionIcon();
    }

    /// <summary>
    /// Returns fValue times (iBasePercentage × level) percent, floored, or 0 when the level is 0 or
    /// less. For 1000 gold at level 2: 5 × 2 = 10%, giving 100. For 1 crystal at level 4: 20% of 1
    /// is 0.2, floored to 0, so small rows can earn no bonus.
    /// </summary>
    private float CalculateBonus(float fValue, float fBonusType) {
		float 		bonusVal 		= 0.0f;
		
		bonusVal 					= iBasePercentage * fBonusType;

		if (bonusVal > 0.0f) {
			fValue  				*= bonusVal / 100.0f;
			fValue 					= Mathf.Floor(fValue);
		}
		else {
			fValue 					= 0.0f;
		}
		
		return fValue;
    }

    /// <summary>
    /// Refreshes the five row sprites and labels for the current direction; each label shows the
    /// amount received, without the bonus.
    /// </summary>
    private void UpdateTradeOptionIcon() {
    	for (int i = 0; i < 5; i++) {
    		_spriteTradeRatio 				= tradeRatio[i].transform.Find("OptionSprite").GetComponent<UISprite>();
    		_labelTradeRatio				= tradeRatio[i].transform.Find("TradeRatio").GetComponent<UILabel>();
    		
    		_spriteTradeRatio.spriteName 	= tradeIconOption[i, (int)tradeState];
    		_spriteTradeRatio.MakePixelPerfect();

			switch (tradeState) {
				case TradeState.MoneyForCrystal				:
					_labelTradeRatio.text               		= moneyForCrystalList[i, 1].ToString();
					break;
					
				case TradeState.CrystalForMoney				:
					_labelTradeRatio.text               		= crystalForMoneyList[i, 1].ToString();
					break;
			}
    	}
    }

    /// <summary>
    /// Start runs after the first OnEnable. That order works because OnEnable and the affordability
    /// checks read balances only through GoldManager's static Gold and iKurestal.
    /// </summary>
    void Start() {
    	_goldManager      = GoldManager.instance;
    }

	void Update() {
		MouseSelection();
	}
	
	/// <summary>
	/// Copies the selected row's paid, received and bonus amounts for the current direction, then
	/// refreshes labels, button state and stars. For example, gold-to-crystal row index 2 gives
	/// 11600 paid and 10 received.
	/// </summary>
	private void GetTradeInRatio() {
		switch (tradeState) {
			case TradeState.CrystalForMoney:
				iTradeInValue 				= crystalForMoneyList[iTradeOption, 0];
				iReturnValue  				= crystalForMoneyList[iTradeOption, 1];
				iReturnBonus  				= bonusCrystalForMoney[iTradeOption];
				break;
			case TradeState.MoneyForCrystal:
				iTradeInValue   			= moneyForCrystalList[iTradeOption, 0];
				iReturnValue    			= moneyForCrystalList[iTradeOption, 1];
				iReturnBonus    			= bonusMoneyForCrystal[iTradeOption];
				break;
		}	
		
		UpdateTradeRatioUI();
		ReputationBonusSpriteControl();
	}

	// Determine Trade state
	private void UpdateUITradeState(Transform trsfm) {
		// Puts the previous direction button back to its saved sprites. This must come before
		// saving the new button's sprites, or choosing the same button twice would save its
		// highlighted look as its normal one. The restore is skipped while _lastImageButton, which
		// only UpdateUITradeOption sets, is still null.
		if (_lastImageButton) {
			_lastSpriteTradeState.spriteName       		= _lastImageButtonTradeState.normalSprite 	= lastNorSprtTradeState;
            _lastImageButtonTradeState.hoverSprite 		= lastHovSprtTradeState;		
		}
		
		_imageButtonTradeState							= trsfm.GetComponent<UIImageButton>();
        _lastImageButtonTradeState						= _imageButtonTradeState;
        _lastSpriteTradeState	 						= trsfm.Find("Background").GetComponent<UISprite>();
        lastNorSprtTradeState 							= _imageButtonTradeState.normalSprite;
        lastHovSprtTradeState 							= _imageButtonTradeState.hoverSprite;

		// Normal, hover and background all take the hover sprite, so the chosen button stays
		// highlighted.
		_lastSpriteTradeState.spriteName 				= _imageButtonTradeState.normalSprite 		= _imageButtonTradeState.hoverSprite = lastHovSprtTradeState;
		_lastSpriteTradeState.MakePixelPerfect();

		UpdateUITradeIcons();
	}
	
    /// <summary>
    /// The paid and received icons swap with the direction.
    /// </summary>
    private void UpdateUITradeIcons() {
    	switch (tradeState) {
    		case TradeState.MoneyForCrystal:
				_spriteTradeInIcon.spriteName 	= tradeIcon[0];
				_spriteTradeInIcon.MakePixelPerfect();
				_spriteReturnIcon.spriteName	= tradeIcon[1];
				_spriteReturnIcon.MakePixelPerfect();
				break;
				
			case TradeState.CrystalForMoney:
				_spriteTradeInIcon.spriteName 	= tradeIcon[1];
				_spriteTradeInIcon.MakePixelPerfect();
				_spriteReturnIcon.spriteName	= tradeIcon[0];
				_spriteReturnIcon.MakePixelPerfect();
				break;
    	}
    }

    // Trade option update
	private void UpdateUITradeOption(Transform trsfm) {
		// Same restore, save and highlight sequence as UpdateUITradeState, applied to the row
		// buttons.
		if (_lastImageButton) {
			_lastSprite.spriteName       		= _lastImageButton.normalSprite 	= lastNorSprt;
            _lastImageButton.hoverSprite 		= lastHovSprt;		
		}
		
		_imageButton							= trsfm.GetComponent<UIImageButton>();
        _lastImageButton						= _imageButton;
        _lastSprite	 							= trsfm.Find("Background").GetComponent<UISprite>();
        lastNorSprt 							= _imageButton.normalSprite;
        lastHovSprt 							= _imageButton.hoverSprite;

		_lastSprite.spriteName 					= _imageButton.normalSprite 		= _imageButton.hoverSprite = lastHovSprt;
		_lastSprite.MakePixelPerfect();
	}
    
	private void UpdateTradeRatioUI() {
		// Paid is shown as a negative amount; received and bonus as positive amounts.
		_labelTradeInValue.text				 = "-" + iTradeInValue.ToString();
		_labelReturnValue.text				 = "+" + iReturnValue.ToString();
		_labelReturnBonus.text				 = "+" + iReturnBonus.ToString();

		// The trade button is enabled only when the balance covers the amount paid. EngageTrading
		// checks the balance again itself, so this only drives the display.
		switch (tradeState) {
			case TradeState.CrystalForMoney:
				iCrystal						 = GoldManager.iKurestal;
				
				if (iCrystal >= iTradeInValue) {
					_labelTradeInValue.color	 = resourcesColour[0];
					_labelTradeButtonLabel.color = Color.white;
					tradeButton.GetComponent<UIButton>().isEnabled		= true;
				} 
				
				else {
					_labelTradeInValue.color	 = Color.red;
					_labelTradeButtonLabel.color = ColorManager.Instance.GetColorFor(ColorName.LockedDarkGreyText);
					tradeButton.GetComponent<UIButton>().isEnabled		= false;
				}
				
				_labelReturnValue.color			 = resourcesColour[1];
                _labelReturnBonus.color			 = resourcesColour[1];
				break;
			
			case TradeState.MoneyForCrystal:
				iGold   						 = GoldManager.Gold;
				
				if (iGold >= iTradeInValue) {
					_labelTradeInValue.color	 = resourcesColour[1];
					_labelTradeButtonLabel.color = Color.white;
					tradeButton.GetComponent<UIButton>().isEnabled		= true;
				}
				
				else {
					_labelTradeInValue.color	 = Color.red;
					_labelTradeButtonLabel.color = ColorManager.Instance.GetColorFor(ColorName.LockedDarkGreyText);
					tradeButton.GetComponent<UIButton>().isEnabled		= false;
				}
				
				_labelReturnValue.color			 = resourcesColour[0];
                _labelReturnBonus.color			 = resourcesColour[0];
				break;
		}	
	}

	/// <summary>
	/// A press plays the sound for whatever is under the pointer; the action runs on release, after
	/// a second raycast.
	/// </summary>
	private void MouseSelection() {
		if (Input.GetMouseButtonDown(0)) {
			SoundControl();
		}
		
		if (Input.GetMouseButtonUp(0)) {
			CheckTouchPost(Input.mousePosition);
		}
	}

	/// <summary>
	/// Casts from the main camera through the current pointer position, up to 1500 units, and acts
	/// on the hit object's name; any other name does nothing.
	/// </summary>
	private void CheckTouchPost(Vector3 touchPost) {
		ray                = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;

		if (Physics.Raycast(ray) && Physics.Raycast(ray, out hit, 1500)) {

			if (hit.transform.name == "Back" || hit.transform.name == "Exit") {
				CloseWindow();
				return;
			}

			// tradeState is set first because UpdateTradeOptionIcon and GetTradeInRatio both read
			// it. iTradeOption is kept, so the same row is shown in the other table.
			if (hit.transform.name == "MoneyForCrystal") {
				tradeState = TradeState.MoneyForCrystal;

				UpdateTradeOptionIcon();    				
				UpdateUITradeState(hit.transform);
    			GetTradeInRatio();
            	return;
			}

			if (hit.transform.name == "CrystalForMoney") {
				tradeState = TradeState.CrystalForMoney;

				UpdateTradeOptionIcon();    				
				UpdateUITradeState(hit.transform);
    			GetTradeInRatio();
    			return;
			}
			
			// Each row button sets the index, 0 to 4, that GetTradeInRatio reads, then highlights
			// itself.
			if (hit.transform.name == "Option1") {
        		iTradeOption   = 0;
            	GetTradeInRatio();
		        UpdateUITradeOption(hit.transform);
				return;
			}
			
			if (hit.transform.name == "Option2") {
    			iTradeOption   = 1;
				GetTradeInRatio();
		        UpdateUITradeOption(hit.transform);
            	return;
			}
			
			if (hit.transform.name == "Option3") {
				iTradeOption   = 2;
				GetTradeInRatio();
		        UpdateUITradeOption(hit.transform);
            	return;
			}
			
			if (hit.transform.name == "Option4") {
    			iTradeOption   = 3;
				GetTradeInRatio();
		        UpdateUITradeOption(hit.transform);
            	return;
			}
			
			if (hit.transform.name == "Option5") {
    			iTradeOption   = 4;
				GetTradeInRatio();
		        UpdateUITradeOption(hit.transform);
            	return;
			}
			
			if (hit.transform.name == "Trade") {
				EngageTrading();
				return;
			}
        }
	}

	private void InsufficientRecourseSpriteControl() {
	// Can't perform the trading, if the player resources is insufficient	
		switch (tradeState) {
			case TradeState.MoneyForCrystal:
				iGold = GoldManager.Gold;
			
				if (iGold >= iTradeInValue) {
					_goldManager.DeductGold((int)iTradeInValue);
					_goldManager.UpdateKurestal((int)iReturnValue + (int)iReturnBonus);
				}
			
				break;
			
			case TradeState.CrystalForMoney:
				iCrystal = GoldManager.iKurestal;
				
				if (iCrystal >= iTradeInValue) {
					_goldManager.DeductKurestal((int)iTradeInValue);
					_goldManager.UpdateGold((int)iReturnValue + (int)iReturnBonus);
				}
				
				break;
		}	
	}

    /// <summary>
    /// Reads the balance again; only if it covers the amount paid does it deduct that amount and
    /// credit received plus bonus, each truncated to int. For example, gold row index 2 at bonus
    /// level 2 pays 11600 gold and credits 10 + 1 = 11 crystals. GetTradeInRatio then re-checks
    /// affordability against the new balance.
    /// </summary>
    private void EngageTrading() {
    // Through the "Trade Button" to trade the resource	
		switch (tradeState) {
			case TradeState.MoneyForCrystal:
				iGold = GoldManager.Gold;
			
				if (iGold >= iTradeInValue) {
					_goldManager.DeductGold((int)iTradeInValue);
					_goldManager.UpdateKurestal((int)iReturnValue + (int)iReturnBonus);
					GetTradeInRatio();
				}
			
				break;
			
			case TradeState.CrystalForMoney:
				iCrystal = GoldManager.iKurestal;
				
				if (iCrystal >= iTradeInValue) {
					_goldManager.DeductKurestal((int)iTradeInValue);
					_goldManager.UpdateGold((int)iReturnValue + (int)iReturnBonus);
					GetTradeInRatio();
				}
				
				break;
		}	
	}

	/// <summary>
	/// Repeats CheckTouchPost's name checks to choose a sound: navigation buttons play a click, and
	/// Trade plays a click or the locked sound depending on the balance.
	/// </summary>
	private void SoundControl() {
		ray                = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;

		if (Physics.Raycast(ray) && Physics.Raycast(ray, out hit, 1500)) {

			if (		hit.transform.name == "Back" || hit.transform.name == "Exit" 
					 || hit.transform.name == "MoneyForCrystal" 
					 || hit.transform.name == "CrystalForMoney" 
					 || hit.transform.name == "Option1"
					 || hit.transform.name == "Option2" || hit.transform.name == "Option3"
					 || hit.transform.name == "Option4" 
					 || hit.transform.name == "Option5") {
				_soundManager.PlayClicked();
				return;
			}

			if (hit.transform.name == "Trade") {
				EngageTradingSoundControl();
				return;
			}
        }
	}

	/// <summary>
	/// Uses the same balance test as EngageTrading, so the sound tells whether a trade would go
	/// through at the current balance.
	/// </summary>
	private void EngageTradingSoundControl() {
	// Sound effect control for TRADE button
		switch (tradeState) {
			case TradeState.MoneyForCrystal:
				iGold = GoldManager.Gold;
				
				if (iGold >= iTradeInValue) {
					_soundManager.PlayClicked();
				}
				
				else {
					_soundManager.PlayLocked();
				}
				
				break;
			
			case TradeState.CrystalForMoney:
				iCrystal = GoldManager.iKurestal;
				
				if (iCrystal >= iTradeInValue) {
					_soundManager.PlayClicked();
				}
				
				else {
					_soundManager.PlayLocked();
				}
				
				break;
		}	
	}

	/// <summary>
	/// Unloads every material recorded by OnEnable and empties the list so the next open records it
	/// again. It then resets time scale to 1, undoing a pause set when the panel opened, and
	/// deactivates the panel so its next activation runs OnEnable again.
	/// </summary>
	private void CloseWindow() {
		if (loadedMaterials != null) {
			foreach (Material m in loadedMaterials) {
				OptimizationManager.Instance.UnloadMaterial(m);
			}
			
			this.loadedMaterials.Clear();
		}
		
		BlockInputControllerV2.Instance.BackToNormal();
		Time.timeScale = 1f;
		this.gameObject.SetActive(false);
	}
}
