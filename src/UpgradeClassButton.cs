/*
 * Represents one tier button in a chain of class upgrades, linked forward through nextButton.
 * SetState is the hub: AVAILABLE and NOT_AVAILABLE only toggle input. UPGRADED and DEACTIVATE
 * charge Cost in Kurestal unless free, disable the button, reset the sibling radio buttons, unlock
 * nextButton and report to UpgradeClassManager. Every call then redraws through UpdateGraphic. A
 * click buys the tier when funds allow, and Refresh reapplies the stored state without charging.
 */
using System;
using UnityEngine;

public class UpgradeClassButton : MonoBehaviour {
    public enum UpgradeClassButtonState {
        NOT_AVAILABLE,
        AVAILABLE,
        UPGRADED,
        DEACTIVATE
    }

	public UpgradeClassButton nextButton;
	public bool firstUpgrade;
	private UpgradeClassButtonState state;

	/// <summary>
	/// The collider receives the press and click messages, so turning it off blocks both.
	/// </summary>
	public bool isEnabled {
		get {
			return _isEnabled; 
		} 
		set {
			_isEnabled = value;
			if (value) {
                collider.enabled = true;
			}
			else {
                collider.enabled = false;
			}
        }
	}


    public UISprite bigBackground;

	private UISlicedSprite background;
	private UISlicedSprite marker;
	private UISlicedSprite kurestalIcon;
	private UILabel costLabel;
    private UpgradeClassRadioButton[] _thisButtons;
		
	/// <summary>
	/// Every UpgradeClassRadioButton anywhere under this button's parent, found on first use and
	/// cached.
	/// </summary>
	private UpgradeClassRadioButton[] thisButtons {
		get {
			if (_thisButtons == null) {
                _thisButtons = transform.parent.GetComponentsInChildren<UpgradeClassRadioButton>();
			}
			return _thisButtons;
		}
	}

	private int _cost;
	/// <summary>
	/// Looked up through GetSkillName on first use. A result of 0 is not cached, so in that case it
	/// is requested again on every access.
	/// </summary>
	public int Cost { 
		get {
			if (_cost == 0) {
				_cost = UpgradeClassManager.GetInstance().GetSkillCost(GetSkillName());
			}

			return _cost;
		}
	}

    private bool _isEnabled;

	public void SetState(UpgradeClassButtonState state, bool isFreeOfCharge = false) {
		switch (state) {
			case UpgradeClassButtonState.AVAILABLE:
				{
					isEnabled = true;

				}
				break;

			case UpgradeClassButtonState.NOT_AVAILABLE:
				{
					isEnabled = false;
				}
				break;

			case UpgradeClassButtonState.UPGRADED:
            case UpgradeClassButtonState.DEACTIVATE:
				{
					// Refresh passes isFreeOfCharge so that a restored purchase is not paid for
					// twice.
					if (isFreeOfCharge) {} 
					else {
						GoldManager.instance.DeductKurestal(Cost);
					}

					isEnabled = false;
					foreach (UpgradeClassRadioButton button in thisButtons) {
						// Selected radio buttons keep their state, and all others become
						// NOT_SELECTED.
						if (button.GetState() != UpgradeClassRadioButton.UpgradeClassState.SELECTED) {
							button.SetState(UpgradeClassRadioButton.UpgradeClassState.NOT_SELECTED);
						}
					}

					if (nextButton) {
						// The next tier opens only if it is still locked or already open. A next
						// tier that is UPGRADED or DEACTIVATE keeps its state.
						if (nextButton.GetState() == UpgradeClassButtonState.NOT_AVAILABLE || nextButton.GetState() == UpgradeClassButtonState.AVAILABLE) {
							nextButton.SetState(UpgradeClassButtonState.AVAILABLE);
						}
					}
				}
				break;
		}

        if (state == UpgradeClassButtonState.DEACTIVATE || state == UpgradeClassButtonState.UPGRADED) {
            // Counted on every entry into these states, including the free ones from Refresh.
            UpgradeClassManager.GetInstance().AddUpgradeCount(this);
        }
		UpdateGraphic(state);
		this.state = state;
	}

	private void UpdateGraphic(UpgradeClassButtonState state) {
		// Child sprites are matched by name fragment. The search reruns only while background or
		// marker is still missing.
		if (background == null || marker == null) {
			UISlicedSprite[] sprites = GetComponentsInChildren<UISlicedSprite>();
			foreach (UISlicedSprite sprite in sprites) {
				if (sprite.name.Contains("Background")) {
					background = sprite;
				}
				else if (sprite.name.Contains("Marker")) {
					marker = sprite;
				}
				else if (sprite.name.Contains("Kurestal")) {
					kurestalIcon = sprite;
				}
				else {
					Debug.Log("Unknown sprite in here, please check.");
				}
			}
		}

		if (costLabel == null) {
			costLabel = GetComponentInChildren<UILabel>();
		}

		switch (state) {
			case UpgradeClassButtonState.UPGRADED:
				{
                    if (nextButton == null) {
                        bigBackground.spriteName = "ogress_endbg_idle";
                    }
                    else {
                        bigBackground.spriteName = "ogress_bg_idle";
                    }
					background.spriteName = "tton_bg_idle";
					background.transform.localScale = new Vector3(69, 63,1);
					costLabel.text = string.Empty;
					kurestalIcon.alpha = 0;
					marker.alpha = 1;
				}
				break;
			case UpgradeClassButtonState.AVAILABLE:
				{
                    if (nextButton == null) {
                        bigBackground.spriteName = "ogress_endbg_unav";
                    }
                    else {
                        bigBackground.spriteName = "ogress_bg_unav";
                    }

                    // Example: with Cost 300 and 250 Kurestal, the label reads "-300" in red over
                    // the grey unavailable background; 300 or more shows the white idle button.
                    // Only this state moves the label to local x 42.
                    costLabel.text = "-" + Cost.ToString();
					if (GoldManager.iKurestal >= Cost) {
						background.spriteName = "ui_upgunit_tier_buybutton_idle";
						background.color = Color.white;
						costLabel.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.White);
					}
					else {
						background.spriteName = "ui_upgunit_tier_buybutton_unav";
						background.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.Grey1);
						costLabel.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.RedText);
					}
					background.transform.localScale = new Vector3(94, 82,1);
					kurestalIcon.alpha = 0;
					marker.alpha = 0;
					costLabel.transform.localPosition = new Vector3(42, costLabel.transform.localPosition.y, costLabel.transform.localPosition.z);
				}
				break;
            // Looks like UPGRADED except that the marker stays hidden and bigBackground uses the
            // unavailable sprites.
            case UpgradeClassButtonState.DEACTIVATE:
                {
                    if (nextButton == null) {
						bigBackground.spriteName = "ogress_endbg_unav";
					}
					else {
						bigBackground.spriteName = "ogress_bg_unav";
					}
					background.spriteName = "tton_bg_idle";
					background.transform.localScale = new Vector3(69, 63,1);
					costLabel.text = string.Empty;
					kurestalIcon.alpha = 0;
					marker.alpha = 0;
				}
				break;
			default:
				{
					background.spriteName = "tton_bg_unav";
					background.transform.localScale = new Vector3(69, 63,1);
					costLabel.text = string.Empty;
					costLabel.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.Grey1);
					kurestalIcon.alpha = 0;
					marker.alpha = 0;
	
				}
				break;
		}
	}

	private string GetSkillName() {
		// Built from the grandparent and parent names. For example, a grandparent "Archer" and
		// parent "Tier1" give "ARCHER_TIER1".
		return (transform.parent.transform.parent.name + "_" + transform.parent.name).ToUpper();
	}

	SoundManager _soundManager = SoundManager.GetInstance();
	protected void OnPress (bool isTrue) {
		if (isTrue && state != UpgradeClassButtonState.UPGRADED && state != UpgradeClassButtonState.DEACTIVATE) {
			if (GoldManager.iKurestal >= Cost) {
				_soundManager.PlayUpgrade();
			} else {
				_soundManager.PlayLocked();
            }
		}  
	}

	void OnClick() {
		// A purchase goes through DEACTIVATE, not UPGRADED.
		if (state != UpgradeClassButtonState.UPGRADED && state != UpgradeClassButtonState.DEACTIVATE && GoldManager.iKurestal >= Cost) {
            SetState(UpgradeClassButtonState.DEACTIVATE);
		}
	}

	public UpgradeClassButtonState GetState() {
		return state;
	}

	public void Refresh() {
		if (state == UpgradeClassButtonState.UPGRADED) {
			SetState(UpgradeClassButtonState.UPGRADED, true);
		} else if (state == UpgradeClassButtonState.DEACTIVATE) {
            SetState(UpgradeClassButtonState.DEACTIVATE, true);
		} else {
			// Buttons still locked or open stay as they are, unless flagged as the first tier,
			// which opens.
			if (firstUpgrade) {
				SetState(UpgradeClassButtonState.AVAILABLE);
			}
		}
	}
}
