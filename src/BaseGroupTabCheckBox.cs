/*
 * Switches tab pages: a click activates each child of linkedGameObject whose name starts with
 * pageName, deactivates every other child, then raises OnClickButton.
 */
using UnityEngine;

public class BaseGroupTabCheckBox : MonoBehaviour 
{
	/// <summary>
	/// Static, so it holds the last clicked tab across all instances; clicking that tab again
	/// returns early without changing pages or raising the event.
	/// </summary>
	public static GameObject go;
	
	private UICheckbox _thisUICheckBox;
	
	public UICheckbox thisUICheckBox
	{
		get
		{
			if(_thisUICheckBox == null)
			{
				_thisUICheckBox = GetComponent<UICheckbox>();
			}
			return _thisUICheckBox;
		}
	}
	
	public GameObject	linkedGameObject;
	public string		pageName;
	public delegate void OnClickButtonEvent();
	public event OnClickButtonEvent OnClickButton;

	void OnDestroy()
	{
		OnClickButton = null;
	}
	
	public void OnClick()
	{
		if(go == gameObject)
		{
			return;
		}
		
		go = gameObject;
		
		for(int i = 0; i < linkedGameObject.transform.childCount; i++)
		{
			Transform t = linkedGameObject.transform.GetChild(i);
			
			if(t.name.StartsWith(pageName))
			{
				if(!t.gameObject.activeSelf)
				{
					t.gameObject.SetActive(true);
				}
			}
			else
			{
				if(t.gameObject.activeSelf)
				{
					t.gameObject.SetActive(false);
				}
			}
		}
		
		if(OnClickButton != null)
		{
			OnClickButton();
		}
	}
}
