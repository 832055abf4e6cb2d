/*
 * Closes the current panel through PanelManager and restores a time scale of 1.
 */
using UnityEngine;

public class ClosePanel : MonoBehaviour 
{
	void OnClick() 
	{
		BaseManager <PanelManager>.Instance.ClosePanel();
		Time.timeScale = 1;
	}
}
