/*
 * Final step of the new-player setup panels: it shows the chosen flag, team name and difficulty,
 * and on Next starts the closing transition and then loads the lobby scene. Start wires every
 * child GenericButton to OnClickButton and then hides the panel until it is shown, and any button
 * not named Next returns to the name panel. Populate must run before the panel is shown, since it
 * reads the stored choices from PlayerInfoManager.
 */
using UnityEngine;

public class CustomConfirmPanel : MonoBehaviour {

	public NameCustomizePanel namePanel;
	public UISprite flagSprite;
	public UILabel teamNameLabel;
	public UISprite difficultyIcon;
	public UILabel difficulty;
	public GameObject loadingController;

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

	void OnClickButton (GameObject go)
	{
		if (go.name.Equals("Next"))
		{
			MainMenuManager.instance.SaveMusicSFXDataIntoGameSlot();
			
			loadingController.SetActive(true);
			LoadingController.GetInstance().SetState(LoadingController.State.StartMenuClosing);
			LoadingController.GetInstance().OnClosingAnimationDone += OnClosingAnimationDone;
			
			// Disabling Next's collider blocks a second click from subscribing
			// OnClosingAnimationDone again and restarting the transition.
			go.collider.enabled = false;
		}
		else
		{
			BaseManager<PanelManagerV2>.Instance.AddAndShowPanel(namePanel.gameObject, PanelManagerV2.PanelLayer.First);
		}
	}

	void OnClosingAnimationDone (GameObject go)
	{
		BaseManager<CoroutineManager>.Instance.Init(delegate {
			
			// Device builds load OptimizedLobby and all others load Lobby, after a
			// CoroutineManager delay of 2.
			int switchValue = TrainingSpriteEnum.GetInstance().isBuildForDevice ? 1 : 0;
			
			switch (switchValue)
			{
			case 0:
				
				Application.LoadLevel("Lobby");
				
				break;
				
			case 1:
				
				Application.LoadLevel("OptimizedLobby");
				
				break;
			}
			
		}, 2);
	}

	public void Populate()
	{
		// The flag name stored by FlagCustomizePanel is the number split off the sprite name, so
		// this rebuilds the same sprite, for example 3 gives ui_customize_flag_flags_3.
		flagSprite.spriteName = "ui_customize_flag_flags_" + BaseManager<PlayerInfoManager>.Instance.FlagName;

		BaseManager<CoroutineManager>.Instance.Init(delegate {
			flagSprite.MakePixelPerfect();
		}, 2);

		teamNameLabel.text = BaseManager<PlayerInfoManager>.Instance.PlayerName;

		DifficultySetting difficultyV = BaseManager<PlayerInfoManager>.Instance.Difficulty;

		difficulty.text = difficultyV.ToString().ToUpper();

		switch (difficultyV)
		{
		case DifficultySetting.Hard:
			difficultyIcon.spriteName = "battle_char_avatar_t2_k_templar";
			break;
		case DifficultySetting.Normal:
			difficultyIcon.spriteName = "battle_char_avatar_t1_k_knight";
			break;
		case DifficultySetting.Insane:
			difficultyIcon.spriteName = "battle_char_avatar_t3_k_paladin";
			break;
		// Any other difficulty leaves the previous icon sprite in place.
		default:
			break;
		}

		BaseManager<CoroutineManager>.Instance.Init(delegate {
			difficultyIcon.MakePixelPerfect();
		}, 2);
	}
}
