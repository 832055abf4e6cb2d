/*
 * Each enable writes the facility manager's upgrade count into this object's label, looking the
 * label up again each time.
 */
using UnityEngine;

public class UpgradeFacilityUpgradeCount : MonoBehaviour
{
	private UILabel count;

	private void OnEnable()
	{
		count = GetComponent<UILabel>();
		count.text = UpgradeFacilityManager.GetInstance().GetUpgradesCount().ToString();
	}

	private void OnDisable()
	{
		count = null;
	}
}
