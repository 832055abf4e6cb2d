/*
 * Drives a class-advancement screen for one unit. Populate stores the unit, shows the panel, fills
 * its detail labels and picks a right-hand layout from the advancement options the helper returns:
 * none gives the final-class panel, one gives the full panel, two give the up and down panels.
 * Populate then raises OnPopulate. The child AdvanceClassButton's events drive the disable
 * overlay, and its click opens the final-class panel and starts training setup. currentUnit is set
 * only by Populate, and the disable and click handlers read it, so Populate must run first.
 */
using UnityEngine;
using System;

public class ClassAdvController : MonoBehaviour {

	public UILabel levelValueLabel;
	public UISprite classIconSprite;
	public UILabel classNameValueLabel;
	public UISprite avatarSprite;
	public UILabel unitNameLabel;
	public UISprite classIconBackground;
	public UIAtlas genericAtlas;
		
	public UILabel finalClassNameLabel;
	public UILabel finalClassNameDescription;
	public UISprite finalClassIcon;
	
	public UISprite[] smallClassIcons;
	
	public GameObject rightDownPanel;
	public GameObject rightUpPanel;
	public GameObject rightFullPanel;
	public GameObject disablePanel;
	public GameObject rightFullAdvPanel;	
    public UILabel messageLabel;
    public UILabel messageLabel2;
    public UILabel messageLabel3;
    public UILabel messageLabel4;
    public UILabel messageLabel5;
	
	public AdvanceClassButton advanceClassButton;
	public TrainingManager trainingManager;
	public GameObject doneButton;
	public UILabel doneLabel;
	
	public delegate void OnPopulateEvent (UnitEnum unitEnum);
	public event OnPopulateEvent OnPopulate;
	
	private TrainingSpriteEnum trainingSpriteEnum;
	private Unit currentUnit;
	private Transform thisTransform;
	private GameObject thisGameObject;
	private AdvanceClassButton advanceClassBtn;
	
	void Awake () {
		
		trainingSpriteEnum = TrainingSpriteEnum.GetInstance();
		
		// Subscribing here and unsubscribing in OnDestroy keeps the child button from calling into
		// a destroyed controller.
		advanceClassBtn = GetComponentInChildren<AdvanceClassButton>();
			advanceClassBtn.OnClickButton += OnClickButton;
			advanceClassBtn.OnDisableButton += OnDisableButton;
			advanceClassBtn.OnEnableButton += OnEnableButton;
			advanceClassBtn.OnHideButton += OnHideButton;
		
		thisTransform = transform;
		thisGameObject = gameObject;
	}
	
	void OnDestroy () {
		
		if (advanceClassBtn != null) {
			advanceClassBtn.OnClickButton -= OnClickButton;
			advanceClassBtn.OnDisableButton -= OnDisableButton;
			advanceClassBtn.OnEnableButton -= OnEnableButton;
			advanceClassBtn.OnHideButton -= OnHideButton;
		}
		
		// Drops every external subscriber at once, so no listener stays attached to a destroyed
		// controller.
		OnPopulate = null;
	}

	void OnEnableButton () {
		disablePanel.SetActive(false);
	}

	void OnHideButton () {
		ActivateDisableWindow();
	}
	
	void OnDisableButton () {
		ActivateDisableWindow();
	}

    private void ActivateDisableWindow () {
		
		// A tier-3 unit returns early, so the overlay keeps whatever state it already had.
		UnitInfo ci = ClassAdvHelper.GetUnitInfo ((UnitEnum) currentUnit.Id);
		int tier = ci.tier;
		
		if ( tier == 3) {
			return;
		}
		
		// Only requirements of 5 or 10 get text below; any other unmet value still disables, with
		// messageLabel blank.
		int levelRequired = ClassAdvHelper.GetLevelRequiredFor (tier);
		bool disabled = false;
        messageLabel.text = string.Empty;

        //check upgrade item activate
        if (!UpgradeFacilityManager.GetInstance().IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.BATTLE_4) && tier == 2)
        {
            // The BATTLE_4 check for tier 2 comes before the level check. A tier-2 unit without
            // that upgrade shows the three-line upgrade message whatever its level.
            messageLabel.enabled = false;
            messageLabel2.enabled = false;
            messageLabel3.enabled = true;
            messageLabel4.enabled = true;
            messageLabel5.enabled = true;
            messageLabel3.text = "REQUIRES UPGRADE";
            messageLabel4.text = "BATTLE HEADQUARTERS";
            messageLabel5.text = "BREAKTHROUGH";
            disabled = true;
        }
        else
        {
            // For example, a tier-2 unit at level 7 needing 10 shows the first two labels with the
            // tier 2 to 3 text. Once the level is reached, disabled stays false and the overlay is
            // hidden.
            if (levelRequired > currentUnit.Level)
            {
                messageLabel.enabled = true;
                messageLabel2.enabled = true;
                messageLabel3.enabled = false;
                messageLabel4.enabled = false;
                messageLabel5.enabled = false;
                if (levelRequired == 5)
                {
                    messageLabel.text = "TIER 1 TO TIER 2 REQUIRES";
                    messageLabel2.text = "LEVEL 5";
                }
                else if (levelRequired == 10)
                {
                    messageLabel.text = "TIER 2 TO TIER 3 REQUIRES";
                    messageLabel2.text = "LEVEL 10";
                }
                disabled = true;
            }
        }
        
        // The overlay is shown only when one of the requirements above failed.
        disablePanel.SetActive(disabled);
    }
	
	void OnClickButton () {
		// The panels are switched before the training manager is initialized.
		ShowFullPanel();
		trainingManager.Initialization();
	}
	
	void ShowFullPanel () {
		
		// Hides the advance button and swaps every right-hand panel for the final-class panel,
		// also clearing the overlay.
		advanceClassButton.CurrentState = AdvanceClassButton.State.Hide;
		
		rightFullPanel.SetActive(false);
		rightDownPanel.SetActive(false);
		rightUpPanel.SetActive(false);
		rightFullAdvPanel.SetActive(true);
		disablePanel.SetActive(false);
		
		
		UnitInfo ci = ClassAdvHelper.GetUnitInfo((UnitEnum) currentUnit.Id);
		
		// Describes the unit's current class, since no further class exists to pick.
		finalClassNameLabel.text = ci.displayName.ToUpper();
		finalClassNameDescription.text = ci.description;
		
		EnableDoneButton();
		
		UpdateUnitDetail();
	}
	
	void EnableDoneButton () {
		doneButton.GetComponent<UIButton>().isEnabled = true;
		// Button state, label color and label visibility change together here and in
		// DisableDoneButton.
		doneLabel.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.White);
		doneButton.GetComponentInChildren<UILabel>().enabled = true;
	}
	void DisableDoneButton () {
		doneButton.GetComponent<UIButton>().isEnabled = false;
		doneLabel.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.LabelUnavailable);
		doneButton.GetComponentInChildren<UILabel>().enabled = false;
	}
	
	void UpdateUnitDetail () {
		
		// For example, level 7 shows "LV7".
		levelValueLabel.text = "LV"+currentUnit.Level.ToString();
		unitNameLabel.text = currentUnit.UnitName.ToString();
		string cn = ClassAdvHelper.GetUnitInfo((UnitEnum) currentUnit.Id).displayName.ToUpper();
		
		classNameValueLabel.text = cn;
		
		// ClassIcon is indexed by unit Id. The icon is resized before it is positioned, and the
		// label text was set a line earlier, so GetClassIconSpritePos gets both in their final
		// state.
		classIconSprite.spriteName = trainingSpriteEnum.ClassIcon[currentUnit.Id];
		classIconSprite.MakePixelPerfect();
		classIconSprite.cachedTransform.position = ClassAdvHelper.GetClassIconSpritePos(classNameValueLabel, classIconSprite);

		UIAtlas atlas = ClassAdvHelper.GetAtlasBasedOnClass( (UnitEnum) currentUnit.Id) ;
		// Setting the replacement makes NGUI sprites that use the shared atlas draw from the class
		// atlas, so the sprite names below refer to that atlas.
		genericAtlas.replacement = atlas;
		avatarSprite.spriteName = ClassAdvHelper.GetCharacterIconSpriteName( (UnitEnum) currentUnit.Id, CharacterIconState.Normal);
		avatarSprite.MakePixelPerfect();
		classIconBackground.spriteName = ClassAdvHelper.GetClassIconSpriteName( (UnitEnum) currentUnit.Id, ClassIconState.Idle);
		classIconBackground.MakePixelPerfect();
		
	}
	
	void ShowPanel () {
		
		// The panel is activated far off screen at y 10000. The delayed callback then moves it
		// back to the position recorded by InitPosition.
		Vector3 oriPos = thisTransform.GetComponent<InitPosition>().desiredPosition;
		
		thisTransform.localPosition = new Vector3( 0,10000,0);
		thisGameObject.SetActive(true);
		
		BaseManager<CoroutineManager>.Instance.Init (delegate {
			thisTransform.localPosition = oriPos;
		}, 2);
	}
	
	public void Populate (Unit unit) {
		
		currentUnit = unit;
		
		ShowPanel();
		
		UpdateUnitDetail();
		
		UnitEnum[] options = null;
		
		// A unit with Id 0 and rarity 3 asks the helper for the alternate option list by passing
		// true.
		if ( unit.Id == 0 && unit.Rarity == 3) {
			options = ClassAdvHelper.GetAdvUnitsUnitEnum((UnitEnum) unit.Id, true);
		}
		else {
			options = ClassAdvHelper.GetAdvUnitsUnitEnum((UnitEnum) unit.Id, false);
		}
		
		
		
		// Null means no further class, so the final-class panel is shown. Option counts other than
		// one or two leave the panels unchanged.
		if ( options == null ) {
			ShowFullPanel();
		
		} else if ( options.Length == 1 ) {
			rightFullPanel.SetActive(true);
			rightDownPanel.SetActive(false);
			rightUpPanel.SetActive(false);
			rightFullAdvPanel.SetActive(false);
			
			messageLabel.text = string.Empty;
			
			UnitInfo ci = ClassAdvHelper.GetUnitInfo(options[0]);		
			UILabel cuteLabel = rightFullPanel.GetComponentInChildren<UILabel>();
		
			cuteLabel.text = ci.displayName.ToUpper();
			
			// One option uses smallClassIcons[0]. Two options use [2] for the down panel
			// (options[0]) and [1] for the up panel (options[1]).
			smallClassIcons[0].spriteName = trainingSpriteEnum.ClassIcon[(int) options[0]];
			smallClassIcons[0].MakePixelPerfect();
			smallClassIcons[0].cachedTransform.position = ClassAdvHelper.GetClassIconSpritePos( cuteLabel, smallClassIcons[0]);
			
			// Each ChangeClassButton receives the unit and the class it would change to.
			rightFullPanel.GetComponentInChildren<ChangeClassButton>().Init  (unit, options[0]);
			
		} else if ( options.Length == 2 ) {
			rightFullPanel.SetActive(false);
			rightDownPanel.SetActive(true);
			rightUpPanel.SetActive(true);
			rightFullAdvPanel.SetActive(false);
			
			messageLabel.text = string.Empty;
			
			UILabel cuteLabel = null;
			UnitInfo ci = ClassAdvHelper.GetUnitInfo (options[0]);
			cuteLabel = rightDownPanel.GetComponentInChildren<UILabel>();			
			cuteLabel.text = ci.displayName.ToUpper();
		
			smallClassIcons[2].spriteName = trainingSpriteEnum.ClassIcon[(int) options[0]];
			smallClassIcons[2].MakePixelPerfect();
			smallClassIcons[2].cachedTransform.position = ClassAdvHelper.GetClassIconSpritePos( cuteLabel, smallClassIcons[2]);
			rightDownPanel.GetComponentInChildren<ChangeClassButton>().Init (unit, options[0]);
		
			ci = ClassAdvHelper.GetUnitInfo (options[1]);		
			cuteLabel = rightUpPanel.GetComponentInChildren<UILabel>();
			cuteLabel.text = ci.displayName.ToUpper();
		
			smallClassIcons[1].spriteName = trainingSpriteEnum.ClassIcon[(int) options[1]];
			smallClassIcons[1].MakePixelPerfect();
			smallClassIcons[1].cachedTransform.position = ClassAdvHelper.GetClassIconSpritePos( cuteLabel, smallClassIcons[1]);
			rightUpPanel.GetComponentInChildren<ChangeClassButton>().Init (unit, options[1]);
		}
		
		// Runs only when further classes exist, so the final-class view keeps the Done button
		// that ShowFullPanel enabled a few lines up.
		if ( options != null ) {
			DisableDoneButton();
		}
		
		// Raised on every Populate after the layout is set, passing the unit's current class.
		if (OnPopulate != null) {
			OnPopulate((UnitEnum)unit.Id);
		}
		
	}
	

	
}
