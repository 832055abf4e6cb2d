/*
 * Clicking the attached object switches the dungeon panel to the configured panelState.
 */
using UnityEngine;

public class BaseChangeDungeonPanelState : MonoBehaviour 
{
	public DungeonPanel.PanelState panelState;

	protected virtual void OnClick()
	{
		BaseManager<DungeonPanel>.Instance.CurrentState = panelState;
	}
}
