/*
 * Each enable sets the class manager's current view name; every enable after the first also
 * reapplies its tabs.
 */
using UnityEngine;

public class OnEnableListener : MonoBehaviour
{
	private bool isInit;

	private string savedViewName = "Knight";

	private void OnEnable()
	{
		UpgradeClassManager.GetInstance().currentViewName = savedViewName;
		if (!isInit)
		{
			isInit = true;
			return;
		}
		UpgradeClassManager.GetInstance().ApplyTabs();
	}
}
