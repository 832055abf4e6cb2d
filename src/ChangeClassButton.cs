/*
 * Each instance offers one target class for a unit. Init stores the unit and target, deselects the
 * button and raises OnInit. A click toggles selection. Selecting tells the sibling buttons to
 * deselect, then shows selected sprites and the description, records itself as the static current
 * button and raises OnSelected. Deselecting restores idle sprites, hides the description and
 * raises OnDeSelected; AdvanceClassButton reacts to these three events.
 */
using UnityEngine;

/// <summary>
/// The three(?) buttons in the class advancement box. 
/// The main function is to select what unit to change to.
/// </summary>
public class ChangeClassButton : MonoBehaviour {
	
	public delegate void OnSelectedEvent(Unit unit, UnitEnum futureUnitEnum);
	public event OnSelectedEvent OnSelected;
	
	public delegate void OnDeSelectedEvent(Unit unit);
	public event OnDeSelectedEvent OnDeSelected;
	
	public delegate void OnInitEvent(Unit unit);
	public event OnInitEvent OnInit;
	
	public enum State {NotAvailable, Available}
	private State currentState;
	
	public static ChangeClassButton currentSelectedButton;
	
	public GameObject root;
	public UISprite background;
	public UISprite classIconBackground;
	public UISprite avatar;
	
	public GameObject description;
	public UILabel descriptionText;
	
	// References
	private Unit fromUnit;
	private UnitEnum toUnitEnum;

	private bool _isSelected;
	
	private bool IsSelected {
		get {
			return _isSelected;
		}
		set {
			_isSelected = value;			
			if (_isSelected) {
				// The broadcast runs first, so siblings deselect and raise OnDeSelected, which
				// hides AdvanceClassButton. This button's OnSelected then fires last and sets the
				// final state. Reversing the order would leave the chevron hidden.
				root.BroadcastMessage("Selected", gameObject, SendMessageOptions.DontRequireReceiver);
				this.background.spriteName = "ui_classadv_upgradebox_selected";
				this.classIconBackground.spriteName = 
					ClassAdvHelper.GetClassIconSpriteName(toUnitEnum, ClassIconState.Selected);
				
				this.classIconBackground.MakePixelPerfect();
				
				this.avatar.spriteName = 
					ClassAdvHelper.GetCharacterIconSpriteName(toUnitEnum, CharacterIconState.Selected);
				
				this.avatar.MakePixelPerfect();
				
				this.description.SetActive(true);
				this.descriptionText.text = ClassAdvHelper.GetUnitDescription(toUnitEnum);
				currentSelectedButton = this;
				if (OnSelected != null) {
					OnSelected(fromUnit, toUnitEnum);	
				}
			} else {
				this.background.spriteName = "ui_classadv_upgradebox_idle";
				
				this.classIconBackground.spriteName = 
					ClassAdvHelper.GetClassIconSpriteName(toUnitEnum, ClassIconState.Disabled);
				this.classIconBackground.MakePixelPerfect();
				
				this.avatar.spriteName = 
					ClassAdvHelper.GetCharacterIconSpriteName(toUnitEnum, CharacterIconState.Disabled);
				this.avatar.MakePixelPerfect();
				
				this.description.SetActive(false);
				
				// The static reference is cleared only if it points at this button, so a sibling's
				// deselection does not erase another's selection.
				if (currentSelectedButton == this) {
					currentSelectedButton = null;
				}
				if (OnDeSelected != null) {
					OnDeSelected(fromUnit);	
				}
			}
		}
	}
	
	private void OnDestroy() {
		OnDeSelected = null;
		OnInit  = null;
		OnSelected = null;
	}
	
	private void OnClick() {
		IsSelected = !IsSelected;
	}
	
	/// <summary>
	/// The broadcast also reaches the sender, which must ignore it. Other buttons deselect even if
	/// already deselected, raising OnDeSelected again.
	/// </summary>
	private void Selected(GameObject go) {
		if (go == gameObject) {
			return;	
		}
		IsSelected = false;
	}
	
	public void Init(Unit unit, UnitEnum futureClassEnum) {
		this.fromUnit = unit;
		this.toUnitEnum = futureClassEnum;
		// Deselecting here raises OnDeSelected before OnInit, so listeners see both in that order.
		this.IsSelected = false;
	
		if (OnInit != null) {
			OnInit(unit);
		}
	}
}
