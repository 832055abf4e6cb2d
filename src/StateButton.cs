/*
 * Acts as the purchase button of the selection panel, with states that set its collider and first
 * child sliced sprite. It listens to every LinkedUIButton's state change. When the selected one
 * becomes Activated, this button enters Activated as well. Entering Activated raises OnActivated,
 * which SelectionPanel uses to show the upgraded marker.
 */
using UnityEngine;

public class StateButton : MonoBehaviour {
	public enum State {
		Unavailable,
		Available,
		Activated,
	};
	
	State state;

	public delegate void OnActivatedEvent(GameObject go);
	public event OnActivatedEvent OnActivated;
	
	void OnDestroy() {
		OnActivated = null;
		LinkedUIButton[] buttons = (LinkedUIButton[])FindObjectsOfType(typeof(LinkedUIButton));

		foreach (LinkedUIButton button in buttons) {
			button.OnStateChange -= OnStateChange;
		}
	}

	void Awake() {
		SetState(State.Unavailable);

		LinkedUIButton[] buttons = (LinkedUIButton[])FindObjectsOfType(typeof(LinkedUIButton));
		
		foreach (LinkedUIButton button in buttons) {
			button.OnStateChange += OnStateChange;
		}
	}
	
	void OnStateChange(LinkedUIButton.LinkedUIButtonState state) {
		if (LinkedUIButton.GetSelectedLinkedUIButton() != null) {
			if (LinkedUIButton.GetSelectedLinkedUIButton().GetState() == LinkedUIButton.LinkedUIButtonState.Activated) {
                SetState(State.Activated);
			}
		}
	}

	/// <summary>
	/// Activated leaves the collider and sprite as they were and only raises OnActivated. The
	/// stored state is updated after the switch in every case.
	/// </summary>
	public void SetState(State state) {
		switch (state) {
			case State.Available:
				collider.enabled = true;
				// The sprite is the first UISlicedSprite among the children, inactive ones
				// included.
				GetComponentsInChildren<UISlicedSprite>(true)[0].spriteName = "ui_upgfac_upgfacbtn_on";
                break;
			case State.Unavailable:
                collider.enabled = true;
				GetComponentsInChildren<UISlicedSprite>(true)[0].spriteName = "ui_upgfac_upgfacbtn_unav";	
			break;

			case State.Activated:
			if (OnActivated != null) {
				OnActivated(gameObject);
			}
			break;
		}
		
		this.state = state;
	}

    SoundManager _soundManager = SoundManager.GetInstance();
    protected void OnPress(bool isTrue) {   
        if (isTrue) {
            if (state == State.Available) {
                _soundManager.PlayClicked();
            }
            else {
                _soundManager.PlayLocked();
            }
        }
    }

    /// <summary>
    /// Only a click in the Available state buys. It marks the selected LinkedUIButton Activated
    /// first, then raises this button's own activation.
    /// </summary>
    void OnClick() {
		if (state == State.Available) {
            LinkedUIButton.GetSelectedLinkedUIButton().SetState(LinkedUIButton.LinkedUIButtonState.Activated, false);
			SetState(State.Activated);
		}
	}
}
