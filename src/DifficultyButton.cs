/*
 * Stores the chosen difficulty in PlayerInfoManager, then shows the linked panel on the first
 * layer; a click plays when the press is released.
 */
using UnityEngine;

public class DifficultyButton : MonoBehaviour {

	public FlagCustomizePanel panel;
	public DifficultySetting difficultSetting;	

	void OnClick()
	{
		BaseManager<PlayerInfoManager>.Instance.Difficulty = difficultSetting;
		BaseManager<PanelManagerV2>.Instance.AddAndShowPanel(panel.gameObject,PanelManagerV2.PanelLayer.First);
	}

	void OnPress(bool isTrue)
	{
		if(!isTrue)
		{
			SoundManager.GetInstance().PlayClicked();
		}
	}
}
