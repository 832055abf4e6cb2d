/*
 * Drives chains of upgrade tier buttons. Each button is Unavailable, Available or Activated, and
 * its background and icon sprites depend on that state and on isEnd. A first click selects a
 * button. A second click on the selected, Available button buys its upgrade if gold covers the
 * cost: gold is deducted, UpgradeFacilityManager upgrades, and the button behind
 * nextUIButtonCollider becomes Available. Static lists track all live buttons, so each click
 * clears the other selections and refreshes them, and gather the activated ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class LinkedUIButton : MonoBehaviour {
	SoundManager _soundManager = SoundManager.GetInstance ();

	private const string PROGRESS_BG_SPRITE_NAME = "ui_upgfac_upgtier_bgprogress";
	private const string END_BG_SPRITE_NAME = "ui_upgfac_upgtier_bgend";
	
	public enum LinkedUIButtonState {
		Unavailable,
		Available,
		Activated
	};
	
	/// <summary>
	/// Assigned in Awake from isEnd; available and unavailable use the same unav sprite, so only
	/// activation and selection change the background.
	/// </summary>
	string availableBgSpriteName = string.Empty;
	string unavailableBgSpriteName = string.Empty;
	string usedBgSpriteName = string.Empty;
	string selectedBgSpriteName = string.Empty;
	
	LinkedUIButtonState state;
	
	static LinkedUIButton selectedLinkedUIButton;
	/// <summary>
	/// Each instance adds itself in Awake; OnDestroy removes it and nulls the list once it empties.
	/// </summary>
	static List<LinkedUIButton> linkedButtons;
	/// <summary>
	/// Filled by SetState(Activated) without duplicates; any button's OnDestroy nulls it, so
	/// GetActivatedButtons can return null.
	/// </summary>
	static List<LinkedUIButton> activatedButtons; // THK2-113
	
	public UpgradeFacilityManager.UpgradeType upgradeType;
	public Collider nextUIButtonCollider;
	public bool isEnd;
	public bool isSelected;
	public bool isFirstButton;
	
	public delegate void OnSelectEvent(GameObject gameObject);
	public event OnSelectEvent OnSelected;
	
	public delegate void OnStateChangeEvent(LinkedUIButtonState state);
	public event OnStateChangeEvent OnStateChange;
	
	UISprite _iconSprite;
	protected UISprite IconSprite {
		get {
			if(_iconSprite == null) {
				_iconSprite = GetIconSprite("icon");
				
				return _iconSprite;
			} else {
				return _iconSprite;
			}
		}
	}
	
	UISprite _backgroundSprite;
	protected UISprite BackgroundSprite {
		get {
			if(_backgroundSprite == null) {
				_backgroundSprite = GetIconSprite("Background");
				
				return _backgroundSprite;
			} else {
				return _backgroundSprite;
			}
		}
	}
	
	public static LinkedUIButton GetSelectedLinkedUIButton()
	{
		return selectedLinkedUIButton;
	}
	
	// THK2-113
	public static List<LinkedUIButton> GetActivatedButtons() {
		return activatedButtons;
	}
	
	/// <summary>
	/// Sprite names must be set before SetState, which reads them; a first button whose cost is
	/// affordable goes straight to Available.
	/// </summary>
	protected void Awake() {
		if(linkedButtons == null) {
			linkedButtons = new List<LinkedUIButton>();
		}
		
		linkedButtons.Add(this);
		
		if(isEnd) {
			availableBgSpriteName = "ui_upgfac_upgtier_bgend_unav";
			unavailableBgSpriteName = "ui_upgfac_upgtier_bgend_unav";
			usedBgSpriteName = "ui_upgfac_upgtier_bgend_idle";
			selectedBgSpriteName = "ui_upgfac_upgtier_bgend_on";
		} else {
			availableBgSpriteName = "ui_upgfac_upgtier_bgprogress_unav";
			unavailableBgSpriteName = "ui_upgfac_upgtier_bgprogress_unav";
			usedBgSpriteName = "ui_upgfac_upgtier_bgprogress_idle";
			selectedBgSpriteName = "ui_upgfac_upgtier_bgprogress_on";
		}
		
		SetState(LinkedUIButtonState.Unavailable);
	}
	
	/// <summary>
	/// Re-announces the selection whenever a selected button is enabled.
	/// </summary>
	void OnEnable() {
		if(isSelected && OnSelected != null) {
			OnSelected(gameObject);
		}
	}
	
	public LinkedUIButtonState GetState() {
		return state;
	}
	
	void OnDestroy() {
		linkedButtons.Remove(this);
		
		if(linkedButtons.Count == 0) {
			linkedButtons = null;
		}
		
		// THK2-113
		if(activatedButtons != null) {
			activatedButtons = null;
		}
		
		OnSelected = null;
		OnStateChange = null;
	}
	
	/// <summary>
	/// Scans every child without stopping early, so the last match wins. The test is a substring
	/// match, so a child named iconFrame also matches icon. Returns null when nothing matches.
	/// </summary>
	private UISprite GetIconSprite(string keyword)
	{
		UISprite sprite = null;
		
		for(int i = 0; i < transform.childCount; i++)
		{
			if(transform.GetChild(i).name.Contains(keyword))
			{
				sprite = transform.GetChild(i).GetComponent<UISprite>();
			}
		}
		
		return sprite;
	}
	
	/// <summary>
	/// A selected button always shows the _on background and the _i icon whatever its state,
	/// because SetState leaves sprites alone while isSelected is true.
	/// </summary>
	void ApplySelected() {
		isSelected = true;
		BackgroundSprite.spriteName = selectedBgSpriteName;
		
		IconSprite.spriteName = UpgradeFacilityManager.GetInstance().GetIconSpriteName(name) + "_i";
		
		selectedLinkedUIButton = this;
		
		if(OnSelected != null) {
			OnSelected(gameObject);
		}
	}
	
	public delegate void OnButtonClickedEvent(GameObject go);
	public OnButtonClickedEvent OnButtonClicked;
	/// <summary>
	/// Repeats OnClick's checks only to choose a sound: a click sound when selecting; a locked
	/// sound when the selected button is not Available or gold is short; the upgrade sound when it
	/// can be bought.
	/// </summary>
	protected void OnPress(bool isTrue) {
		if(isTrue) {
			if(!isSelected ){
				_soundManager.PlayClicked ();
			} else if (isSelected) { //Already button selected
				if(state != LinkedUIButtonState.Available) {
					_soundManager.PlayLocked ();
					return;
				}
				
				if(GoldManager.Gold >= UpgradeFacilityManager.GetInstance().GetUpgradeCost(upgradeType)) {
					_soundManager.PlayUpgrade();
				}else{
					_soundManager.PlayLocked ();
				}
			}
		}
	}
	
	/// <summary>
	/// A selected button that is not Available returns before the refresh loop and OnButtonClicked.
	/// Example: with a cost of 100 and 80 gold, the second click on an Available button buys
	/// nothing but still refreshes.
	/// </summary>
	protected void OnClick() {
		if(!isSelected) {
			ApplySelected();
		} else if (isSelected) { //Already button selected
			if(state != LinkedUIButtonState.Available) {
				return;
			}
			
			if(GoldManager.Gold >= UpgradeFacilityManager.GetInstance().GetUpgradeCost(upgradeType)) {
				SetState(LinkedUIButtonState.Activated);
			}
		}
		
		// Clears every other selection, then Refresh reapplies each stored state with
		// byPassResource true, so Activated buttons are not charged again.
		foreach(LinkedUIButton linkedUIButton in linkedButtons) {
			if(linkedUIButton.isSelected && linkedUIButton != this) {
				linkedUIButton.isSelected = false;
			}
			linkedUIButton.Refresh();
		}
		
		if(OnButtonClicked != null) {
			OnButtonClicked(gameObject);
		}
	}
	
	public void Refresh() {
		SetState(state, true);
	}
	
	/// <summary>
	/// Returns false on every path. byPassResource true skips the gold deduction and the upgrade,
	/// which Refresh relies on.
	/// </summary>
	public bool SetState(LinkedUIButtonState state, bool byPassResource = false) {
		bool shouldRefresh = false;
		string bgSpriteName = string.Empty;
		
		switch(state) {
		case LinkedUIButtonState.Available:
			bgSpriteName = availableBgSpriteName;
			collider.enabled = true;
			break;
		case LinkedUIButtonState.Unavailable:
			// The recursive call does the sprite and state work for Available, so the outer call
			// returns before assigning state.
			if(isFirstButton && GoldManager.Gold >= UpgradeFacilityManager.GetInstance().GetUpgradeCost(upgradeType)) {
				SetState(LinkedUIButtonState.Available, byPassResource);
				
				return false;
			}
			bgSpriteName = unavailableBgSpriteName;
			collider.enabled = true;
			break;
		case LinkedUIButtonState.Activated:
			bgSpriteName = usedBgSpriteName;
			collider.enabled = true;
			
			if(!byPassResource) {
				GoldManager.instance.DeductGold(UpgradeFacilityManager.GetInstance().GetUpgradeCost(upgradeType));
				UpgradeFacilityManager.GetInstance().Upgrade(upgradeType);
			}
			
			// The next button must carry a LinkedUIButton; unlocking it charges nothing, and an
			// already Activated next tier is left as is.
			if(nextUIButtonCollider) {
				LinkedUIButton nextLinkedButton = nextUIButtonCollider.GetComponent<LinkedUIButton>();
				if(nextLinkedButton.state != LinkedUIButtonState.Activated) {
					nextLinkedButton.SetState(LinkedUIButtonState.Available);
				}
			}
			
			// THK2 - 113
			if(activatedButtons == null) {
				activatedButtons = new List<LinkedUIButton>();
			}
			
			if(!activatedButtons.Contains(this)) {
				activatedButtons.Add(this);
			}
			break;
		}
		
		
		// Unselected buttons only, so a selected button keeps its highlighted look until another
		// click clears isSelected.
		if(!isSelected) {
			BackgroundSprite.spriteName = bgSpriteName;
			BackgroundSprite.MakePixelPerfect();
			
			IconSprite.spriteName = GetIconSpriteName(state);
			IconSprite.MakePixelPerfect();
		}
		
		// Stored after the sprite update and after any change to the next tier.
		this.state = state;
		
		if(OnStateChange != null) {
			OnStateChange(state);
		}
		
		return shouldRefresh;
	}
	
	/// <summary>
	/// Adds _i for Available and Activated and _u for Unavailable to the per-name base; e.g. a base
	/// tier1 becomes tier1_u while locked.
	/// </summary>
	private string GetIconSpriteName(LinkedUIButtonState state) {
		string iconSpriteName = UpgradeFacilityManager.GetInstance().GetIconSpriteName(name);
		
		switch(state) {
		case LinkedUIButtonState.Available:
			iconSpriteName += "_i";
			break;
		case LinkedUIButtonState.Unavailable:
			iconSpriteName += "_u";
			break;
		case LinkedUIButtonState.Activated:
			iconSpriteName += "_i";
			break;
		}
		
		return iconSpriteName;
	}
}
