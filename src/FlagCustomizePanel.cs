/*
 * First setup panel, where the player picks a flag from a grid of PlayerFlagButton children. Start
 * numbers the buttons, subscribes to their state changes and clicks the first one as the default,
 * then hides the panel; each Selected change updates the preview flag. Next passes the chosen
 * sprite to the name panel and stores its number in PlayerInfoManager, while any other button
 * hides the first-layer panel.
 */
using UnityEngine;

public class FlagCustomizePanel : MonoBehaviour {

	public UIGrid grid;
	public UISprite flag;

	public NameCustomizePanel panel;

	PlayerFlagButton[] buttons;
	string selectedFlagSpriteName;

	void Reset()
	{
		grid = GetComponentInChildren<UIGrid>();

		UISprite[] sprites = GetComponentsInChildren<UISprite>();

		foreach (UISprite sprite in sprites)
		{
			if (sprite.name.Equals("Flag")){
				flag = sprite;
			}
		}
	}

	void OnClickButton (GameObject go)
	{
		if (go.name.Equals("Next")) {

			panel.Populate(selectedFlagSpriteName);
			BaseManager<PanelManagerV2>.Instance.AddAndShowPanel(
				panel.gameObject, PanelManagerV2.PanelLayer.First);

			BaseManager<PlayerInfoManager>.Instance.FlagName = ProcessFlagName(selectedFlagSpriteName);

		}
		else {
			BaseManager<PanelManagerV2>.Instance.HidePanel(PanelManagerV2.PanelLayer.First);
		}
	}

	string ProcessFlagName(string flagName) {
		
		// Expects the ui_customize_flag_flags_N form from PlayerFlagButton, so
		// ui_customize_flag_flags_7 splits into five parts and returns 7; a name with fewer parts
		// throws.
		var splitString = flagName.Split('_');
		return splitString[4];
	}

	void Start()
	{
		PopulateGrid();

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

	void PopulateGrid()
	{
		buttons = grid.GetComponentsInChildren<PlayerFlagButton>();
		int index = 1;
		
		foreach (PlayerFlagButton button in buttons)
		{
			button.Populate(index);
			
			index++;
			
			// Checked after the increment, so a button is hidden once its following index would
			// pass 20.
			if (index > 20)
			{
				button.gameObject.SetActive(false);
			}
			
			button.OnStateChanged += new PlayerFlagButton.OnStateChangedEvent(OnStateChanged);

			//Populate Default flag index 1 for prefab
			buttons[0].OnClick();	
		}
	}
	
	void OnStateChanged(PlayerFlagButton.State state, string flagIconSpriteName)
	{
		switch (state)
		{
		case PlayerFlagButton.State.Selected:
			
			selectedFlagSpriteName = flagIconSpriteName;
			
			flag.spriteName = selectedFlagSpriteName;
			flag.MakePixelPerfect();
			
			break;
			
		case PlayerFlagButton.State.NotSelected:
			
			break;
			
		}
	}
}
