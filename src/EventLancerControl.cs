/*
 * Drives an event popup and picks its background sprite and atlas by eType. It remembers the atlas
 * material so that CloseWindow can unload that texture. Each frame, a left-button press over a
 * named collider plays a click, and on release a second raycast acts on the name of the hit
 * object. Exit and back buttons close the window or queue the end-game panel, Lancer and Spearman
 * record a choice and start a Lancer battle, and ProceedKing starts a King battle. StartBattle
 * saves the choice and the rewards, hands the generated units to EnemyManager and calls
 * LobbyControl.StartBattle.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventLancerControl : MonoBehaviour
{
    /// <summary>
    /// Cast to int for LobbyControl.StartBattle, so the order fixes the values: Lancer is 3 and
    /// King is 5.
    /// </summary>
    public enum BattleType
    {
        League,
        Quest,
        Siege,
        Lancer,
        Dragon,
        King
    }

    /// <summary>
    /// Indexes eventBGSprite and eventBGAtlas, so the order must match those arrays; for example,
    /// King (2) selects sprite ui_events_kingfight_bg from atlas KingFight.
    /// </summary>
    public enum eventType
    {
        LancerSpearman,
        Dragon,
        King
    }

    public enum KingState
    {
        BeforeBattle,
        AfterBattle
    }

    public eventType eType;

    public KingState kingState;

    private string[] eventBGSprite = new string[] {"ui_events_lvs_bg","ui_events_dragonfight_bg","ui_events_kingfight_bg"};
    private string[] eventBGAtlas = new string[] {"EventLVS",string.Empty,"KingFight"};

    public GameObject[] goBeforeKingBattle;
    public GameObject[] goAfterKingBattle;
    public GameObject endGame;
    public GameObject cam;

    public BlockLayer blockLayer;

    /// <summary>
    /// Set to 1 for Lancer, -1 for Spearman and 0 for no choice yet; it is static so
    /// EventLancerManager can restore it from saved prefs.
    /// </summary>
    public static int playersChoice = 0;


	private bool isAidLancer;
	
	private List<Material> loadedMaterials;
	
	private UnitGenerator _unitGenerator = UnitGenerator.Instance;
	/// <summary>
	/// Emptied after every handoff to EnemyManager, so it holds units only inside StartBattle.
	/// </summary>
	private static List<Unit> unitList = new List<Unit>();
	
	private PrefsName _prefsName = PrefsName.GetInstance ();
	
	void Awake ()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}
	
	UIAtlas eventAtlas;
	
	UISprite _bgSprite;
    UISprite _bgBorderSprite;
	UITexture _textureEvent;
    UITexture _textureEventBgBorder;
	
	void OnEnable ()
	{
		_textureEventBgBorder = transform.Find ("Event").GetComponent<UITexture>();
		_bgSprite = transform.Find ("EventSprite").GetComponent<UISprite>();
		_textureEventBgBorder.mainTexture = (Texture) Resources.Load("Atlas/events/ui_events_bg_border", typeof(Texture));
		
		eventAtlas =  (UIAtlas) Resources.Load ("Atlas/" + eventBGAtlas[(int)eType], typeof (UIAtlas));
		
		_bgSprite.atlas = eventAtlas;	
		_bgSprite.spriteName = eventBGSprite[(int)eType];
		
		// The material shares the atlas path, and its texture is replaced with the one
		// OptimizationManager loads. It is added to loadedMaterials only once, so repeated enables
		// don't list it twice.
		Material m = (Material) Resources.Load ("Atlas/" + eventBGAtlas[(int)eType],typeof (Material));
		Texture texture = BaseManager<OptimizationManager>.Instance.Load ("Atlas/" + eventBGAtlas[(int)eType]);
		if (m != null) m.mainTexture = texture;
		if(loadedMaterials == null)   
        {
            loadedMaterials = new List<Material>();
        }
        if(m != null && !loadedMaterials.Contains(m))     
        {
            loadedMaterials.Add(m);
        }
        

        // kingState is applied only on enable, so a change while the popup is showing takes effect
        // the next time it opens.
        if (eType == eventType.King)
        {
            InitKingEvent();
        }
	}
    
    private void InitKingEvent()
    {
        switch (kingState)
        {
            case KingState.BeforeBattle:
                for (int i = 0; i < goAfterKingBattle.Length; i++)
                {
                    goAfterKingBattle[i].SetActive(false);
                }

                for (int i = 0; i < goBeforeKingBattle.Length; i++)
                {
                    goBeforeKingBattle[i].SetActive(true);
                }
                break;

            case KingState.AfterBattle:
                for (int i = 0; i < goAfterKingBattle.Length; i++)
                {
                    goAfterKingBattle[i].SetActive(true);
                }

                for (int i = 0; i < goBeforeKingBattle.Length; i++)
                {
                    goBeforeKingBattle[i].SetActive(false);
                }
                break;
        }
    }
	
	EnemyManager _enemyManager;
	LobbyControl _lobbyControl;
	
	void Start(){
		_enemyManager = EnemyManager.instance;
		_lobbyControl = LobbyControl.GetInstance ();
	}
	
	void Update ()
	{
		MouseSelection();
	}
	
	public static EventLancerControl instance;
	
	Ray ray;
	RaycastHit hit;
	
	private SoundManager _soundManager = SoundManager.GetInstance ();
	
	/// <summary>
	/// Sound plays on press and the action runs on release, each with its own raycast, so the
	/// action follows whatever is under the pointer when the button is released.
	/// </summary>
	private void MouseSelection()
    {
        if (Input.GetMouseButtonDown(0))
        {
            SoundControl ();
        }

        if (Input.GetMouseButtonUp(0))
        {
            CheckTouchPost(Input.mousePosition);
        }
    }
	
	private void CheckTouchPost (Vector3 touchPost)
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Casts up to 1500 units from Camera.main, and only the name of the first collider hit is
        // checked.
        if (Physics.Raycast(ray, out hit, 1500))
        {
			if(hit.transform.name == "Exit"){
				
                // After a King battle, Exit leads to the end-game panel instead of just closing.
                if (eType == eventType.King && kingState == KingState.AfterBattle)
                {
                    EnableEndGameUI();
                }
                else
                {
                    CloseWindow();
                }
			}
			else if (hit.transform.name == "Lancer")
			{
				isAidLancer = true;
				playersChoice = 1;
				StartBattle(BattleType.Lancer);
			}
			else if (hit.transform.name == "Spearman")
			{
				isAidLancer = false;
				playersChoice = -1;
				StartBattle(BattleType.Lancer);
			}
            else if (hit.transform.name == "BackKing")
            {
                CloseWindow();
            }
            else if (hit.transform.name.Equals("ProceedKing"))
            {
                StartBattle(BattleType.King);
            }
            else if (hit.transform.name.Equals("Continue"))
            {
                EnableEndGameUI();
            }
           
           
        }
	}
	
	void SoundControl()
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit, 1500))
        {
            if (hit.transform.name == "Exit" || hit.transform.name == "Lancer" || hit.transform.name == "Spearman" ||
                hit.transform.name == "BackKing" || hit.transform.name == "ProceedKing")
            {
                _soundManager.PlayClicked();
            }
        }
    }
	
	private void StartBattle (BattleType bType)
    {
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempEventLancerPlayerChoice (), playersChoice);
        // Stored as "gold/kurestal", which is "2000/10" with the manager's default rewards;
        // EventLancerManager.instance must exist here.
        PreviewLabs.PlayerPrefs.SetString(_prefsName.EventLancerReward(), EventLancerManager.instance.eventRewards[0].ToString() + "/" + EventLancerManager.instance.eventRewards[1].ToString());
		
		// Dragon leaves unitList as it is, which is empty after the previous battle's Clear, so no
		// units are added.
		switch (eType) {
		case eventType.LancerSpearman:
			unitList = _unitGenerator.GenerateUnitsEvent (isAidLancer);
			break;
		case eventType.Dragon:
			break;
		case eventType.King:
			unitList = _unitGenerator.GenerateUnitsKing ();
			break;

		default:
			unitList = _unitGenerator.GenerateUnitsEvent (isAidLancer);
			break;	
		}
		
		
		foreach (Unit u in unitList) {
			_enemyManager.AddBattleUnit(u);
		}
		unitList.Clear();
		
		_lobbyControl.StartBattle((int)bType, 0, 0);
	}
	
	/// <summary>
	/// Restores input blocking, drops the border texture and unloads each remembered material's
	/// texture, which OnEnable loads again next time. It also resets timeScale to 1 before hiding.
	/// </summary>
	void CloseWindow()
	{
		BaseManager<BlockInputControllerV2>.Instance.BackToNormal();
		
		_textureEventBgBorder.mainTexture = null;
		if (loadedMaterials != null)
        {
            foreach (Material m in loadedMaterials)
            {
                Resources.UnloadAsset(m.mainTexture);
                m.mainTexture = null;
            }
            loadedMaterials.Clear();
        }
        Time.timeScale = 1;
        gameObject.SetActive(false);
	}
	
	private void EnableEndGameUI()
	{
		// Places endGame at its InitPosition target before queuing it behind blockLayer.
		endGame.transform.localPosition = endGame.GetComponent<InitPosition> ().desiredPosition;
		BaseManager<PanelManager>.Instance.AddToPanelQueue(endGame, blockLayer);
	
		gameObject.SetActive(false);
	}
}
