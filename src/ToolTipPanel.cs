using UnityEngine;

/// <summary>
/// The one tooltip popup. It must be active in the scene when it wakes: it registers itself and
/// hides until a ToolTipButton shows it.
/// </summary>
public class ToolTipPanel : MonoBehaviour {

	public UILabel label;

	static ToolTipPanel instance;
	public static ToolTipPanel Instance
	{
		get
		{
			return instance;
		}
	}

	Transform thisTransform;

	void Awake()
	{
		instance = this;
		thisTransform = transform;
		gameObject.SetActive(false);
	}

	void OnDestroy()
	{
		instance = null;
	}

	/// <summary>
	/// Wraps the text at limitWidth and places the panel at position, moved by offset in local
	/// units.
	/// </summary>
	public void ShowAndPopulatePanel(string text, Vector3 position, Vector3 offset, int limitWidth)
	{
		label.text = text;
		label.lineWidth = limitWidth;
		thisTransform.position = position;
		thisTransform.localPosition += offset;
		gameObject.SetActive(true);
	}

	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
