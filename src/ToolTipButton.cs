using UnityEngine;

/// <summary>
/// Press and hold shows toolTipDescText in the ToolTipPanel next to this object; release hides
/// it. A button with no text shows nothing.
/// </summary>
public class ToolTipButton : MonoBehaviour {

	public string toolTipDescText;
	public bool alwaysUpperCase;
	public Vector3 offset;
	public int limitWidth;

	protected Transform thisTransform;

	protected void Awake()
	{
		thisTransform = transform;
	}

	protected virtual void OnPress(bool pressed)
	{
		if(pressed)
		{
			if(!string.IsNullOrEmpty(toolTipDescText))
			{
				string text = alwaysUpperCase ? toolTipDescText.ToUpper() : toolTipDescText;
				ToolTipPanel.Instance.ShowAndPopulatePanel(text, thisTransform.position, offset, limitWidth);
			}
		}
		else
		{
			ToolTipPanel.Instance.HidePanel();
		}
	}
}
