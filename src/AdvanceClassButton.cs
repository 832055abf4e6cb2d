/*
 * Drives the chevron button from the selection events of the ChangeClassButton array. It
 * subscribes while enabled and unsubscribes on disable. An init event sets the cost from the
 * advancing unit and hides the button. A selection stores the unit and target class, then shows
 * Selected or Disabled depending on kurestal and level. A deselection hides it again. A click in
 * Selected performs the upgrade, deducts the cost and plays a sprite animation, which Update turns
 * off when it ends; disabling releases the textures that animation loaded.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The chevron button in the Class Advancement box
/// </summary>
public class AdvanceClassButton : MonoBehaviour {

	public delegate void OnClickButtonEvent();
	public event OnClickButtonEvent OnClickButton;
	
	public delegate void OnDisableButtonEvent();
	public event OnDisableButtonEvent OnDisableButton;
	
	public delegate void OnEnableButtonEvent();
	public event OnEnableButtonEvent OnEnableButton;
	
	public delegate void OnSelectedButtonEvent();
	public event OnSelectedButtonEvent OnSelectedButton;

	public delegate void OnHideButtonEvent();
	public event OnHideButtonEvent OnHideButton;
	
	public enum State {Enabled, Disabled, Selected, Hide}
	private State _currentState;
	
	public UISprite icon;
	public string disableSpriteName = string.Empty;
	public string enabledSpriteName = string.Empty;
	public string selectedSpriteName = string.Empty;
	
	public UILabel costLabel;
	
	private int _cost;
	
	public ChangeClassButton[] changeClassButtons;
	
	// References
	private Unit fromUnit;
	private UnitEnum toUnitEnum;
	
	/// <summary>
	/// Every assignment re-applies the panel alpha, collider, sprite and event, even when the value
	/// is unchanged. Disabled keeps the collider on, so clicks still reach OnClick, which ignores
	/// them. Hide only zeroes the alpha and drops the collider, leaving the last icon sprite in
	/// place.
	/// </summary>
	public State CurrentState {
		get {
			return _currentState;
		}
		set {
			_currentState = value;
			switch(_currentState) {
				case State.Disabled:
					collider.enabled = true;
					this.GetComponent<UIPanel>().alpha = 1.0f;
					this.icon.spriteName = disableSpriteName;
					if (OnDisableButton != null) {
						OnDisableButton();	
					}
					break;
				case State.Enabled:
					this.GetComponent<UIPanel>().alpha = 1.0f;
					collider.enabled = true;
					this.icon.spriteName = enabledSpriteName;
					if (OnEnableButton != null) {
						OnEnableButton();	
					}
					break;
				case State.Selected:
					this.GetComponent<UIPanel>().alpha = 1.0f;
					collider.enabled = true;
					this.icon.spriteName = selectedSpriteName;
					if (OnSelectedButton != null) {
						OnSelectedButton();	
					}
					break;
				case State.Hide:
					this.GetComponent<UIPanel>().alpha = 0.0f;
					collider.enabled = false;
					if (OnHideButton != null) {
						OnHideButton();	
					}
					break;
			}			
		}
	}
	
	// Cost to upgrade
	public int Cost {
		get {
			return _cost;
		}
		// The label gets a leading minus, so 25 shows as "-25". The colour is chosen only here, so
		// a later change in kurestal does not recolour the label until Cost is set again.
		set {
			_cost = value;
			this.costLabel.text = "-" + _cost.ToString();
			if (GoldManager.iKurestal >= Cost) {
				this.costLabel.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.CrystalText);
			} else {
				this.costLabel.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.RedText);	
			}
		}
	}
		
	private void OnDestroy() {
		OnHideButton = null;
		OnSelectedButton = null;
		OnDisableButton = null;
		OnClickButton = null;
		OnEnableButton = null;
	}
	
	/// <summary>
	/// Subscribing here and removing the same handlers in OnDisable keeps repeated enable and
	/// disable cycles from stacking duplicate handlers.
	/// </summary>
	private void OnEnable() {
		foreach (ChangeClassButton button in this.changeClassButtons) {
			button.OnSelected += OnSelected;
			button.OnDeSelected += OnDeSelected;
			button.OnInit += OnInit;
		}
		
		this.icon.MakePixelPerfect();
	}
	
	private void OnInit(Unit unit) {
		this.Cost = ClassAdvHelper.GetKurestalCost((UnitEnum)unit.Id);
		this.CurrentState = State.Hide;
	}
	
	/// <summary>
	/// Both conditions must hold: kurestal at least Cost and the unit's level at least the level
	/// required for the tier of its current class. For example, with cost 3 and 2 kurestal the
	/// result is false at any level.
	/// </summary>
	private bool AbleToUpgrade(Unit unit) {
		bool result = false;
		int requiredLevel = ClassAdvHelper.GetLevelRequiredFor(ClassAdvHelper.GetUnitInfo((UnitEnum)unit.Id, false).tier);

		if (GoldManager.iKurestal >= Cost && unit.Level >= requiredLevel) {
			result = true;
		}
		return result;
	}
	
	private void OnDeSelected(Unit unit) {
		this.CurrentState = State.Hide;
	}
	
	/// <summary>
	/// The pair is kept for OnClick, which upgrades exactly this unit to this class.
	/// </summary>
	private void OnSelected(Unit fromUnit, UnitEnum toUnitEnum) {
		this.fromUnit = fromUnit;
		this.toUnitEnum = toUnitEnum;

		if (AbleToUpgrade(fromUnit)) {
			this.CurrentState = State.Selected;	
		} else {
			this.CurrentState = State.Disabled;
		}
	}
	
	/// <summary>
	/// Only Selected acts. OnClickButton is raised last, after the upgrade and the deduction, so
	/// listeners see the updated unit and balance.
	/// </summary>
	private void OnClick() {
		if (this.CurrentState == State.Selected) {
			ClassAdvHelper.UpgradeTo(fromUnit, toUnitEnum);
			GoldManager.instance.DeductKurestal(Cost);
			SoundManager.GetInstance().PlayClassAdv();

			PlayClassAdvPostEffect();

			if (OnClickButton != null) {
				OnClickButton();
			}
		}
	}
	
	private void OnDisable() {
		foreach (ChangeClassButton button in this.changeClassButtons) {
			button.OnSelected -= OnSelected;
			button.OnDeSelected -= OnDeSelected;
			button.OnInit -= OnInit;			
		}
		
		DisableClassAdvPostEffect();
	}

	/// <summary>
	/// Used for animating the class advancement part
	/// </summary>
	public GameObject classAdvEffect;
	private List<Material> loadedMaterials;
	
	private UISpriteAnimation _saClassAdvEffect;
	private bool isUISpriteAnimEnabled;
	/// <summary>
	/// Once the animation stops playing, the effect object is deactivated and the flag cleared, so
	/// this check fires once per play.
	/// </summary>
	private void Update() {
		
		// Sprite animation
		if(isUISpriteAnimEnabled)
		{
			if (!_saClassAdvEffect.isPlaying) {
				isUISpriteAnimEnabled = false;
				classAdvEffect.SetActive(false);
			}
		}		
	}
	
	/// <summary>
	/// The animation component is fetched once and cached. The atlas texture is assigned to the
	/// material here, and the material is recorded so DisableClassAdvPostEffect can clear that
	/// texture later. Ignoring time scale lets the animation run while the game is paused.
	/// </summary>
	private void PlayClassAdvPostEffect() {
		if (_saClassAdvEffect == null) {
			_saClassAdvEffect = classAdvEffect.GetComponent<UISpriteAnimation>();
		}
		
		// Switch the images
		Material material = (Material)Resources.Load("Atlas/ClassAdvPEAtlas" , typeof(Material));
		Texture texture = BaseManager<OptimizationManager>.Instance.Load("Atlas/ClassAdvPEAtlas");
		material.mainTexture = texture;
		
		if (loadedMaterials == null) {
			loadedMaterials = new List<Material>();	
		}

		// Resources.Load can hand back the same material on repeated clicks; the check keeps one
		// entry per material.
		if (!loadedMaterials.Contains(material)) {
			loadedMaterials.Add(material);
		}

		classAdvEffect.SetActive(true);
		_saClassAdvEffect.isIgnoreTimeScale = true;
		_saClassAdvEffect.Reset();
		isUISpriteAnimEnabled = true;
	}

	/// <summary>
	/// Every recorded material has its texture reference removed before the list is emptied, so the
	/// next play assigns it afresh.
	/// </summary>
	private void DisableClassAdvPostEffect() {
		isUISpriteAnimEnabled = false;
		classAdvEffect.SetActive(false);
		
		if (loadedMaterials != null) {
			foreach (Material material in loadedMaterials) {
				material.mainTexture = null;
			}
			loadedMaterials.Clear();
		}
	}
}
