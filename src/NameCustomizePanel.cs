/*
 * Second setup panel, between flag choice and confirmation, where the player enters a team name.
 * Next stores the name and opens the confirm panel, and any other button returns to the flag
 * panel.
 */
using UnityEngine;

public class NameCustomizePanel : MonoBehaviour {

	public CustomConfirmPanel confirmPanel;
	public UISprite flagSprite;
	public FlagCustomizePanel flagPanel;
	public UIInput input;

	void Start()
	{
		GenericButton[] buttons = GetComponentsInChildren<GenericButton>();
		
		foreach (GenericButton genericButton in buttons)
		{
			genericButton.OnClickButton += new GenericButton.OnClickButtonEvent(OnClickButton);
		}
		
		gameObject.SetActive(false);
	}
	
	void OnDestroy()
	{
		GenericButton[] buttons = GetComponentsInChildren<GenericButton>();
		
		foreach (GenericButton genericButton in buttons)
		{
			genericButton.OnClickButton -= new GenericButton.OnClickButtonEvent(OnClickButton);
		}
	}

	public void Populate(string flagSpriteName)
	{
		flagSprite.spriteName = flagSpriteName;
		flagSprite.MakePixelPerfect();
	}

	void OnClickButton (GameObject go)
	{
		if (go.name.Equals("Next"))
		{
			ShowFinalConfirmPanel();
		}
		else
		{
			BaseManager<PanelManagerV2>.Instance.AddAndShowPanel((flagPanel.gameObject), PanelManagerV2.PanelLayer.First);
		}
	}

	void ShowFinalConfirmPanel()
	{
		// Writing the processed name back keeps the input field and the stored PlayerName
		// identical.
		input.text = GetProcessedPlayerName(input.text);
		BaseManager<PlayerInfoManager>.Instance.PlayerName = input.text;

		// Populate reads PlayerName, so it must follow the assignment above.
		confirmPanel.Populate();
		BaseManager<PanelManagerV2>.Instance.AddAndShowPanel((confirmPanel.gameObject), PanelManagerV2.PanelLayer.First);
	}

	string GetProcessedPlayerName(string text)
	{
		// An empty entry is replaced by a fixed default name, while whitespace-only text is kept
		// as typed.
		if (text.Length == 0)
		{
			return "Taltevio";
		}

		return text;
	}

}
