/*
 * Runs the battlethon panel around a static battle count that raises an event on each set. On
 * save-load init with temp data, a stored flag of 0 means a lost match was just played. In that
 * case the record is updated, the rewards are granted and the Lost view is shown. Any other stored
 * value except -1 shows the Init view and prepares the next match. The flag is then reset and the
 * panel queued. Start wires the icon, month and close buttons, then hides the panel. Closing
 * resets the count, unloads the atlas and restores time scale, asking for confirmation first when
 * a streak would be lost.
 */
using UnityEngine;

public class BattlethonPanel : BaseManager<BattlethonPanel> {

	[System.NonSerializedAttribute]
	public static int _battlethonBattleCount = 0;
	/// <summary>
	/// The event fires on every assignment, including one that leaves the value unchanged.
	/// </summary>
	public static int BattlethonBattleCount {
		get {
			return _battlethonBattleCount;
		}
		set {
			_battlethonBattleCount = value;
			if (BattleCountChangedEventHandler != null) {
				BattleCountChangedEventHandler(_battlethonBattleCount);
			}
		}
	}

	// 0 - Init, 1 - Win, 2 - Lost
	public enum State {Init, Win, Lost}
	private State _currentState;

	// Panel that holds most of the info
	public GameObject rightPanel;
	public BattleCount battleCount;
	
	// The various labels in the panel
	public UILabel title;
	public UILabel description;
	public UILabel bestRecord;
	public UILabel goldValue;
	public UILabel kurestalValue;
	public UILabel matchNumber;

	// Left buttons
	public BattlethonEngageButton engageButton;
	public UILabel engageLabel;
	public GameObject initAndWinBottomBar;
	public GameObject lostBar;
	
	// The battlethon logo plane
	public UISprite battlethonLogo;
	
	// Green lag
	public UISprite greenLight;
	public UISprite ribbon;
	
	// Close buttons
	public GenericButton[] genericCloseButtons;

	public Material atlasMaterial;
	
	// Temporary declaration
	private const string INIT_TITLE_TEXT = "STEP RIGHT UP, BRAVE WARRIOR!";
	private const string NORMAL_RIBBON = "ui_battlethon_banner_kurestal_battlethon";

	// Temporary declaration
	private const string WIN_RIBBON = "ui_battlethon_banner_winning_streak";
	
	// Engage button temporary declaration
	private const string INIT_ENGAGE = 	"START BATTLETHON";

	// Engage button temporary declaration
	private const string WIN_ENGAGE = 	"TO BATTLE";

	private const string INIT_DESC = 	"Or do you have cold feet?\n\nThe Battlethon tests your army's strength against other armies. Each win grants generous rewards, and the more you win, the more you get!\n\nHowever, your winning streak is lost once you lose.\n\nSo, are you game?";
	
	private const string VIC_DESC =  	"I say, that was a match well fought!\n\nCongratulations for making it through. The next match awaits!\n\nDo remember that your winning streak will be lost if you choose to leave now.";
	
	private const string LOST_DESC = 	"Remember to collect the rewards for your valiant efforts at the counter.\n\nWe hope to see you again!";
	
	private const string VICTORY = "VICTORY!";
	private const string LOST = "CONGRATUATION ON MAKING IT THIS FAR!";
	
	private const string CONFIRM_DIALOG_TITLE_MSG = "CONFIRMATION TO EXIT";
	private const string CONFIRM_DIALOG_MSG = "Your progress will be gone,\nand you will start all over again when the next Battlethon comes around.";

	private const string BACK_FROM_BATTLETHON_PREF_NAME = "BackFromBattlethon";

	// The initGold is 100, each extra match grants you extra
	// The initial kurestal grants you 1 crystal, each match grants you extra
	private float increGold = 100f;
	/// <summary>
	/// Kurestal grows by 0.2 per match number and is truncated to int in GetResource, so small
	/// streaks add little.
	/// </summary>
	private float increKures = 0.2f;
	private int initGold = 100;
	private int initKurestal = 1;

	private const string LOST_FIRST_MATCH_TITLE = "Everyone faces a loss once in awhile.";
	private const string LOST_FIRST_MATCH_DESC =  "Well, no matter. The Battlethon will be back before you know it.\n\nPrepare well and head right back here when the time comes.\n\nOur doors are open to those who are up for a challenge.";

	public delegate void BattleCountChangedDel(int battleCount);
	public static event BattleCountChangedDel BattleCountChangedEventHandler;

	public delegate void OnBattlethonWinEvent(int battlethonBattleCount);
	public event OnBattlethonWinEvent OnBattlethonWin;

	public GameObject battlethonIcon;
	public GameObject initRightPanel;

	/// <summary>
	/// Only Init and Lost have cases. Assigning Win stores the value, which OnClose checks, but
	/// changes no widgets.
	/// </summary>
	public State CurrentState {
		get {
			return _currentState;
		}
		set {
			_currentState = value;
			switch(_currentState) {
				case State.Init:
					// Hide battleCount
					battleCount.gameObject.SetActive(false);
					
					// Green light is off
					greenLight.enabled = false;
					
					// Show battlethon logo
					battlethonLogo.enabled = true;
					
					// Set the engage label
					engageLabel.text = INIT_ENGAGE;
					
					// First panel has only the engage button
					initAndWinBottomBar.SetActive(true);
					lostBar.SetActive(false);
					
					// Hide right panel
					rightPanel.SetActive(false);

					// Update Ribbon
					ribbon.spriteName = NORMAL_RIBBON;
					
					// Set the values for initial
					// The initGold is 100, each extra match grants you extra
					// The initial kurestal grants you 1 crystal, each match grants you extra
					
					goldValue.text = "+" + initGold.ToString();
					kurestalValue.text = "+" + initKurestal.ToString();

					this.initRightPanel.SetActive(true);

					// Set the Init until display
					title.text = INIT_TITLE_TEXT;
					// Positioning depends on the title's bounds, so the title text must be set
					// before this call.
					AdjustDescriptionPos();
					description.text = INIT_DESC;
					
					break;
				case State.Lost:
					// Green lamp is off
					greenLight.enabled = false;
					
					// Battlethon logo is off
					battlethonLogo.enabled = false;

					// No more engage button
					initAndWinBottomBar.SetActive(false);
					lostBar.SetActive(true);
					
					// Show the right panel
					rightPanel.SetActive(true);
					initRightPanel.SetActive(false);

					// Update Ribbon
					ribbon.spriteName = WIN_RIBBON;
					
					// Use calcuation function to show info
					goldValue.text = "+" + GetResource(BattlethonBattleCount, initGold, increGold);
					// These show the same amounts that ReceivedRewards has already granted for
					// this count.
					kurestalValue.text = "+" + GetResource(BattlethonBattleCount, initKurestal, increKures);
					if (BattlethonBattleCount == 0) {
						title.text = LOST_FIRST_MATCH_TITLE;	
					} else {
						title.text = LOST;
					}
					AdjustDescriptionPos();

					if (BattlethonBattleCount == 0) {
						description.text = LOST_FIRST_MATCH_DESC;
					} else {
						description.text = LOST_DESC;
					}

					// Listeners receive the final streak count each time the Lost view is shown.
					if (OnBattlethonWin != null) {
						OnBattlethonWin(BattlethonBattleCount);
					}
					break;
			}
		}
	}

	/// <summary>
	/// The subscription is made in Awake because Start deactivates the panel; OnInit must still
	/// reach it afterwards.
	/// </summary>
	private void Awake() {
		_instance = this;

		BaseManager<SaveLoadManager>.Instance.OnInit +=
			new SaveLoadManager.OnInitEvent(OnInit);
	}
	
	private void OnInit(GameObject go, bool isTempDataExist) {
		Init(isTempDataExist);
	}

	/// <summary>
	/// The description's world y is snapped to the y of the second corner returned for the title
	/// widget. It is then moved 30 local units down, keeping the gap the same whatever the title
	/// length.
	/// </summary>
	private void AdjustDescriptionPos() {
		Vector3[] corners = NGUIMath.CalculateWidgetCorners(title);
		this.description.cachedTransform.position = new Vector3(description.cachedTransform.position.x,
			corners[1].y,description.cachedTransform.position.z);

		this.description.cachedTransform.localPosition = new Vector3(description.cachedTransform.localPosition.x,
			description.cachedTransform.localPosition.y - 30,description.cachedTransform.localPosition.z);
	}

	private void Start() {
		// Searches inactive children too and takes the first match, so the icon must hold at least
		// one ActiveGameObjectButton or indexing fails.
		initButton = battlethonIcon.GetComponentsInChildren<ActiveGameObjectButton>(true)[0];
		initButton.activeGameObject = this.gameObject;
		initButton.OnClickButton += OnClickButton;

		BaseManager<CalendarManager>.Instance.OnMonthPassed +=
			new CalendarManager.OnMonthPassedEvent(OnMonthPassed);	
		
		foreach (GenericButton genericButton in genericCloseButtons) {
			genericButton.OnClickButton += OnClose; 
		}
		
		// Deactivating at the end of Start leaves the panel hidden until the icon button activates
		// it.
		this.gameObject.SetActive(false);
	}
	
	private void OnMonthPassed(int iMonth) {
		BaseManager<LoadLobbyChecker>.Instance.CheckBattlethonAvailable();
	}
	
	/// <summary>
	/// Nothing happens unless temp data exists and the back-from-battlethon flag has been set to
	/// something other than -1.
	/// </summary>
	private void Init(bool isTemp) {
		
		if (isTemp) {
			int gameState = PreviewLabs.PlayerPrefs.GetInt(BACK_FROM_BATTLETHON_PREF_NAME,-1);
			if (gameState != -1) {
				// Pausing time keeps the lobby frozen while the panel is up;
				// ApplyCloseBattletthonPanel restores it to 1.
				Time.timeScale = 0;
				
				LoadingController.GetInstance().lockTimeScale = true;
				
				if (gameState == 0) {
					// update the record if necessary
					if (BattlethonBattleCount > BaseManager<BattlethonManager>.Instance.bestBattlethonMatchRecord) {
						BaseManager<BattlethonManager>.Instance.bestBattlethonMatchRecord = BattlethonBattleCount;
					}
					
					battleCount.BattleCountValue = BattlethonBattleCount;
					bestRecord.text = GetBestRecordText(BaseManager<BattlethonManager>.Instance.bestBattlethonMatchRecord);
				
					// Unlike OnClickButton, this shows the count itself, since the match just lost
					// is being reported.
					matchNumber.text = "MATCH " + BattlethonBattleCount;

					// Rewards are paid before the Lost view is set, and both use the same count.
					ReceivedRewards();

					this.CurrentState = State.Lost;
				} else {
					// init
					this.CurrentState = State.Init;
					// Back from a won match: the next match's number, and its strength set on the engage button.
					OnClickButton(gameObject);
				}
				
				// Reset the flag
				PreviewLabs.PlayerPrefs.SetInt(BACK_FROM_BATTLETHON_PREF_NAME,-1);
				
				BaseManager<PanelManager>.Instance.AddToPanelQueue(gameObject, BlockLayer.First);
			}
		}
	}

	/// <summary>
	/// The plural S is added only above 1, so 0 gives "BEST RECORD : 0 WIN", 1 gives "1 WIN" and 2
	/// gives "2 WINS".
	/// </summary>
	private string GetBestRecordText(int bestBattlethonMatchRecord) {
		string bestRecordString = "BEST RECORD : " + bestBattlethonMatchRecord + " WIN";
		if (bestBattlethonMatchRecord > 1) {
			bestRecordString += "S";
		}
		return bestRecordString;
	}
	
	/// <summary>
	/// A confirmation is asked for only with a running streak in the Win state. Otherwise,
	/// including after a loss, the panel closes straight away.
	/// </summary>
	private void OnClose (GameObject go) {
		if (BattlethonBattleCount > 0 && this.CurrentState == BattlethonPanel.State.Win) {
			BaseManager<GenericConfirmDialog>.Instance.Populate(CONFIRM_DIALOG_TITLE_MSG, CONFIRM_DIALOG_MSG,
				OnClickYesButton, OnClickNoButton);
			
			BaseManager<PanelManager>.Instance.AddToPanelQueue(
				BaseManager<GenericConfirmDialog>.Instance.gameObject,
				BlockLayer.Second);	
		} else {
			ApplyCloseBattletthonPanel();
		}
	}

	/// <summary>
	/// Confirming closes through PanelManager and then runs the full close, which discards the
	/// streak.
	/// </summary>
	private void OnClickYesButton(GameObject go) {
		BaseManager<PanelManager>.Instance.ClosePanel(gameObject);
		ApplyCloseBattletthonPanel();
	}
	
	/// <summary>
	/// Gold and kurestal are paid using the current count; a count of 0 pays nothing.
	/// </summary>
	private void ReceivedRewards() {
		GoldManager.GetInstance().UpdateGold(GetResource(BattlethonBattleCount, initGold, increGold));
		GoldManager.GetInstance().UpdateKurestal(GetResource(BattlethonBattleCount, initKurestal, increKures));
	}
	
	// The initGold is 100, each extra match grants you extra
	// The initial kurestal grants you 1 crystal, each match grants you extra
	private int GetResource(int battlethonBattleCount, int initResource, float increResource) {
		if (battlethonBattleCount == 0) {
			return 0;
		} else {
			float reward = initResource;
			for (int count = 1; count <= battlethonBattleCount; count++) {
				reward += (count * increResource);
			}
			return (int)reward;
		}
	}
	
	/// <summary>
	/// Resetting the count raises BattleCountChangedEventHandler. Time scale goes back to 1 to undo
	/// the pause set in Init.
	/// </summary>
	private void ApplyCloseBattletthonPanel() {
		BattlethonBattleCount = 0;
		
		if (BaseManager<OptimizationManager>.Instance.isActive) {
			BaseManager<OptimizationManager>.Instance.UnloadMaterial(atlasMaterial);
		}
		
		BaseManager<PanelManager>.Instance.ClosePanel();
		
		Time.timeScale = 1;	
	}

	/// <summary>
	/// Declining only closes the dialog; the streak and the panel stay as they were.
	/// </summary>
	private void OnClickNoButton(GameObject go) {
		BaseManager<PanelManager>.Instance.ClosePanel();
	}

	private ActiveGameObjectButton initButton;
	/// <summary>
	/// Shows the number of the upcoming match. It hands the current count to the engage button,
	/// which uses it to pick the formation (count mod 6) and add 6 stat points per win.
	/// </summary>
	private void OnClickButton(GameObject go) {
		matchNumber.text = "MATCH " + (BattlethonBattleCount + 1);
		bestRecord.text = GetBestRecordText(BaseManager<BattlethonManager>.Instance.bestBattlethonMatchRecord);
		this.engageButton.Init(BattlethonBattleCount);
	}
	
	/// <summary>
	/// Clearing the static event drops every subscriber, including ones registered by other
	/// objects.
	/// </summary>
	private void OnDestroy() {

		initButton.OnClickButton -= OnClickButton;

		if (BaseManager<CalendarManager>.Instance != null) {
			BaseManager<CalendarManager>.Instance.OnMonthPassed -=
				new CalendarManager.OnMonthPassedEvent(OnMonthPassed);
		}
		
		foreach (GenericButton genericButton in genericCloseButtons) {
			genericButton.OnClickButton -= OnClose; 
		}
		
		if (BaseManager<SaveLoadManager>.Instance != null) {
			BaseManager<SaveLoadManager>.Instance.OnInit -= OnInit;
		}

		OnBattlethonWin = null;
		BattlethonPanel.BattleCountChangedEventHandler = null;
	}
}
