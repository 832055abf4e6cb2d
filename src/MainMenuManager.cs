/*
 * Drives a three-slot save menu with music and sound toggles, and starts the chosen game. It also
 * runs a reduced path when the same component sits in the lobby scene. Awake and Start set up
 * audio state and textures, and Initialization then chooses between resuming a slot and showing
 * the menu. Each frame, a raycast from the mouse finds the clicked object by name: the click sound
 * plays on press and the action runs on release. Slot clicks either open the difficulty panel or
 * play a closing animation whose callback loads the lobby scene. The static data string carries
 * the chosen slot name across that scene load, so the lobby instance can call LoadGame for it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Manages the main menu
/// </summary>
public class MainMenuManager : MonoBehaviour
{
    public GameObject cam;
    public GameObject startGame;
    public GameObject gameSlot;
    /// <summary>
    /// One parent per slot, in slot order. AssignChildObject finds the Details, DeleteSlotN and
    /// GameSlotN objects among their direct children.
    /// </summary>
    public GameObject[] individualGameSlot;
    public GameObject loadingPage;
    public GameObject menu;
    public GameObject topBar;
    public GameObject music;
    public GameObject sfx;
    public GameObject copyrightText;
    public Material material;
    public Material[] atlasMaterial;
    public BlockLayer blockLayer;
    public GameObject difficultyPanel;
    public GameObject background;
    public GameObject closeButtonGO;
    public GenericConfirmDialog dialog;
    public GameObject loadingController;
    /// <summary>
    /// Used only by CheckTouchPost; SoundControl raycasts against every layer.
    /// </summary>
    public LayerMask layerMask; // NOTE: Filter for raycast
    
    /// <summary>
    /// One SlotState value per slot, stored as an int: 1 is occupied, 0 is empty and -1 marks a
    /// slot deleted through the confirm dialog in this session.
    /// </summary>
    private int[] isSlotOccupied = new int[3];
    /// <summary>
    /// Must match the three-slot arrays and the names ending in 1 to 3 that the click and child
    /// lookups test for.
    /// </summary>
    private int totalSlot = 3;
    private GameObject[] details;
    private GameObject[] delete;

    private GameObject[] year, month, week, day;
    private GameObject[] achievement;

    private GameObject[] gameSlotChild;
    private bool isMusicOn = true;
    private bool isSFXOn = true;

    /// <summary>
    /// Zero-based slot index. Clicks on GameSlotN and DeleteSlotN set it, and it is also written to
    /// PlayerPrefs under GameSlot().
    /// </summary>
    private int currentSlot = 0;
    /// <summary>
    /// Read from PlayerPrefs; any value above 0 in the lobby scene makes Initialization resume
    /// currentSlot directly.
    /// </summary>
    private int isBackFromBattle = 0;

    /// <summary>
    /// Indexed by the SlotState value, so Empty (0) picks the first name and Occupied (1) the
    /// second.
    /// </summary>
    private readonly string[] slotSprite = { "ui_mainmenu_slot_new", "ui_mainmenu_slot_save" };
    /// <summary>
    /// Indexed by the toggle state: 0 when off, 1 when on.
    /// </summary>
    private readonly string[] musicSprite = { "ui_mainmenu_sound_bgm_off", "ui_mainmenu_sound_bgm_on" };
    private readonly string[] sfxSprite = { "ui_mainmenu_sound_sfx_off", "ui_mainmenu_sound_sfx_on" };

    private PrefsName _prefsName = new PrefsName();
    private SoundManager _soundManager = SoundManager.GetInstance();

    private UILabel _labelYear;
    private UILabel _labelMonth;
    private UILabel _labelWeek;
    private UILabel _labelDay;
    private UILabel _labelAchievement;
    private UIImageButton _imageBtnGameSlot;
    private UISprite _spriteGameSlot;
    private UISprite _spriteMusic;
    private UISprite _spriteSFX;

    private Ray ray;
    private RaycastHit hit;

    public static MainMenuManager instance;

    /// <summary>
    /// Static, so it survives scene loads. It holds "GameSlot1" to "GameSlot3" while a slot is
    /// chosen, and the lobby's Initialization reads it to pick the slot to load.
    /// </summary>
    public static string data = string.Empty;

    public enum MenuState
    {
        /// <summary>
        /// Default value of currentState, so the first ChangeMenuState call to any other state
        /// always runs its tweens.
        /// </summary>
        Idle,
        StartGame,
        GameSlot,
        Difficulty
    }

    public enum SlotState
    {
        /// <summary>
        /// Makes InitializeSlotAvailability skip the slot, so a stored occupied flag can't bring
        /// back a slot the player just confirmed for deletion.
        /// </summary>
        ForceEmpty = -1,
        Empty = 0,
        Occupied = 1
    }

    private MenuState currentState;

    void Awake()
    {
        // In the lobby scene, none of the menu arrays or sprites are set up and instance stays
        // unassigned.
        if (Application.loadedLevelName.ToLower() == TrainingSpriteEnum.GetInstance().GetLobbySceneName().ToLower())
        {
            return;
        }

        instance = this;

        details = new GameObject[totalSlot];
        delete = new GameObject[totalSlot];
        year = new GameObject[totalSlot];
        month = new GameObject[totalSlot];
        week = new GameObject[totalSlot];
        day = new GameObject[totalSlot];
        achievement = new GameObject[totalSlot];
        gameSlotChild = new GameObject[totalSlot];

        _spriteMusic = music.GetComponent<UISprite>();
        _spriteSFX = sfx.GetComponent<UISprite>();

        // A stored 0 means off; any other value means on.
        isMusicOn = GenericSoundControl.GetInstance().GetAudio(AudioButton.Type.Music) == 0 ? false : true;
        isSFXOn = GenericSoundControl.GetInstance().GetAudio(AudioButton.Type.Sound) == 0 ? false : true;

        // Applies the loaded flags at once so the category volumes and button sprites match them
        // before the first frame.
        MusicSpriteControl();
        SFXSpriteControl();
    }

    private void OnDestroy()
    {
        // Clears instance as well, so the static never points at a destroyed menu.
        OptimizationManager.OnDestroyUnloadMaterial(material);
        instance = null;
    }

    void Start()
    {
        // The lobby path skips the atlas loading and goes straight to Initialization.
        if (Application.loadedLevelName.ToLower() == TrainingSpriteEnum.GetInstance().GetLobbySceneName())
        {
            Initialization();
            return;
        }

        Texture2D texture2D = BaseManager<OptimizationManager>.Instance.Load("Atlas/MainMenuAtlas");
        material.mainTexture = texture2D;

        // Add to the materials that are suppose to be disposed
        if (loadedMaterials == null)
        {
            loadedMaterials = new List<Material>();
        }
        // Registering the material lets LoadGame unload its texture when a game starts. The
        // Contains check keeps a repeated Start from adding it twice.
        if (!loadedMaterials.Contains(material))
        {
            loadedMaterials.Add(material);
        }

        foreach (Material mat in atlasMaterial)
        {
            mat.mainTexture = (Texture2D)Resources.Load("Atlas/" + mat.name, typeof(Texture2D));
            Texture tempTexture = mat.mainTexture;
            Resources.UnloadAsset(tempTexture);
            mat.mainTexture = null;
        }

        Initialization();
    }

    private void OnClosingAnimationDone(GameObject go)
    {
        // Unsubscribes first, so the handler runs once per LoadToNextLevel even if the controller
        // raises the event again.
        LoadingController.GetInstance().OnClosingAnimationDone -= OnClosingAnimationDone;

        // Scene loading is deferred through CoroutineManager with an argument of 2. The device
        // build loads "OptimizedLobby" and the editor build loads "Lobby".
        BaseManager<CoroutineManager>.Instance.Init(() =>
        {
            Application.LoadLevel(TrainingSpriteEnum.GetInstance().isBuildForDevice ? "OptimizedLobby" : "Lobby");
        }, 2);
    }

    void Initialization()
    {
        // Refreshes the slot-related pref names before GameSlot() and BackFromBattle() are used as
        // keys below.
        _prefsName.GetGameSlot();
        currentSlot = PreviewLabs.PlayerPrefs.GetInt(_prefsName.GameSlot());
        isBackFromBattle = PreviewLabs.PlayerPrefs.GetInt(_prefsName.BackFromBattle());

        // Returning from battle has priority over data: the slot saved in prefs is loaded straight
        // away.
        if (isBackFromBattle > 0 && Application.loadedLevelName.ToLower() == TrainingSpriteEnum.GetInstance().GetLobbySceneName())
        {
            LoadGame(currentSlot, false);
        }
        else
        {
            // A non-empty data value means the menu chose a slot before the scene changed. An
            // unknown value matches no case and does nothing.
            if (data != string.Empty)
            {
                switch (data)
                {
                    case "GameSlot1":
                        LoadGame(0, false);
                        break;
                    case "GameSlot2":
                        LoadGame(1, false);
                        break;
                    case "GameSlot3":
                        LoadGame(2, false);
                        break;
                }
            }
            else if (Application.loadedLevelName.ToLower() == TrainingSpriteEnum.GetInstance().GetLobbySceneName())
            {
                // In the lobby with nothing to resume, static save data is cleared and the
                // temp-data flag is reset.
                BaseManager<SaveLoadManager>.Instance.ClearStatic();
                PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempDataExist(), 0);
            }
            else
            {
                // Menu scene: the tweens start first, then the child lookups and slot flags that
                // SlotUIControl and the click branches depend on are filled in. Clearing data last
                // keeps a stale slot name from steering later clicks.
                ChangeMenuState(MenuState.StartGame);

                AssignChildObject();
                InitializeSlotAvailability();
                PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempDataExist(), 0);
                data = string.Empty;
            }
        }
    }

    /// <summary>
    /// Only direct children are searched. Delete and game-slot buttons are stored by the digit in
    /// their names, not by the parent they sit under, while Details is stored by the parent's
    /// index.
    /// </summary>
    private void AssignChildObject()
    {
        for (int iTime = 0; iTime < totalSlot; iTime++)
        {
            foreach (Transform child in individualGameSlot[iTime].transform)
            {
                if (child.gameObject.name == "Details")
                {
                    details[iTime] = child.gameObject;
                }

                if (child.gameObject.name == "DeleteSlot1")
                {
                    delete[0] = child.gameObject;
                }
                else if (child.gameObject.name == "DeleteSlot2")
                {
                    delete[1] = child.gameObject;
                }
                else if (child.gameObject.name == "DeleteSlot3")
                {
                    delete[2] = child.gameObject;
                }

                if (child.gameObject.name == "GameSlot1")
                {
                    gameSlotChild[0] = child.gameObject;
                }
                else if (child.gameObject.name == "GameSlot2")
                {
                    gameSlotChild[1] = child.gameObject;
                }
                else if (child.gameObject.name == "GameSlot3")
                {
                    gameSlotChild[2] = child.gameObject;
                }
            }
        }

        // Needs every details entry filled by the loop above; a slot parent without a Details
        // child leaves a null that this loop can't iterate.
        for (int iTime = 0; iTime < totalSlot; iTime++)
        {
            foreach (Transform child in details[iTime].transform)
            {
                if (child.gameObject.name == "Year")
                {
                    year[iTime] = child.gameObject;
                }
                else if (child.gameObject.name == "Month")
                {
                    month[iTime] = child.gameObject;
                }
                else if (child.gameObject.name == "Week")
                {
                    week[iTime] = child.gameObject;
                }
                else if (child.gameObject.name == "Day")
                {
                    day[iTime] = child.gameObject;
                }
                else if (child.gameObject.name == "Achievement")
                {
                    achievement[iTime] = child.gameObject;
                }
            }
        }
    }

    void InitializeSlotAvailability()
    {
        for (int iTime = 0; iTime < totalSlot; iTime++)
        {
            // A slot set to ForceEmpty keeps that value for the rest of this component's life,
            // whatever PlayerPrefs holds.
            if (isSlotOccupied[iTime] == (int)SlotState.ForceEmpty)
            {
                continue;
            }

            // 0: empty; 1: occupied;
            isSlotOccupied[iTime] = PreviewLabs.PlayerPrefs.GetInt(_prefsName.IndividualSlotOccupied() + iTime.ToString());
        }
    }

    void Update()
    {
        MouseSelection();
    }

    void MouseSelection()
    {
        // The action runs on release and the click sound on press, so sound and action each do
        // their own raycast.
        if (Input.GetMouseButtonUp(0))
        {
            CheckTouchPost(Input.mousePosition);
        }
        if (Input.GetMouseButtonDown(0))
        {
            SoundControl();
        }
    }

    void CheckTouchPost(Vector3 touchPost)
    {
        // The ray is built from Input.mousePosition directly.
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        // Only the first collider within 1500 units on layerMask counts. If that collider is named
        // "Dim", no branch below runs.
        if (Physics.Raycast(ray, out hit, 1500f, layerMask))
        {
            if (hit.transform.name != "Dim")
            {
                if (hit.transform.name == "StartGame")
                {
                    ChangeMenuState(MenuState.GameSlot);
                    SlotUIControl();

                    // Clears any slot left from an earlier visit to the difficulty panel, so the
                    // slot branches below follow only direct hits until a new slot is chosen.
                    data = string.Empty;
                }
                else if (hit.transform.name == "Music")
                {
                    isMusicOn = !isMusicOn;

                    MusicSpriteControl();
                    GenericSoundControl.GetInstance().SetAudio(AudioButton.Type.Music, isMusicOn ? 1 : 0);
                }
                else if (hit.transform.name == "SFX")
                {
                    isSFXOn = !isSFXOn;

                    SFXSpriteControl();
                    GenericSoundControl.GetInstance().SetAudio(AudioButton.Type.Sound, isSFXOn ? 1 : 0);
                }
                else if (hit.transform.name == "Close")
                {
                    // Close also leaves the difficulty panel, so the slot chosen for it is let go;
                    // this branch comes before the slot branches, which follow 'data'.
                    data = string.Empty;
                    ChangeMenuState(MenuState.StartGame);
                }
                else if (hit.transform.name == "GameSlot1" || data == "GameSlot1")
                {
                    currentSlot = 0;
                    PreviewLabs.PlayerPrefs.SetInt(_prefsName.GameSlot(), currentSlot);

                    // In the menu scene the slot is remembered in data. In the lobby it is loaded
                    // at once and data is cleared.
                    if (Application.loadedLevelName.ToLower() != TrainingSpriteEnum.GetInstance().GetLobbySceneName())
                    {
                        data = "GameSlot1";

                        // Empty and ForceEmpty slots both go to the difficulty panel; only an
                        // occupied slot skips it and leaves the scene.
                        if (isSlotOccupied[0] != (int)SlotState.Occupied)
                        {
                            ChangeMenuState(MenuState.Difficulty);
                        }
                        else
                        {
                            LoadToNextLevel();
                        }
                    }
                    else
                    {
                        CheckSlotAvailability();
                        data = string.Empty;
                    }
                }
                else if (hit.transform.name == "GameSlot2" || data == "GameSlot2")
                {
                    currentSlot = 1;
                    PreviewLabs.PlayerPrefs.SetInt(_prefsName.GameSlot(), currentSlot);

                    if (Application.loadedLevelName.ToLower() != TrainingSpriteEnum.GetInstance().GetLobbySceneName())
                    {
                        data = "GameSlot2";

                        if (isSlotOccupied[1] != (int)SlotState.Occupied)
                        {
                            ChangeMenuState(MenuState.Difficulty);
                        }
                        else
                        {
                            LoadToNextLevel();
                        }
                    }
                    else
                    {
                        CheckSlotAvailability();
                        data = string.Empty;
                    }
                }
                else if (hit.transform.name == "GameSlot3" || data == "GameSlot3")
                {
                    currentSlot = 2;
                    PreviewLabs.PlayerPrefs.SetInt(_prefsName.GameSlot(), currentSlot);

                    if (Application.loadedLevelName.ToLower() != TrainingSpriteEnum.GetInstance().GetLobbySceneName())
                    {
                        data = "GameSlot3";

                        if (isSlotOccupied[2] != (int)SlotState.Occupied)
                        {
                            ChangeMenuState(MenuState.Difficulty);
                        }
                        else
                        {
                            LoadToNextLevel();  
                        }
                    }
                    else
                    {
                        CheckSlotAvailability();
                        data = string.Empty;
                    }
                }
                else if (hit.transform.name == "DeleteSlot1")
                {
                    currentSlot = 0;
                    DeleteSlotRecord();
                }
                else if (hit.transform.name == "DeleteSlot2")
                {
                    currentSlot = 1;
                    DeleteSlotRecord();
                }
                else if (hit.transform.name == "DeleteSlot3")
                {
                    currentSlot = 2;
                    DeleteSlotRecord();
                }

            }
        }
    }

    /// <summary>
    /// Only starts the transition: saves the audio flags, shows the loading controller and waits
    /// for its closing animation. OnClosingAnimationDone then loads the lobby.
    /// </summary>
    private void LoadToNextLevel()
    {
        SaveMusicSFXDataIntoGameSlot();

        loadingController.SetActive(true);
        LoadingController.GetInstance().SetState(LoadingController.State.StartMenuClosing);
        LoadingController.GetInstance().OnClosingAnimationDone += OnClosingAnimationDone;
    }

    private void SoundControl()
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        // This raycast uses no layer mask, so it can hit colliders that CheckTouchPost would skip.
        if (Physics.Raycast(ray, out hit, 1500f))
        {
            if (hit.transform.name == "StartGame" ||
                hit.transform.name == "GameSlot1" ||
                hit.transform.name == "GameSlot2" ||
                hit.transform.name == "GameSlot3" ||
                hit.transform.name == "Close" ||
                hit.transform.name == "DeleteSlot1" ||
                hit.transform.name == "DeleteSlot2" ||
                hit.transform.name == "DeleteSlot3" ||
                hit.transform.name == "Music" ||
                hit.transform.name == "SFX")
            {
                _soundManager.PlayClicked();
            }
        }
    }

    /// <summary>
    /// Eases out and ignores timeScale, so it runs even when the game is paused.
    /// </summary>
    private void TweenPos(GameObject go, float duration, Vector3 to, float delay)
    {
        TweenPosition tP = TweenPosition.Begin(go, duration, to);
        tP.method = UITweener.Method.EaseOut;
        tP.ignoreTimeScale = true;
        tP.delay = delay;
        tP.Play(true);
    }

    private void TweenA(GameObject go, float duration, float to, float delay, UITweener.OnFinished onFinished = null)
    {
        TweenAlpha tA = TweenAlpha.Begin(go, duration, to);
        tA.onFinished = onFinished;
        tA.method = UITweener.Method.EaseOut;
        tA.ignoreTimeScale = true;
        tA.UpdateDelay(delay);
    }

    public void ChangeMenuState(MenuState menuState)
    {
        // Asking for the current state does nothing, so repeated clicks don't restart the tweens.
        if (currentState == menuState)
        {
            return;
        }

        switch (menuState)
        {
            case MenuState.StartGame:
                {
                    TweenA(copyrightText, 0.3f, 0f, 0f, delegate(UITweener uiTweener)
                    {
                        TweenPos(startGame, 0.5f, new Vector3(0f, -280f, -10f), 0.8f);
                        TweenA(startGame, 0.5f, 1f, 0.8f);

                        TweenPos(gameSlot, 0.5f, new Vector3(0f, -550f, -10f), 0.4f);
                        TweenA(gameSlot, 0.5f, 0f, 0.4f);

                        TweenPos(difficultyPanel, 0.3f, new Vector3(0f, -553f, -10f), 0f);
                        TweenA(difficultyPanel, 0.3f, 0f, 0f);

                        TweenPos(background, 0.5f, new Vector3(-272f, -385f, -5f), 0.6f);
                        TweenA(background, 0.5f, 0f, 0.6f);

                        TweenPos(closeButtonGO, 0.5f, new Vector3(112f, -125f, -10f), 0f);
                        TweenA(closeButtonGO, 0.5f, 0f, 0f);

                        TweenA(copyrightText, 0.3f, 1f, 1f);

                    });
                }
                break;
            case MenuState.GameSlot:
                {
                    TweenA(copyrightText, 0.3f, 0f, 0f, delegate(UITweener uiTweener)
                    {
                        TweenPos(startGame, 0.5f, new Vector3(0f, -564f, -10f), 0f);
                        TweenA(startGame, 0.5f, 0f, 0f);

                        TweenPos(gameSlot, 0.5f, new Vector3(0f, -252f, -10f), 0.6f);
                        TweenA(gameSlot, 0.5f, 1f, 0f);

                        TweenPos(difficultyPanel, 0.5f, new Vector3(0f, -553f, -10f), 0f);
                        TweenA(difficultyPanel, 0.5f, 1f, 0f);

                        TweenPos(background, 0.5f, new Vector3(-272f, -119f, -10f), 0.4f);
                        TweenA(background, 0.5f, 1f, 0f);

                        TweenPos(closeButtonGO, 0.5f, new Vector3(112f, -90f, -10f), 0.8f);
                        TweenA(closeButtonGO, 0.5f, 1f, 0.8f);

                        TweenA(copyrightText, 0.3f, 1f, 1f);

                    });
                    // Refreshes the slot buttons right away, without waiting for the tween
                    // callback.
                    SlotUIControl();
                }
                break;
            case MenuState.Difficulty:
                {
                    TweenA(copyrightText, 0.3f, 0f, 0f, 
                        delegate(UITweener uiTweener)
                    {
                        TweenPos(startGame, 0.5f, new Vector3(0f, -564f, -10f), 0f);
                        TweenA(startGame, 0.5f, 0f, 0f);

                        TweenPos(gameSlot, 0.5f, new Vector3(0f, -550f, -10f), 0f);
                        TweenA(gameSlot, 0.5f, 0f, 0f);

                        TweenPos(difficultyPanel, 0.5f, new Vector3(0f, -251f, -10f), 0f);
                        TweenA(difficultyPanel, 0.5f, 1f, 0f);

                        TweenPos(background, 0.5f, new Vector3(-272f, -119f, -10f), 0f);
                        TweenA(background, 0.5f, 1f, 0f);

                        TweenPos(closeButtonGO, 0.5f, new Vector3(112f, -90f, -10f), 0.3f);
                        TweenA(closeButtonGO, 0.5f, 1f, 0.3f);

                        TweenA(copyrightText, 0.3f, 1f, 0.5f);

                    });
                }
                break;
        }

        currentState = menuState;
    }

    /// <summary>
    /// Needs AssignChildObject to have filled details, delete and gameSlotChild. Only a flag of
    /// exactly 1 counts as occupied here, so ForceEmpty slots get the empty look and have their
    /// details and delete button hidden.
    /// </summary>
    void SlotUIControl()
    {
        for (int iTime = 0; iTime < totalSlot; iTime++)
        {
            if (isSlotOccupied[iTime] == (int)SlotState.Occupied)
            {
                // Fills this slot's date and achievement labels before its button is switched to
                // the saved-slot sprite.
                LoadData(iTime);
	
                _imageBtnGameSlot = gameSlotChild[iTime].GetComponent<UIImageButton>();
                _spriteGameSlot = gameSlotChild[iTime].transform.Find("Background").GetComponent<UISprite>();

                _imageBtnGameSlot.normalSprite = _imageBtnGameSlot.hoverSprite =
                _imageBtnGameSlot.pressedSprite = _spriteGameSlot.spriteName = slotSprite[(int)SlotState.Occupied];
                _spriteGameSlot.MakePixelPerfect();
            }
            else
            {
                details[iTime].SetActiveRecursively(false);
                delete[iTime].SetActiveRecursively(false);

                _imageBtnGameSlot = gameSlotChild[iTime].GetComponent<UIImageButton>();
                _spriteGameSlot = gameSlotChild[iTime].transform.Find("Background").GetComponent<UISprite>();

                _imageBtnGameSlot.normalSprite = _imageBtnGameSlot.hoverSprite =
                    _imageBtnGameSlot.pressedSprite = _spriteGameSlot.spriteName = slotSprite[(int)SlotState.Empty];
                _spriteGameSlot.MakePixelPerfect();
            }
        }
    }

    /// <summary>
    /// Reads the date string stored for the slot under IndividualCurrentDate() plus the index,
    /// splits it on '/', and writes fields 0 to 3 to the year, month, week and day labels. Fields
    /// after the fourth are ignored, and an empty string leaves the labels unchanged.
    /// </summary>
    void LoadData(int iSlot)
    {
        _labelYear = year[iSlot].GetComponent<UILabel>();
        _labelMonth = month[iSlot].GetComponent<UILabel>();
        _labelWeek = week[iSlot].GetComponent<UILabel>();
        _labelDay = day[iSlot].GetComponent<UILabel>();
        _labelAchievement = achievement[iSlot].GetComponent<UILabel>();

        string tempString = string.Empty;
        int tempValue = 0;
        int temp2 = 0;
        int temp3 = 0;
        int temp4 = 0;

        string currentDate = string.Empty;
        string[] str;

        //temp split
        string currentDateInString = string.Empty;
        currentDateInString = _prefsName.IndividualCurrentDate() + iSlot.ToString();
        currentDate = PreviewLabs.PlayerPrefs.GetString(currentDateInString);

        if (currentDate != string.Empty)
        {
            str = currentDate.Split('/');

            for (int i = 0; i < str.Length; i++)
            {
                if (i == 0)
                {
                    tempString = str[i];
                    // Only the last character of the first field is kept. For example, "12"
                    // becomes "2", which is shown as "02"; a field of one character is kept as is.
                    tempString = tempString.Substring(Mathf.Max(0, tempString.Length - 1));
                    // int.Parse throws if a field isn't numeric, so the stored string must hold
                    // digits between the slashes.
                    tempValue = int.Parse(tempString);

                    if (tempValue < 10)
                    {
                        _labelYear.text = "0" + tempValue.ToString();
                    }
                    else
                    {
                        _labelYear.text = tempValue.ToString();
                    }
                }
                else if (i == 1)
                {
                    // Month and day values below 10 get a leading zero, for example 3 becomes "03"
                    // and 15 stays "15".
                    temp2 = int.Parse(str[i]);

                    if (temp2 < 10)
                    {
                        _labelMonth.text = "0" + temp2.ToString();
                    }
                    else
                    {
                        _labelMonth.text = temp2.ToString();
                    }
                }
                else if (i == 2)
                {
                    temp3 = int.Parse(str[i]);

                    _labelWeek.text = "0" + temp3.ToString();
                }
                else if (i == 3)
                {
                    temp4 = int.Parse(str[i]);

                    if (temp4 < 10)
                    {
                        _labelDay.text = "0" + temp4.ToString();
                    }
                    else
                    {
                        _labelDay.text = temp4.ToString();
                    }
                }
            }
        }

        // Load Achievement
        DifficultySetting ds = BaseManager<PlayerInfoManager>.Instance.GetDifficultySetting(iSlot);
        // The slot's difficulty setting is passed in before counting, then the label shows
        // achieved over total, for example "4/20".
        BaseManager<AchievementManager>.Instance.InsertData(ds);
        _labelAchievement.text = BaseManager<AchievementManager>.Instance.GetAchievedAchievementsCount(iSlot) + "/" + BaseManager<AchievementManager>.Instance.GetAchievements(true).Count;
    }

    void CheckSlotAvailability()
    {
        // Any positive flag resumes the slot. Empty (0) and ForceEmpty (-1) slots are started as
        // new games.
        if (isSlotOccupied[currentSlot] > 0)
        {
            LoadGame(currentSlot, false);
        }
        else
        {
            LoadGame(currentSlot, true);
        }
    }

    private List<Material> loadedMaterials;

    void LoadGame(int iSlot, bool isNewGame)
    {
        // Puts block input back to normal before the menu hides itself.
        BaseManager<BlockInputControllerV2>.Instance.BackToNormal();

        // Unloads the textures of every material that Start registered and empties the list, so a
        // second call unloads nothing.
        if (loadedMaterials != null)
        {
            foreach (Material material in loadedMaterials)
            {
                Resources.UnloadAsset(material.mainTexture);
                material.mainTexture = null;
            }
            loadedMaterials.Clear();
        }

        // Stores the slot and refreshes the pref names, so later reads of slot-specific keys use
        // this slot.
        PreviewLabs.PlayerPrefs.SetInt(_prefsName.GameSlot(), iSlot);
        _prefsName.GetGameSlot();

        loadingPage.SetActiveRecursively(true);
        BaseManager<SaveLoadManager>.Instance.isStartGame = true;
        // Deactivates this menu object and its children last, after the loading page is shown.
        gameObject.SetActiveRecursively(false);
    }

    void DeleteSlotRecord()
    {
        // The menu scene asks for confirmation; the lobby deletes the record at once and redraws
        // the slots.
        if (Application.loadedLevelName.ToLower() != TrainingSpriteEnum.GetInstance().GetLobbySceneName())
        {
            dialog.Populate("DELETE SAVED FILE",
                "Are you sure you want to delete the data in this slot?",
                OnClickYesButton,
                OnClickNoButton);

            // The dialog is shown through the panel queue on the first block layer; its buttons
            // call OnClickYesButton or OnClickNoButton.
            BaseManager<PanelManager>.Instance.AddToPanelQueue(dialog.gameObject, BlockLayer.First);
        }
        else
        {
            BaseManager<SaveLoadManager>.Instance.DeleteSlotSavedRecord(currentSlot);

            InitializeSlotAvailability();
            SlotUIControl();
        }
    }

    private void OnClickNoButton(GameObject go)
    {
        BaseManager<PanelManager>.Instance.ClosePanel();
    }

    private void OnClickYesButton(GameObject go)
    {
        // Queues the deletion by adding the slot index and ';' to SaveLoadManager.data. For
        // example, confirming slot 2 and then slot 3 appends "1;2;".
        SaveLoadManager.data = SaveLoadManager.data + currentSlot.ToString() + ";";

        // The flags are reloaded first and then the deleted slot is forced empty, so the reload
        // can't restore its occupied flag and the redraw shows it as empty.
        InitializeSlotAvailability();
        isSlotOccupied[currentSlot] = (int)SlotState.ForceEmpty;
        SlotUIControl();
        BaseManager<PanelManager>.Instance.ClosePanel();
    }

    void MusicSpriteControl()
    {
        // When music is on, the stored volume is reapplied; when off, the category is set to 0.
        // The sprite index follows the flag.
        float temp = GenericSoundControl.GetInstance().GetVolume(AudioButton.Type.Music.ToString());
        if (isMusicOn)
        {
            AudioController.SetCategoryVolume("Music", temp);
            _spriteMusic.spriteName = musicSprite[1];
        }
        else
        {
            AudioController.SetCategoryVolume("Music", 0f);
            _spriteMusic.spriteName = musicSprite[0];
        }

        _spriteMusic.MakePixelPerfect();
    }

    void SFXSpriteControl()
    {
        // Same pattern as MusicSpriteControl, applied to the "Sound" category and the SFX button.
        float temp = GenericSoundControl.GetInstance().GetVolume(AudioButton.Type.Sound.ToString());
        if (isSFXOn)
        {
            AudioController.SetCategoryVolume("Sound", temp);
            _spriteSFX.spriteName = sfxSprite[1];
        }
        else
        {
            AudioController.SetCategoryVolume("Sound", 0f);
            _spriteSFX.spriteName = sfxSprite[0];
        }

        _spriteSFX.MakePixelPerfect();
    }

    /// <summary>
    /// Writes both flags as 1 or 0. LoadToNextLevel calls this before it leaves the menu.
    /// </summary>
    public void SaveMusicSFXDataIntoGameSlot()
    {
        GenericSoundControl.GetInstance().SetAudio(AudioButton.Type.Music, isMusicOn ? 1 : 0);
        GenericSoundControl.GetInstance().SetAudio(AudioButton.Type.Sound, isSFXOn ? 1 : 0);
    }


}
