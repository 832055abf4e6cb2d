/*
 * On enable, asks the manager whether the target item's button is activated and shows an idle,
 * clickable or locked, unclickable look to match.
 */
using UnityEngine;

public class UpgradeFacilityStateButton : MonoBehaviour {

	protected State state;
	public enum State {
		Disable,
		Enable
	};

	public UpgradeFacilityManager.UpgradeItem targetUpgradeItem;

	public UISprite button;

	void OnEnable()
	{
		if (UpgradeFacilityManager.GetInstance().IsUpgradeActivated(targetUpgradeItem))
		{
			SetState(State.Enable);
		}
		else{
			SetState (State.Disable);
		}
	}

	/// <summary>
	/// Collider, sprite and stored state always change together.
	/// </summary>
	void SetState(State newState)
	{
		switch (newState)
		{
		case State.Enable:
			collider.enabled = true;
			button.spriteName = "ui_upgsel_unit_idle";
			break;
		case State.Disable:
			collider.enabled = false;
			button.spriteName = "ui_upgsel_unit_locked";
			break;
		}

		state = newState;
	}
}
