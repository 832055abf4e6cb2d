using UnityEngine;

/// <summary>
/// Reusable button: a click raises OnClickButton with this button's GameObject, so listeners
/// can tell buttons apart by name.
/// </summary>
public class GenericButton : MonoBehaviour {

	public delegate void OnClickButtonEvent(GameObject go);
	public event OnClickButtonEvent OnClickButton;

	void OnClick()
	{
		if(OnClickButton != null)
		{
			OnClickButton(gameObject);
		}
	}
}
