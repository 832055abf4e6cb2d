/*
 * Drives the lobby map screen: it caches top-bar buttons in Awake, scales the map drag limits in
 * Start, and restores the saved map position and unlocks features by calendar date in
 * Initialization, which needs Awake's cached references. Each frame, Update sends mouse or touch
 * input to raycast handlers that play click sounds on press, open panels on release, and drag the
 * map while the button is held. The press handler stores the mouse and map positions, and DragMap
 * reads them on later frames. StartBattle waits for the loading screen's closing animation, writes
 * battle settings, unit and upgrade data to PreviewLabs.PlayerPrefs, and then loads the "InitTKL2"
 * scene. GetInstance offers a lazily found single instance, which OnDestroy clears.
 */
using UnityEngine;

public class LobbyControl : MonoBehaviour 
{	
	/// <summary>
	/// Supplies the key names for the PreviewLabs.PlayerPrefs reads and writes in this class.
	/// </summary>
	private PrefsName 			_prefsName 		= PrefsName.GetInstance();
		
	/// <summary>
	/// Dragging moves this transform, and its localPosition is saved and restored as an "x/y/z"
	/// string.
	/// </summary>
	public GameObject 			map;
	public GameObject[] 		dateDisplay;
	public bool 				isPause;
			
	public float[] 				gameSpeed;
	public int 					iGameSpeed;	
		
	private MenuDelegate 		menuFunction;
	/// <summary>
	/// CheckTouchPost opens entries 1, 3, 4 and 7 and MouseSelection's path opens entry 0; each of
	/// these needs an InitPosition component, and entry 3 also needs a LeagueAnnouncementManager.
	/// </summary>
	public GameObject[] 		topBarMenu;
    /// <summary>
    /// Awake reads entries 2, 4 and 5, so the array needs at least six items, and each of those
    /// needs a UIImageButton and a "Background" child with a UISprite. Entry 4's parent must also
    /// hold an "AvailableQuest" child.
    /// </summary>
    public Transform[]          topBarButton;

	
	/// <summary>
	/// Holds the mouse screen position captured on the frame the button went down; DragMap measures
	/// the drag from here.
	/// </summary>
	private Vector3 			hit_position 	= Vector3.zero;
    /// <summary>
    /// Holds the latest mouse screen position while dragging over the map.
    /// </summary>
    private Vector3 			current_position = Vector3.zero;
    /// <summary>
    /// Holds the map's world position at the moment of the press, not the camera's, and DragMap
    /// adds the drag offset to it.
    /// </summary>
    private Vector3 			camera_position = Vector3.zero;
	
    /// <summary>
    /// Update calls TouchManager when this is true and MouseSelection when it is false.
    /// </summary>
    private bool                isTouchInput;
    public bool                 isTutorialOn;
    public bool                 isReset;
    public GameObject           cam;
    public GameObject           calendar;
    /// <summary>
    /// Each entry must carry a LobbyUnitManager; PrepareToStartBattle calls SaveData on each entry
    /// before a battle.
    /// </summary>
    public GameObject[]         units;
    public GameObject           unitBattle;
    public GameObject           eventLancer;
	
	private Transform			mapTransform;
	private BoxCollider			mapCollider;
	private AsyncOperation 		op;
	
	/// <summary>
	/// Gives the half-extents of the allowed map position at a UI height of 768; Start scales this
	/// into mapCapVary.
	/// </summary>
	private Vector2 			mapCap 			= new Vector2 (0.3f, 0.46f);
	public float 				speed 			= 10f;
	/// <summary>
	/// Start overwrites any value set in the inspector with the scaled mapCap, and DragMap clamps
	/// positions to plus or minus these values.
	/// </summary>
	public Vector2 				mapCapVary 		= new Vector2 (0f, 0f);
	
	private string[] 			strSplitDate;
	
	/// <summary>
	/// Limits the button raycasts in TouchManager, CheckTouchPost and SoundControl to these layers.
	/// The map drag raycast ignores this mask.
	/// </summary>
	public LayerMask 			layerMaskForBtn;
	/// <summary>
	/// The "OK" branch of CheckTouchPost starts a battle only when this equals 0; the field starts
	/// at 28.
	/// </summary>
	private int 				days 			= 28;
	
    /// <summary>
    /// While this is true, Update calls EnableTutorialSiege, which sets it back to false, so one
    /// request runs the tutorial once.
    /// </summary>
    public bool                 isTutorialSiegeEnable;

    /// <summary>
    /// FeatureStateControl sets this; OnFinishSpawnAchChild then copies it onto the achievement
    /// button.
    /// </summary>
    public bool                 isAchievementEnabled;
    private FeatureActive       featureActive;

    public float                tempDay;
    public int                  battleDays;
    public int                  battleType;
    
    /// <summary>
    /// Gates both the quest button's click handling and its click sound; FeatureStateControl sets
    /// it.
    /// </summary>
    private bool                isQuestUnlock;

    public BlockLayer           blockLayer;
    
    private SoundManager        _soundManager  = SoundManager.GetInstance();
    
    public UIRoot               uiRoot;
    
    #region for label
    
    private UILabel            _labelYear;
    private UILabel            _labelMonth;
    private UILabel            _labelWeek;
    private UILabel            _labelDay;
    private UILabel            _labelNextLeague;
    private GameObject          dateBar;
    
    private UIImageButton       _imgBtnQuest;
    private UIImageButton       _imgBtnAchievement;
    private UIImageButton       _imgBtnUpgrade;
    
    private UISprite            _spriteQuest;
    private UISprite            _spriteAchievement;
    private UISprite            _spriteUpgrade;
    
    #endregion
    
    private GameObject          tutorialManager;
    /// <summary>
    /// Shown in the Quest and All feature states and hidden in None; the dev/difficulty branch
    /// leaves it as it is.
    /// </summary>
    private GameObject          availableQuest;  // Available quest appear when user about to get new quest
    
    #region LobbyDelegate

    public delegate void OnLoadBattleLevelEvent(GameObject go);
    /// <summary>
    /// OnDestroy sets this to null so that subscribers are dropped with the lobby.
    /// </summary>
    public event OnLoadBattleLevelEvent OnLoadBattleLevel = null;

	#endregion
    
    #region managers

    private LeagueManager _leagueManager;
    private LobbyCharControl _lobbyCharControl;
    private CalendarManager _calendarManager;
    private UpgradeClassManager _upgradeClassManager;

    #endregion
    
    #region instance
	
	/// <summary>
	/// Filled on the first GetInstance call and reset to null in OnDestroy, so a later scene's
	/// lobby is found again.
	/// </summary>
	private static LobbyControl instance;
	
    #endregion
    
    #region OnDestroy
    
    /// <summary>
    /// Tears down in the reverse order of Awake's setup: it drops the event subscribers, forgets
    /// the static instance, and unsubscribes from the object factory.
    /// </summary>
    private void OnDestroy()
    {
        this.OnLoadBattleLevel = null;
        instance = null;
        
        // The null check skips the unsubscribe when the factory manager instance is already gone.
        if (BaseManager<ObjectFactoryManager>.Instance != null)
        {
            BaseManager<ObjectFactoryManager>.Instance.OnFinishSpawnAchChild -= this.OnFinishSpawnAchChild;
        }
    }
    
    #endregion
    
    #region GetInstance
    
    /// <summary>
    /// Searches the scene with FindObjectOfType only while nothing is cached, so callers get null
    /// when no LobbyControl exists.
    /// </summary>
    public static LobbyControl GetInstance()
    {        
        if (instance == null)
        {
            instance = FindObjectOfType(typeof(LobbyControl)) as LobbyControl;
        }
        return instance;
    }
    
    #endregion
    
    #region LobbyControl
    
    #region Awake
    
    /// <summary>
    /// Runs before Start and Initialization, which depend on the references cached here.
    /// BaseManager&lt;ObjectFactoryManager&gt;.Instance must already exist at this point, and the
    /// subscription here pairs with the unsubscribe in OnDestroy.
    /// </summary>
    private void Awake()
    {
        mapTransform = map.transform;
        
        // The collider is looked up by scene path rather than taken from the map field. DragMap
        // and MouseSelection move its center's z value.
        mapCollider = GameObject.Find("MapHolder/Map").GetComponent<BoxCollider>();
        
        this._imgBtnQuest           = topBarButton[4].GetComponent<UIImageButton>();
        this._imgBtnAchievement     = topBarButton[5].GetComponent<UIImageButton>();
        this._imgBtnUpgrade         = topBarButton[2].GetComponent<UIImageButton>();
        
        this._spriteQuest           = topBarButton[4].Find("Background").GetComponent<UISprite>();
        // The marker is a sibling of the quest button, found through the button's parent.
        this.availableQuest         = topBarButton[4].parent.Find("AvailableQuest").gameObject;
        this._spriteAchievement     = topBarButton[5].Find("Background").GetComponent<UISprite>();
        this._spriteUpgrade         = topBarButton[2].Find("Background").GetComponent<UISprite>();
        
        BaseManager<ObjectFactoryManager>.Instance.OnFinishSpawnAchChild += this.OnFinishSpawnAchChild;
    }
    
    #endregion
    
    #region OnFinishSpawnAchChild
    
    /// <summary>
    /// FeatureStateControl changes only the isAchievementEnabled flag and never the achievement
    /// button itself. This handler is what applies that flag to the button, once the factory
    /// reports that achievement children have spawned.
    /// </summary>
    private void OnFinishSpawnAchChild (ObjectFactoryManager ofm)
    {
        if (this.isAchievementEnabled)
        {
            this._imgBtnAchievement.isEnabled = true;
        }
        else
        {
            this._imgBtnAchievement.isEnabled = false;
        }
    }
    
    #endregion
    
    #region Start
	
	/// <summary>
	/// Caches the manager singletons used later by PrepareToStartBattle and the NextLeague checks,
	/// then scales the drag limits to the UI height.
	/// </summary>
	void Start () 
	{	
        this._leagueManager      = LeagueManager.Instance;
        this._lobbyCharControl   = LobbyCharControl.instance;
        this._calendarManager    = BaseManager<CalendarManager>.Instance;
        
        float scale        = 1f;
        
        // When no UIRoot is assigned, it is taken from this object's root transform, which must
        // then carry one.
        if (this.uiRoot == null)
        {
            this.uiRoot = (transform.root.GetComponent(typeof(UIRoot))) as UIRoot;
        }
        
        // For example, a manualHeight of 1536 gives a scale of 0.5, so mapCapVary becomes (0.15,
        // 0.23). At 768 the scale stays 1.
        if (uiRoot.manualHeight != 768f)
        {
            scale = (768f / (float)uiRoot.manualHeight);
        }
        
        mapCapVary  = mapCap;
        mapCapVary *= scale;
    } 
    
    #endregion
    
    #region Initialization
    
    /// <summary>
    /// A continued game restores the map position from the temporary key when temp data exists and
    /// from the permanent key otherwise. A new game keeps the current position. Feature gating runs
    /// in both cases.
    /// </summary>
    public void Initialization(bool isNewGame, bool isTempDataExist)
    {
        string mapLocation  = string.Empty;
        
        if (isNewGame == false)
        {
            string gameSlot = _prefsName.GetGameSlot();
            
            if (isTempDataExist == true)
            {
                mapLocation = PreviewLabs.PlayerPrefs.GetString(_prefsName.TempMapLocation());
            }
            else
            {
                mapLocation = PreviewLabs.PlayerPrefs.GetString(_prefsName.MapLocation());
            }
            
            // An empty string means no location was saved, so the map stays where it is.
            if (mapLocation != string.Empty)
            {
                // The parts come from SaveTempData's ToString("F3"), and both that call and
                // float.Parse use the current culture. For example, "0.125/-0.300/0.000" restores
                // (0.125, -0.3, 0).
                string[] splitMapLocation = mapLocation.Split('/');
                mapTransform.localPosition = new Vector3(
                    float.Parse(splitMapLocation[0]), 
                    float.Parse(splitMapLocation[1]), 
                    float.Parse(splitMapLocation[2]));
            }
        }
        
        // Runs for new and continued games alike, and it needs the sprites and buttons that Awake
        // cached.
        this.FeatureStateControl();
    }
    
    #region FeatureStateControl
    
    /// <summary>
    /// In dev mode, or at any difficulty other than Normal, everything is unlocked. Otherwise the
    /// calendar date picks a FeatureActive state, and the switch then colours and enables the
    /// quest, achievement and upgrade controls to match that state.
    /// </summary>
    private void FeatureStateControl()
    {
        DifficultySetting difficulty = BaseManager<PlayerInfoManager>.Instance.Difficulty;
        
        #region if is not in Dev Mode

        if ( !BaseManager<DevManager>.Instance.DevMode && (difficulty == DifficultySetting.Normal) )
        {
            string currentDate  = BaseManager<CalendarManager>.Instance.GetDate();
            // The first field is compared against "1810" and the second against small numbers.
            string[] splitDate  = currentDate.Split('/');
            
            // An empty date leaves all buttons and flags unchanged.
            if (currentDate != string.Empty)
            {
                #region FeatureState

                // For example, "1810/1/..." gives None, "1810/2/..." or "1810/3/..." gives Quest,
                // and "1810/4/..." or "1811/1/..." gives All. A date such as "1809/2/..." matches
                // no branch, so featureActive keeps its previous value, which starts as None.
                if (splitDate[0] == "1810" && splitDate[1] == "1")
                {
                    this.featureActive  = FeatureActive.None;
                }
                else if (splitDate[0] == "1810" && (splitDate[1] == "2" || splitDate[1] == "3"))
                {
                    this.featureActive  = FeatureActive.Quest;
                }
                else if ( int.Parse(splitDate[0]) >= 1810 || int.Parse(splitDate[1]) >= 4 )
                {
                    this.featureActive  = FeatureActive.All;
                }
                
                #endregion
                
                #region limiter

                switch (this.featureActive)
                {
                    #region None - Both disabled
                    
                    case FeatureActive.None:
                        
                        this.isQuestUnlock              = false;
                        
                        // The chained assignment gives all three sprites the same grey.
                        this._spriteQuest.color         = this._spriteAchievement.color  
                                                        = this._spriteUpgrade.color      
                                                        = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.Grey2);
                        
                        // The chain turns off the quest and upgrade buttons and the achievement
                        // flag. The achievement button follows the flag only through
                        // OnFinishSpawnAchChild.
                        this._imgBtnQuest.isEnabled     = this.isAchievementEnabled 
                                                        = this._imgBtnUpgrade.isEnabled  
                                                        = false;
                        
                        this.availableQuest.SetActive(false);
                        
                        break;
                    
                    #endregion
                    
                    #region Quest - Achievement disabled
                    
                    case FeatureActive.Quest:
                        
                        this.isQuestUnlock              = true;
                        
                        this._spriteQuest.color         = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.White);
                        
                        this._spriteAchievement.color   = this._spriteUpgrade.color      
                                                        = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.Grey2);
                        
                        this._imgBtnQuest.isEnabled     = true;
                        
                        // In the Quest state, the upgrade button and the achievement flag both
                        // stay off, and their sprites stay grey.
                        this._imgBtnUpgrade.isEnabled   = this.isAchievementEnabled      
                                                        = false;

                        
                        this.availableQuest.SetActive(true);
                        
                        break;
                    
                    #endregion
                    
                    #region All - Both Enabled
                    
                    case FeatureActive.All:
                        
                        this.isQuestUnlock              = true;
                        
                        this._spriteQuest.color         = this._spriteAchievement.color  
                                                        = this._spriteUpgrade.color      
                                                        = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.White);
                        
                        // The chain turns on the quest and upgrade buttons and the achievement
                        // flag.
                        this._imgBtnQuest.isEnabled     = this.isAchievementEnabled 
                                                        = this._imgBtnUpgrade.isEnabled  
                                                        = true;

                        
                        this.availableQuest.SetActive(true);
                        
                        break;
                    
                    #endregion
                }

                #endregion
            }
        }
        
        #endregion
        
        #region otherwise

        else
        {
            // This branch unlocks everything but does not change the availableQuest marker.
            this.isQuestUnlock      = true;
            
            this._spriteQuest.color         = this._spriteAchievement.color  
                                            = this._spriteUpgrade.color      
                                            = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.White);
            
            this._imgBtnQuest.isEnabled     = this.isAchievementEnabled 
                                            = this._imgBtnUpgrade.isEnabled  
                                            = true;

        }
        
        #endregion
    }

    #endregion

    #region private enum FeatureActive

    /// <summary>
    /// None is the first member, so it is also the default value of the featureActive field.
    /// </summary>
    private enum FeatureActive
    {
        None,
        Quest,
        All
    }

    #endregion
    
    #endregion
    
    #endregion
    
    #region Update
	
    /// <summary>
    /// Input.GetKey is true on every frame a key is held, so while "z", "x" or "c" is held, the
    /// time scale or pause call is applied again on each frame.
    /// </summary>
    void Update () 
	{

        if (Input.GetKey("z")) Time.timeScale = 0;
        if (Input.GetKey("x")) Time.timeScale = 1;
        if (Input.GetKey("c")) BaseManager<PauseGameManager>.Instance.OnAppPause(false);   // to test android
        
		if (isTouchInput)
		{
			TouchManager();	
		}
		else
		{
			MouseSelection();
		}
		
        if (isTutorialSiegeEnable == true) EnableTutorialSiege();
	}
    
    #endregion
	
    #region TouchManager
	
	/// <summary>
	/// For each touch that began this frame, the first raycast needs a hit on any layer at any
	/// distance. The second needs a button-layer hit within 1500 units. A "ManageUnitButton" hit
	/// with no calendar popup opens topBarMenu[0] directly and freezes time, instead of queuing the
	/// panel through PanelManager as the mouse path does.
	/// </summary>
	private void TouchManager() 
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				Ray           ray       = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
				RaycastHit    hit;
				
				if (Physics.Raycast(ray) && 
                    Physics.Raycast(ray, out hit, 1500f, layerMaskForBtn) && 
                    hit.transform.name == "ManageUnitButton" &&
                    BaseManager<CalendarManager>.Instance.isPopUpExist == false
                   )
				{
					topBarMenu[0].SetActiveRecursively(true);
                    PauseTime();
				}
			}			
		}
	}
    
    #endregion
	
    #region MouseSelection
	
	/// <summary>
	/// On press, this records the positions and plays the button sound. On release, it runs the
	/// button action and restores the collider. While the button is held, it drags the map.
	/// GetMouseButton is also true on the press frame, so the first DragMap call sees a zero offset
	/// and leaves the map at camera_position, clamped.
	/// </summary>
	void MouseSelection () 
	{
		if (Input.GetMouseButtonDown(0))
		{
			hit_position = Input.mousePosition;            
            camera_position = mapTransform.position;
		}
		
		if (Input.GetMouseButtonUp (0))
		{
			CheckTouchPost (Input.mousePosition);
			// Undoes the -100 z offset that DragMap puts on the map collider's center during a
			// drag.
			mapCollider.center = new Vector3 (mapCollider.center.x, mapCollider.center.y, 0);
		}
        
        if (Input.GetMouseButtonDown(0))
		{
			SoundControl();
		}
		
		if (Input.GetMouseButton(0))
		{
			CheckTouchPostMap (Input.mousePosition);
		}
	}
    
    #endregion
    
    #region CheckTouchPostMap
	
	/// <summary>
	/// The ray is built from Input.mousePosition. The drag happens only when the nearest hit within
	/// 1500 units, on any layer, is named "Map", so when another collider is in front of the map,
	/// the map does not move.
	/// </summary>
	void CheckTouchPostMap (Vector3 touchPost)
	{
		Ray           ray       = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit    hit;
		
		if (Physics.Raycast(ray, out hit, 1500f))
		{			
            if (hit.transform.name == "Map")
			{
                current_position = Input.mousePosition;	
                DragMap();
			}
		}
	}
    
    #endregion
	
    #region CheckTouchPost
	
	/// <summary>
	/// Runs on mouse release and dispatches on the name of the nearest button-layer hit within 1500
	/// units. Most branches require that no calendar popup is open; the "OK" and
	/// "LancerSpearmanButton" branches do not check this. Panels are moved to their
	/// InitPosition.desiredPosition before they are queued.
	/// </summary>
	private void CheckTouchPost (Vector3 touchPost)
	{
		Ray           ray       = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit    hit;
		
		if (Physics.Raycast(ray, out hit, 1500f, layerMaskForBtn))
		{			
			if (hit.transform.name == "OK")
			{
				isPause = false;
                
                {
                    // Reads the days field, which starts at 28.
                    if (this.days == 0)
                    {
                        StartBattle(0, 0, 0);
                    }
                }
			}
            else if ( 
                hit.transform.name == "ManageUnitButton" &&
                BaseManager<CalendarManager>.Instance.isPopUpExist == false )
			{
                topBarMenu[0].transform.localPosition = topBarMenu[0].GetComponent<InitPosition>().desiredPosition;
                BaseManager<PanelManager>.Instance.AddToPanelQueue(topBarMenu[0], blockLayer);
			}
            else if (
                hit.transform.name == "RecruitButton" && 
                BaseManager<CalendarManager>.Instance.isPopUpExist == false )
            {
                // This local variable hides the days field inside this branch.
                int     days        = 0;
                bool    isSearching = false;
                
                #region if recruitment list does not full

                // A positive daysLeft opens panel 7. Otherwise panel 1 opens only when no search
                // is running, and when a search is running nothing opens.
                days = RecruitmentListControl.daysLeft;
                    
                if (days > 0)
                {
                    this.topBarMenu[7].transform.localPosition = this.topBarMenu[7].GetComponent<InitPosition>().desiredPosition;
                    invokePanelManager(this.topBarMenu[7], this.blockLayer);
                }
                
                #endregion
                
                #region if recruitment list is full and its not searching

                else
                {
                    isSearching = RecruitmentControl.isSearching;
                    
                    if (isSearching == false)
                    {
                        this.topBarMenu[1].transform.localPosition = this.topBarMenu[1].GetComponent<InitPosition>().desiredPosition;
                        invokePanelManager(this.topBarMenu[1], this.blockLayer);
                    }
                }
                
                #endregion
            }
            else if (hit.transform.name == "NextLeague" && BaseManager<CalendarManager>.Instance.isPopUpExist == false)
            {
                // When no match is declared, the release does nothing, even though SoundControl
                // still played a click on the press.
                if (_calendarManager.isMatchDeclared == true)
                {
                    this.topBarMenu[3].GetComponent<LeagueAnnouncementManager>().isFromNextLeague  = true;
                    this.topBarMenu[3].transform.localPosition = this.topBarMenu[3].GetComponent<InitPosition>().desiredPosition;
                    invokePanelManager(this.topBarMenu[3], this.blockLayer);
                }
            }
            else if (
                hit.transform.name == "QuestButton" && 
                BaseManager<CalendarManager>.Instance.isPopUpExist == false && 
                this.isQuestUnlock == true)
            {
                // The "OnClick" message goes to the hit button itself before the quest panel is
                // queued.
                hit.transform.SendMessage("OnClick");
                this.topBarMenu[4].transform.localPosition = this.topBarMenu[4].GetComponent<InitPosition>().desiredPosition;
                invokePanelManager(this.topBarMenu[4], this.blockLayer);
            }
            else if (hit.transform.name == "LancerSpearmanButton")
            {
                this.eventLancer.transform.localPosition = this.eventLancer.GetComponent<InitPosition>().desiredPosition;
                invokePanelManager(this.eventLancer, this.blockLayer);
            }
		}
	}
    
    #endregion
    
    #region SoundControl
    /// <summary>
    /// Runs on mouse press and mostly mirrors CheckTouchPost's branches, but it never checks for a
    /// calendar popup. "OK" plays nothing. A recruit button with a full list and a search running
    /// plays the locked sound. "NextLeague" clicks whether or not a match is declared.
    /// </summary>
    private void SoundControl()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit, 1500f, layerMaskForBtn))
		{			
			if (hit.transform.name == "OK")
			{
				
			}
            else if (hit.transform.name == "ManageUnitButton")
			{
                _soundManager.PlayClicked();
			}
            else if (hit.transform.name == "RecruitButton")
            {
                int     days        = 0;
                bool    isSearching = false;
                days = RecruitmentListControl.daysLeft;
                    
                if (days > 0)
                {
                    _soundManager.PlayClicked();
                }
                else
                {
                    isSearching = RecruitmentControl.isSearching;
                    
                    if (isSearching == false)
                    {
                        _soundManager.PlayClicked();
                    }
                    else
                    {
                        _soundManager.PlayLocked();
                    }
                }
            }
            else if (hit.transform.name == "NextLeague")
            {
                if (_calendarManager.isMatchDeclared == true)
                {
                    _soundManager.PlayClicked();
                }
                else
                {
                    _soundManager.PlayClicked();
                }
            }
            else if (hit.transform.name == "QuestButton" &&
                this.isQuestUnlock == true)
            {
                 _soundManager.PlayClicked();
            }
			else if (hit.transform.name == "QuestOK")
			{
				_soundManager.PlayClicked();
			}
			else if (hit.transform.name == "QuestClose")
			{
				_soundManager.PlayClicked();
			}
            else if (hit.transform.name == "LancerSpearmanButton")
            {
                 _soundManager.PlayClicked();
            }
		}
    }

    #endregion

    #region PauseTime

    /// <summary>
    /// Only the touch path calls this, after it opens the manage-unit panel.
    /// </summary>
    private void PauseTime ()
    {
        Time.timeScale = 0;
    }

    #endregion
    
    #region ResumeTime
    
    private void ResumeTime()
    {
        Time.timeScale = 1;
    }
    
    #endregion
	
    #region DragMap
	
	/// <summary>
	/// Both screen positions are converted through the main camera, and their world difference is
	/// added to the map's press-time position. For example, a start of (0.1, 0), an offset of (0.3,
	/// 0.5) and a cap of (0.3, 0.46) give (0.4, 0.5), which is clamped to (0.3, 0.46). The z offset
	/// is added unclamped.
	/// </summary>
	private void DragMap () 
	{
		Vector3 Current 	= Camera.main.ScreenToWorldPoint(current_position) - Camera.main.ScreenToWorldPoint(hit_position);
		Vector3 position 	= camera_position + Current;
		
		
		if      (position.x < -mapCapVary.x) position.x = -mapCapVary.x;
		else if (position.x > mapCapVary.x) position.x 	= mapCapVary.x;
		
		if      (position.y < -mapCapVary.y) position.y = -mapCapVary.y;
		else if (position.y > mapCapVary.y) position.y 	= mapCapVary.y;
		
		mapTransform.position 	= position;
		
		// Keeps the collider's center pushed to z -100 while dragging; the release in
		// MouseSelection resets it to 0.
		mapCollider.center = new Vector3 (mapCollider.center.x, mapCollider.center.y, -100);
	}
    
    #endregion
	
    #region StartBattle
    
	/// <summary>
	/// A call with exactly two arguments binds here, because C# prefers the overload that needs no
	/// default values filled in. It forwards a background id of 0.
	/// </summary>
	public void StartBattle(int iBtlType = 0, int iBtlDays = 0)
	{
        StartBattle(iBtlType, iBtlDays, 0);
	}
    
    /// <summary>
    /// Writes the battle type and days, picks and stores the background id, then saves lobby
    /// character slot data, each unit, and the upgrade choices. It then clears the pause flag,
    /// restores the time scale, and finally asks SaveLoadManager to save the temp data.
    /// </summary>
    private void PrepareToStartBattle(int iBtlType, int iBtlDays, int iBgId)
    {
        string gameSlot = _prefsName.GetGameSlot();
        
        PreviewLabs.PlayerPrefs.SetInt(_prefsName.BattleType(), iBtlType);        
        PreviewLabs.PlayerPrefs.SetInt(_prefsName.BattleDays(), iBtlDays);       
        
        int battleBgId      = 0;

        // Background ids per battle type. League follows the league (0 to 3 map to the same id), and
        // any other league leaves 0. Quest, Siege and Dungeon take the id the caller
        // passes. Dragon and unknown types keep 0.
        switch (iBtlType)
        {
            case (int) BattleType.League: 
                if (_leagueManager.league == 0)
                {
                    battleBgId      = 0;
                }
                else if (_leagueManager.league == 1)
                {
                    battleBgId      = 1;
                }
                else if (_leagueManager.league == 2)
                {
                    battleBgId      = 2;
                }
                else if (_leagueManager.league == 3)
                {
                    battleBgId      = 3;
                }
                break;
                
            case (int) BattleType.Quest: 
                battleBgId      = iBgId;
                break;
                
            case (int) BattleType.Siege: 
                battleBgId      = iBgId;
                break;
                
            // Lancer, King and Battlethon use fixed ids and ignore iBgId.
            case (int) BattleType.Lancer: 
                battleBgId      = 6;
                break;
                
            case (int) BattleType.Dragon: 
                break;
                
            case (int) BattleType.King: 
                battleBgId      = 3;
                break;
                
            case (int) BattleType.Dungeon: 
                battleBgId      = iBgId;
                break;
            
            case (int) BattleType.Battlethon: 
                battleBgId      = 1;
                break;
        }

        PreviewLabs.PlayerPrefs.SetInt(_prefsName.BackgroundId(), battleBgId);
        
        // All of these writes happen before SaveLoadManager.SaveTempData at the end of this
        // method.
        this._lobbyCharControl.SaveSlotData();

        foreach (GameObject unit in this.units)
        {
            unit.GetComponent<LobbyUnitManager>().SaveData();
        }       
        
        this.GetUpgradeClassData();
        
        this.isPause    = false;
        
        Time.timeScale  = 1; 
        
        BaseManager<SaveLoadManager>.Instance.SaveTempData();
    }

    /// <summary>
    /// Starts the loading screen's closing animation and defers all saving until the animation
    /// reports it is done. Then PrepareToStartBattle runs, and CoroutineManager.Init is given the
    /// level load with the argument 2.
    /// </summary>
    public void StartBattle(int iBtlType = 0, int iBtlDays = 0, int iBgId = 0)
    {                        
        LoadingController.GetInstance().SetState( LoadingController.State.Closing );
        LoadingController.GetInstance().OnClosingAnimationDone += delegate(GameObject go) 
        {
            this.PrepareToStartBattle(iBtlType, iBtlDays, iBgId);
            
            Time.timeScale  = 1; 
            
            BaseManager<CoroutineManager>.Instance.Init(delegate () 
            {
                Application.LoadLevel ("InitTKL2");
            },2);
        };
	}
    
    #endregion
	
    #region GetUpgradeClassData
    
	/// <summary>
	/// For each of the five classes, this builds five slot values: 0 when neither option is
	/// selected, 1 when option A is selected, and 2 when option B is selected. A is checked first,
	/// so it wins if both are selected. Each class is stored as a '/'-joined string.
	/// </summary>
	private void GetUpgradeClassData ()
	{
		int[] 			knightTemp 	    = new int[5];
		int[] 			warriorTemp 	= new int[5];
		int[] 			thiefTemp 		= new int[5];
		int[] 			archerTemp 		= new int[5];
		int[] 			magicianTemp 	= new int[5];
		
		string 			knight 		    = string.Empty;
		string 			warrior 		= string.Empty;
		string 			thief 			= string.Empty;
		string 			archer 		    = string.Empty;
		string 			magician 		= string.Empty;
		
		_upgradeClassManager = UpgradeClassManager.GetInstance();
		
		#region knight
		
		if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.KNIGHT_SKILL_1_A)) knightTemp[0] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.KNIGHT_SKILL_1_B)) knightTemp[0] = 2;
		
		if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.KNIGHT_SKILL_2_A)) knightTemp[1] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.KNIGHT_SKILL_2_B)) knightTemp[1] = 2;
		
		if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.KNIGHT_SKILL_3_A)) knightTemp[2] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.KNIGHT_SKILL_3_B)) knightTemp[2] = 2;
		
		if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.KNIGHT_SKILL_4_A)) knightTemp[3] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.KNIGHT_SKILL_4_B)) knightTemp[3] = 2;
		
		if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.KNIGHT_SKILL_5_A)) knightTemp[4] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.KNIGHT_SKILL_5_B)) knightTemp[4] = 2;	
		
		#endregion
		
		#region warrior		
        
        if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.WARRIOR_SKILL_1_A)) warriorTemp[0] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.WARRIOR_SKILL_1_B)) warriorTemp[0] = 2;
		
		if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.WARRIOR_SKILL_2_A)) warriorTemp[1] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.WARRIOR_SKILL_2_B)) warriorTemp[1] = 2;
        
		if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.WARRIOR_SKILL_3_A)) warriorTemp[2] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.WARRIOR_SKILL_3_B)) warriorTemp[2] = 2;
        
		if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.WARRIOR_SKILL_4_A)) warriorTemp[3] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.WARRIOR_SKILL_4_B)) warriorTemp[3] = 2;
        
		if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.WARRIOR_SKILL_5_A)) warriorTemp[4] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.WARRIOR_SKILL_5_B)) warriorTemp[4] = 2;		
		
		#endregion
		
		#region thief		
        
        // The thief string is built from the ROGUE_SKILL entries.
        if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.ROGUE_SKILL_1_A)) thiefTemp[0] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.ROGUE_SKILL_1_B)) thiefTemp[0] = 2;	
        
		if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.ROGUE_SKILL_2_A)) thiefTemp[1] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.ROGUE_SKILL_2_B)) thiefTemp[1] = 2;	
        
		if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.ROGUE_SKILL_3_A)) thiefTemp[2] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.ROGUE_SKILL_3_B)) thiefTemp[2] = 2;	
        
		if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.ROGUE_SKILL_4_A)) thiefTemp[3] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.ROGUE_SKILL_4_B)) thiefTemp[3] = 2;	
        
		if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.ROGUE_SKILL_5_A)) thiefTemp[4] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.ROGUE_SKILL_5_B)) thiefTemp[4] = 2;
		
		#endregion
		
		#region archer		
        
        if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.ARCHER_SKILL_1_A)) archerTemp[0] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.ARCHER_SKILL_1_B)) archerTemp[0] = 2;
        
		if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.ARCHER_SKILL_2_A)) archerTemp[1] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.ARCHER_SKILL_2_B)) archerTemp[1] = 2;
        
		if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.ARCHER_SKILL_3_A)) archerTemp[2] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.ARCHER_SKILL_3_B)) archerTemp[2] = 2;
        
		if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.ARCHER_SKILL_4_A)) archerTemp[3] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.ARCHER_SKILL_4_B)) archerTemp[3] = 2;
        
		if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.ARCHER_SKILL_5_A)) archerTemp[4] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.ARCHER_SKILL_5_B)) archerTemp[4] = 2;
		
		#endregion
		
		#region magician		
        
        if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.MAGICIAN_SKILL_1_A)) magicianTemp[0] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.MAGICIAN_SKILL_1_B)) magicianTemp[0] = 2;	
        
		if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.MAGICIAN_SKILL_2_A)) magicianTemp[1] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.MAGICIAN_SKILL_2_B)) magicianTemp[1] = 2;
        
		if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.MAGICIAN_SKILL_3_A)) magicianTemp[2] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.MAGICIAN_SKILL_3_B)) magicianTemp[2] = 2;	
        
		if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.MAGICIAN_SKILL_4_A)) magicianTemp[3] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.MAGICIAN_SKILL_4_B)) magicianTemp[3] = 2;
        
		if 		(_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.MAGICIAN_SKILL_5_A)) magicianTemp[4] = 1;
		else if (_upgradeClassManager.IsUpgradeClassSelected(
            UpgradeClassManager.ClassUpgrade.MAGICIAN_SKILL_5_B)) magicianTemp[4] = 2;	
		
		#endregion
		
		// For example, a knight with A in slot 1 and B in slot 3 builds "1/0/2/0/0/" here.
		for (int i = 0; i < 5; i++)
		{
			knight 		= knight 	+ knightTemp[i].ToString() 	+ '/';
			warrior 	= warrior 	+ warriorTemp[i].ToString() + '/';
			thief 		= thief 	+ thiefTemp[i].ToString() 	+ '/';
			archer 		= archer 	+ archerTemp[i].ToString() 	+ '/';
			magician 	= magician 	+ magicianTemp[i].ToString()+ '/';
		}
		
		// Removing the last character drops the trailing '/', so the stored value becomes
		// "1/0/2/0/0".
		knight 	        = knight.Remove(knight.Length - 1);
		warrior 	    = warrior.Remove(warrior.Length - 1);
		thief 		    = thief.Remove(thief.Length - 1);
		archer 		    = archer.Remove(archer.Length - 1);
		magician 	    = magician.Remove(magician.Length - 1);
		
		PreviewLabs.PlayerPrefs.SetString(_prefsName.UpgradeKnight(), 	knight); 	
		PreviewLabs.PlayerPrefs.SetString(_prefsName.UpgradeWarrior(), 	warrior);
		PreviewLabs.PlayerPrefs.SetString(_prefsName.UpgradeThief(), 	thief); 
		PreviewLabs.PlayerPrefs.SetString(_prefsName.UpgradeArcher(), 	archer); 	
		PreviewLabs.PlayerPrefs.SetString(_prefsName.UpgradeMagician(), magician);
	}
    
    #endregion
    
    #region EnableTutorialSiege
    
    /// <summary>
    /// Update calls this while isTutorialSiegeEnable is true, and other code can also call it
    /// directly because it is public. It sets the map's TutorialTweening to Conquer, initialises it
    /// and runs it, then sets the calendar manager's tutorial object to Conquer and activates it.
    /// </summary>
    public void EnableTutorialSiege ()
    {    
        map.GetComponent<TutorialTweening>().tweeningType       = TweeningType.Conquer;
        map.GetComponent<TutorialTweening>().Initialization();
        map.GetComponent<TutorialTweening>().TweeningFunction();
        
        //tutorialManager
        tutorialManager = BaseManager<CalendarManager>.Instance.tutorialManager;
        tutorialManager.GetComponent<TutorialManager>().tutorialType = TutorialType.Conquer;
        tutorialManager.SetActive(true);
        
        // Clearing the flag stops Update from starting the tutorial again on the next frame.
        isTutorialSiegeEnable = false;
    }
    
    #endregion
    
    #region LobbyTempData
    
    #region save
    
    /// <summary>
    /// Stores the map's local position as three values with three decimals, joined by '/', under
    /// the temporary key. Initialization reads this back when temp data exists. This method is
    /// separate from the SaveLoadManager.SaveTempData call in PrepareToStartBattle.
    /// </summary>
    public void SaveTempData() 
	{
		string data 	= string.Empty;
        
        string[] mapLocation = new string[]
        {
            mapTransform.localPosition.x.ToString("F3"),    "/",
            mapTransform.localPosition.y.ToString("F3"),    "/",
            mapTransform.localPosition.z.ToString("F3")
        };
        
        data            = string.Concat(mapLocation);
        
        string gameSlot = this._prefsName.GetGameSlot();
        
        PreviewLabs.PlayerPrefs.SetString(this._prefsName.TempMapLocation(), data);
	}
    
    #endregion

		
    #region load
    
    /// <summary>
    /// Copies the temporary map location to the permanent key; Initialization reads the permanent
    /// key when no temp data exists.
    /// </summary>
    public void SaveTempDataIntoActualData()
    {
        PreviewLabs.PlayerPrefs.SetString(_prefsName.MapLocation(), 
        PreviewLabs.PlayerPrefs.GetString(_prefsName.TempMapLocation()));
    }    

    #endregion
	
	#endregion
    
    #region invokePanelManager
    
    /// <summary>
    /// Queues the panel through PanelManager with the block layer, just as the ManageUnitButton
    /// branch does directly.
    /// </summary>
    private void invokePanelManager(GameObject go, BlockLayer blockLayer)
    {
        BaseManager<PanelManager>.Instance.AddToPanelQueue(go, blockLayer);   
    }
    
    #endregion
    
    #region MenuDelegate
    
    private delegate void MenuDelegate ();
    
    #endregion
}
