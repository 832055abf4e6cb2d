/*
 * Runs the recruitment window, in which the player picks one of four places (Village, Forest,
 * Mountain, City), each with its own cost and duration, and starts a search there. OnEnable loads
 * the window's atlas material and, during the tutorial, starts the arrow pointer. The first Update
 * after each opening reads the upgrade state to unlock places and takes a snapshot of the gold.
 * After that, every mouse press plays a click or locked sound, and every release raycasts into the
 * scene. A first release on a place highlights it, and a second release on the same place starts
 * the search if the gold covers the cost. Starting the search writes to RecruitmentControl's
 * static fields, deducts the gold and closes the window, which unloads the material, resets the
 * selection and hands the tutorial on.
 */
using UnityEngine;
using System.Collections.Generic;

public class RecruitmentManager : MonoBehaviour {
	/// <summary>
	/// A field initializer, so the instance is fetched when the component object is created, before
	/// Awake or OnEnable.
	/// </summary>
	private SoundManager _soundManager = SoundManager.GetInstance();

	public GameObject cam;
	public GameObject recruitment;
	/// <summary>
	/// Start reads only indices 1, 2 and 3, which must hold children named Forest, Mountain and
	/// City, each with a Background child.
	/// </summary>
	public GameObject[] places;
	/// <summary>
	/// Indexed by recruitmentPlace (0 Village, 1 Forest, 2 Mountain, 3 City), so it needs at least
	/// four entries. The same holds for recruitmentGold.
	/// </summary>
	public int[] recruitmentDays;
	public int[] recruitmentGold;
	public bool isForestUnlock, isMountainUnlock, isCityUnlock;
	
	public BlockLayer   blockLayer;

	private float selectedRecruitDays;
	private UILabel _label;
	private UISprite _sprite;
	private UISprite _lastSprite;
	private UIImageButton _imageButton;
	private UIImageButton _lastImageButton;
	private UIImageButton _imageButtonForest;
	private UIImageButton _imageButtonMountain;
	private UIImageButton _imageButtonCity;
	private UISprite _spriteForest;
	private UISprite _spriteMountain;
	private UISprite _spriteCity;

	private string[] forestSprite = new string[]{
		"ui_recruit_selection_unlocked_forest_idle",
		"ui_recruit_selection_unlocked_forest_selected"
	};
	private string[] mountainSprite = new string[]{
		"ui_recruit_selection_unlocked_mountain_idle",
		"ui_recruit_selection_unlocked_mountain_selected"
	};
	private string[] citySprite = new string[]{
		"ui_recruit_selection_unlocked_city_idle",
		"ui_recruit_selection_unlocked_city_selected"
	};

	private GameObject tutorialManager;
	
	/// <summary>
	/// -1 means nothing is selected. SpriteControl sets it to 0–3 and CloseWindow resets it.
	/// </summary>
	public int recruitmentPlace = -1;
	/// <summary>
	/// True makes the next Update run Initialization. CloseWindow sets it again, so each reopening
	/// refreshes the unlocks and the gold.
	/// </summary>
	private bool isInit = true;
	/// <summary>
	/// The normal sprite the highlighted button had before SpriteControl swapped it to hover, kept
	/// so it can be put back.
	/// </summary>
	private string lastNorSprt;
	
	private GoldManager _goldManager;
	/// <summary>
	/// A snapshot taken in Initialization and not refreshed while the window is open. Cost checks
	/// compare against this value.
	/// </summary>
	private int iGold;
	
	private List<Material> loadedMaterials;

	private GameObject tutorialPointer;
	private UpgradeFacilityManager _upgradeFacilityManager;
	void OnEnable () {
		// Load Atlas
		Material store_atlasMaterial = (Material)Resources.Load("Atlas/RecruitmentAtlas", typeof(Material));
		Texture atlas = BaseManager<OptimizationManager >.Instance .Load("Atlas/RecruitmentAtlas");
		store_atlasMaterial.mainTexture = atlas;
		
		if (loadedMaterials == null) {
			loadedMaterials = new List<Material >();
		}
		if (loadedMaterials.Contains(store_atlasMaterial) == false) {
			loadedMaterials.Add(store_atlasMaterial);
		}

		if (BaseManager<CalendarManager>.Instance.isTutorialOn) { 
			tutorialPointer = transform.Find ("TutorialPointer").gameObject;
			tutorialPointer.GetComponent <TutorialTweening>().tweeningType = TweeningType.RecruitmentArrowPointer;
			tutorialPointer.SetActive (true);
			tutorialPointer.GetComponent <TutorialTweening>().TweeningFunction ();
		}
	}
	
	private void Start () {
		_imageButtonForest = places [1].transform.Find("Forest").GetComponent<UIImageButton>();
		_imageButtonMountain = places [2].transform.Find("Mountain").GetComponent<UIImageButton>();
		_imageButtonCity = places [3].transform.Find("City").GetComponent<UIImageButton>();
		_spriteForest = places [1].transform.Find("Forest").Find("Background").GetComponent<UISprite>();
		_spriteMountain = places [2].transform.Find("Mountain").Find("Background").GetComponent<UISprite>();
		_spriteCity = places [3].transform.Find("City").Find("Background").GetComponent<UISprite>();
	}
	
	private void Update () {
		// Runs Initialization once per opening, then handles mouse input every frame.
		if (isInit) {				Initialization();		}		MouseSelection();	}
	
	private void Initialization () {
		_upgradeFacilityManager = UpgradeFacilityManager.GetInstance ();
		isForestUnlock = _upgradeFacilityManager.IsUpgradeActivated (UpgradeFacilityManager.UpgradeItem.ADMIN_1);
		isMountainUnlock = _upgradeFacilityManager.IsUpgradeActivated (UpgradeFacilityManager.UpgradeItem.ADMIN_1);
		isCityUnlock = _upgradeFacilityManager.IsUpgradeActivated (UpgradeFacilityManager.UpgradeItem.ADMIN_2);

		// Undoes the highlight left from the previous opening, since CloseWindow resets
		// recruitmentPlace but leaves the swapped sprite in place.
		if (_lastSprite) {			_lastSprite.spriteName = _lastImageButton.normalSprite = lastNorSprt;		}
		
		// Only unlocked places get the unlocked sprite names. Locked buttons keep whatever sprites
		// they were authored with.
		if (isForestUnlock) {
			_spriteForest.spriteName = _imageButtonForest.normalSprite = forestSprite [0];
			_imageButtonForest.hoverSprite = _imageButtonForest.pressedSprite = forestSprite [1];
		}
		if (isMountainUnlock) {
			_spriteMountain.spriteName = _imageButtonMountain.normalSprite = mountainSprite[0];
			_imageButtonMountain.hoverSprite = _imageButtonMountain.pressedSprite = mountainSprite[1];
		}
		if (isCityUnlock) {
			_spriteCity.spriteName = _imageButtonCity.normalSprite = citySprite[0];
			_imageButtonCity.hoverSprite = _imageButtonCity.pressedSprite = citySprite[1];
		}
		
		_goldManager = GoldManager.instance;
		iGold = GoldManager.Gold;
		
		isInit = false;
	}
	
	private void MouseSelection () {
		// Release performs the action and press only plays a sound. Each does its own raycast.
		if (Input.GetMouseButtonUp(0))				CheckTouchPost(Input.mousePosition);
		if (Input.GetMouseButtonDown(0))			SoundControl();
	}
	
	private Ray ray;
	private void CheckTouchPost (Vector3 touchPost) {
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray) && Physics.Raycast(ray, out hit, 1500f)) {
			if (hit.transform.name == "Village") {
				// Two-step selection. For example, with recruitmentGold[0] = 100 and iGold = 80,
				// the first click highlights Village and the second does nothing, while
				// SoundControl plays the locked sound. Locked places fall through the branches
				// silently.
				if (recruitmentPlace != 0)
					SpriteControl (hit.transform, 0);
				else if (recruitmentGold[recruitmentPlace] <= iGold)
					SearchUnit ();
			}
			else if (hit.transform.name == "Forest" && isForestUnlock) {
				if (recruitmentPlace != 1)
					SpriteControl (hit.transform, 1);
				else if (recruitmentGold[recruitmentPlace] <= iGold)
					SearchUnit ();
			}
			else if (hit.transform.name == "Mountain" && isMountainUnlock) {
				if (recruitmentPlace != 2)
					SpriteControl (hit.transform, 2);
				else if (recruitmentGold[recruitmentPlace] <= iGold)
					SearchUnit ();
			}
			else if (hit.transform.name == "City" && isCityUnlock) {
				if (recruitmentPlace != 3)
					SpriteControl (hit.transform, 3);
				else if (recruitmentGold[recruitmentPlace] <= iGold)
					SearchUnit ();
			}
			else if (hit.transform.name == "Exit" && !BaseManager <CalendarManager>.Instance .isTutorialOn) 
				CloseWindow();
		}
	}
	
	/// <summary>
	/// Repeats CheckTouchPost's branch order to predict the outcome. It plays the click sound when
	/// the release would select or recruit, and the locked sound when the place is locked or the
	/// gold is short.
	/// </summary>
	private void SoundControl () {
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray) && Physics.Raycast(ray, out hit, 1500f)) {
			if (hit.transform.name == "Village") {
				if (recruitmentPlace != 0)
					_soundManager.PlayClicked ();
				else if (recruitmentGold[recruitmentPlace] <= iGold)
					_soundManager.PlayClicked ();
				else
					_soundManager.PlayLocked ();
			}
			else if (hit.transform.name == "Forest") {
				if (!isForestUnlock)
					_soundManager.PlayLocked ();
				else if (recruitmentPlace != 1)
					_soundManager.PlayClicked ();
				else if (recruitmentGold[recruitmentPlace] <= iGold)
					_soundManager.PlayClicked ();
				else
					_soundManager.PlayLocked ();
			}
			else if (hit.transform.name == "Mountain") {
				if (!isMountainUnlock)
					_soundManager.PlayLocked ();
				else if (recruitmentPlace != 2)
					_soundManager.PlayClicked ();
				else if (recruitmentGold[recruitmentPlace] <= iGold)
					_soundManager.PlayClicked ();
				else
					_soundManager.PlayLocked ();
			}
			else if (hit.transform.name == "City") {
				if (!isCityUnlock)
					_soundManager.PlayLocked ();
				else if (recruitmentPlace != 3)
					_soundManager.PlayClicked ();
				else if (recruitmentGold[recruitmentPlace] <= iGold)
					_soundManager.PlayClicked ();
				else
					_soundManager.PlayLocked ();
			}
			else if (hit.transform.name == "Exit")
				_soundManager.PlayClicked ();
		}
	}
	
	private void SpriteControl (Transform trsfm, int recruitPlace) {
		recruitmentPlace = recruitPlace;
		// The integer day count becomes the float that SearchUnit passes on.
		if (recruitmentPlace >= 0)
			selectedRecruitDays = recruitmentDays [recruitPlace];
		
		// Change last stage sprite image to current sprite image
		if (_lastSprite)					_lastSprite.spriteName = _lastImageButton.normalSprite = lastNorSprt;
		_sprite = trsfm.Find ("Background").GetComponent <UISprite>();
		_imageButton = trsfm.GetComponent<UIImageButton>();
		
		// Records the new button and its original normal sprite. Its normal sprite is then set to
		// the hover one, so the highlight stays after the pointer leaves.
		_lastSprite = _sprite;
		_lastImageButton = _imageButton;
		lastNorSprt = _imageButton.normalSprite;
		
		_sprite.spriteName = _imageButton.hoverSprite;
		_imageButton.normalSprite = _imageButton.hoverSprite;
	}
	
	private void SearchUnit () {
		// The search is handed off through static fields. Both the remaining and the base days
		// start at the same value.
		RecruitmentControl.recruitmentDays = selectedRecruitDays;
		RecruitmentControl.baseRecruitmentDays = selectedRecruitDays;
		RecruitmentControl.recruitmentPlace = recruitmentPlace;
		RecruitmentControl.isSearching = true;
		
		if (BaseManager <CalendarManager>.Instance .isTutorialOn)
			RecruitmentControl.isGenTutorialUnits = true;
		
		// The cost is deducted through GoldManager, not from the iGold snapshot.
		_goldManager.DeductGold (recruitmentGold[recruitmentPlace]);
		CloseWindow ();
	}
	
	private void CloseWindow () {
		if (loadedMaterials != null) {
			foreach (Material loadedMaterial in loadedMaterials) {
				BaseManager<OptimizationManager >.Instance .UnloadMaterial (loadedMaterial);
			}
			loadedMaterials.Clear ();
		}
		// The last steps restore input blocking, reset the selection and set timeScale back to 1.
		BaseManager <BlockInputControllerV2>.Instance .BackToNormal ();
		
		isInit = true;
		recruitmentPlace = -1;
		Time.timeScale = 1f;
		
		// During the tutorial, stops the pointer tween and activates the tutorial manager at its
		// RecruitmentProgress step.
		if (BaseManager <CalendarManager>.Instance .isTutorialOn) {
			tutorialPointer.GetComponent <TutorialTweening>().CancelTween ();
			tutorialManager = BaseManager <CalendarManager>.Instance.tutorialManager;
			tutorialManager.GetComponent<TutorialManager>().tutorialType = TutorialType.RecruitmentProgress;
			tutorialManager.SetActive(true);
		}
		gameObject.SetActive (false);
	}
}
