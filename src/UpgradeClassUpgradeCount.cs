/*
 * On each enable, shows the manager's available class-upgrade count in a child label once the
 * BATTLE_1 facility upgrade is active, and otherwise leaves it blank.
 */
using UnityEngine;

public class UpgradeClassUpgradeCount : MonoBehaviour
{
	private UILabel uiLabel;

	private void OnEnable()
	{
		// The child label is looked up once and kept across enables.
		if (uiLabel == null)
		{
			uiLabel = GetComponentInChildren<UILabel>();
		}
		if (UpgradeFacilityManager.GetInstance().IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.BATTLE_1))
		{
			uiLabel.text = UpgradeClassManager.GetInstance().GetAvailableUpgradeCount().ToString();
		}
		else
		{
			uiLabel.text = string.Empty;
		}
	}
}
