/*
 * Runs a paged roster window in which each page fills up to seven existing "UnitManager" rows with
 * unit stats, a to-battle toggle, profile and dismiss buttons, plus page-indicator sprites. Each
 * OnEnable rebuilds from PlayerManager.playerUnits and the lobby's unit slots: it counts unlocked
 * and occupied slots, computes the page count, spawns indicators, positions the rows once and
 * fills page one. Clicks are resolved by raycasts that match collider names, with a sound on press
 * and the action on release. Battle toggles update PlayerManager and the occupied-slot count.
 * Dismissal opens a confirmation panel first and is completed by DismissUnit. CloseWindow resets
 * the counters and deactivates the object a few frames later, so the next enable starts from zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UnitManagementManager : MonoBehaviour {
	public UnityEngine.Transform 	pageIndicator;
	public GameObject			pageParent;
	public GameObject			trainingProfile;
	public GameObject			unitDismiss;
	/// <summary>
	/// Y position of the first row; each later row sits unitMngHeight lower.
	/// </summary>
	public float				postY;
	public float				unitMngHeight;
	/// <summary>
	/// Only incremented by SlotAvailabilityChecking and zeroed by CloseWindow, so a correct count
	/// depends on CloseWindow having run before the next enable.
	/// </summary>
	public int					totalSlot;
	public int					occupiedSlot;
	public GameObject			lobbyMenu;
	public GameObject			lobbyUnitParent;
	/// <summary>
	/// While true, Update ignores the mouse; profile and dismiss set it, and it is not cleared in
	/// this class.
	/// </summary>
	public bool					disableButton = false;
	public BlockLayer			blockLayer;

	public string pageSprite = string.Empty;
	public string currentPageSprite = string.Empty;
	public string battleDeselectSprite = string.Empty;
	public string battleDeselectSpriteRO = string.Empty;
	public string battleSelectSprite = string.Empty;
	public string battleSelectSpriteRO = string.Empty;

	private Transform					_transform;
	private float 						tempPostY;
	private List<Unit> 					unitList = new List<Unit>();
	private List<Transform>				unitMgrList = new List<Transform>();
	private List<Transform>				pageList = new List<Transform>();
	private int							currentPage = 1;
	public int							maxPages = 1;
	/// <summary>
	/// Rows per page for InitializePage; the other methods use a literal 7, so the two must match.
	/// </summary>
	private int							divider = 7;
	private UILabel						_labelName, _labelClass, _labelNameBar, _labelLevel;
	private UILabel						_labelStrength, _labelStamina, _labelIntelligence, _labelAgility;
	private UILabel						_labelSalary;
	private UILabel						_labelSlot;
	private UISprite					_sprite;
	private UISprite					_spriteBattle;
	private UISprite					_spritePage;
	private UIImageButton				_imageButton;
	private GameObject[] 				units;
	private int							maxUnit;
	private int							unitNum;
	private List<Unit>					battleUnitList = new List<Unit>();
	/// <summary>
	/// These three values hold the unit chosen for dismissal between DismissConfirmation and
	/// DismissUnit.
	/// </summary>
	private int							iDismissid = -1;
	private bool						bDismissinBattle = false;
	private int							iDimissPkId = -1;
	private LobbyMenuControl			_lobbyMenuControl;
	private TrainingSpriteEnum			_trainingSpriteEnum = TrainingSpriteEnum.GetInstance();
	
	private SoundManager				_soundManager = SoundManager.GetInstance();
	/// <summary>
	/// Offscreen position where the profile spends its first frames before moving to its desired
	/// position.
	/// </summary>
	private Vector3						v3RenderingPosition = new Vector3(-1800f , 0f , 0f);	
	private Vector3						v3ActualPosition = new Vector3(0f , 0f , 0f);	
	
	public static UnitManagementManager instance;

	private void Awake()
	{
		instance = this;
	}

	private void OnDestroy()
	{
		instance = null;
	}

	/// <summary>
	/// Every enable reinitializes; LobbyMenuControl.instance must already exist.
	/// </summary>
	void OnEnable () {
		this._transform = transform;
		this._lobbyMenuControl = LobbyMenuControl.instance;
		this.units = this._lobbyMenuControl.units;
		this.Initialization();
	}

	void Update () {
		if (!this.disableButton) {
			MouseSelection();
		}
		// Each frame, rows past maxUnit are put back into the same state LoadUnitList gives them.
		// unitMgrList must hold at least seven rows or this indexing throws.
		for (int j = 0; j < 7; j++) {
			if (j >= maxUnit) {
				unitMgrList[j].gameObject.SetActiveRecursively(true);
				unitMgrList[j].Find("Details").gameObject.SetActiveRecursively(false);
			}
		}
	}

	void Initialization () {
		// Slots are counted first, pages second and rows positioned once, then page one is filled;
		// LoadUnitList needs maxPages and unitMgrList ready.
		unitList = new List<Unit>();
		this.tempPostY = this.postY;
		this.unitList = PlayerManager.playerUnits;
		this.SlotAvailabilityChecking();
		this.InitializePage();
		// Rows are positioned only on the first enable, because unitMgrList survives CloseWindow.
		if (this.unitMgrList.Count == 0) {
			this.InstantiateUnitMng();
		}
		this.LoadUnitList(currentPage);
	}

	void SlotAvailabilityChecking () {
		this._labelSlot = this._transform.Find("TitleBar").Find("LabelSlotAvailability").Find("Label").GetComponent<UILabel>();
		bool bLocked = false;
		bool bEmpty = false;
		// Only unlocked slots count. With five slots, two locked and two of the other three
		// filled, the label reads "2/3".
		foreach (GameObject go in this.units) {
			bLocked = go.GetComponent<LobbyUnitManager>().isLock;
			if (!bLocked) {
				this.totalSlot++;
				bEmpty = go.GetComponent<LobbyUnitManager>().isEmpty;
				if (!bEmpty) {
					this.occupiedSlot++;
				}
			}
		}
		this.UpdateSlotAvailability();
	}

	void UpdateSlotAvailability () {
		this._labelSlot.text = occupiedSlot.ToString() + "/" + totalSlot.ToString();
	}

	/// <summary>
	/// Takes direct children named "UnitManager" in hierarchy order and stacks them at z -50. With
	/// postY 100 and height 60, the rows land at 100, 40, -20 and so on.
	/// </summary>
	void InstantiateUnitMng () {
		foreach (Transform page in this.transform) {
			if (page.gameObject.name == "UnitManager") {
				unitMgrList.Add(page);
				page.localPosition = new Vector3(0f , tempPostY , -50f);
				tempPostY -=  unitMngHeight;
			}
		}
	}

	/// <summary>
	/// This is ceiling division with at least one page: 3 units give 1 page, 7 give 1, 8 give 2 and
	/// 14 give 2. With no units, maxPages keeps its previous value.
	/// </summary>
	void InitializePage () {
		int pages = 0;
		int rows = 0;
		if (unitList.Count > 0) {
			pages = (int)unitList.Count / this.divider;
			if (pages == 0) {
				maxPages = 1;
			} else {
				rows = (int)unitList.Count % this.divider;
				if (rows == 0) {
					maxPages = pages;					
				} else {
					maxPages = 1 + pages;
				}	
			}
		}
		this.InstantiatePageIndicator();
		this.currentPage = 1;
	}

	void InstantiatePageIndicator () {
		float xOffset = 0f;
		float Xvalue = 0f;
		Xvalue = pageIndicator.localScale.x + 10f;
		this.pageList.Clear();
		// Centres the row of indicators on zero. With a spacing of 30, four pages start at -45
		// (-45, -15, 15, 45). Three pages start at -30, using integer maxPages/2. A single page
		// stays at 0.
		if (maxPages > 1) {			
			float ColPostY = 0f;
			float ColPostX = 0f;
			ColPostY = this.maxPages/2;
			ColPostX = (float)this.maxPages%2;
			if (ColPostX == 0f) {
				xOffset = -((Xvalue/2) * (this.maxPages-1));
			} else {
				xOffset = -(Xvalue * ColPostY);
			}
		}		

		for (int x = 0; x < maxPages; x++) {
			// Each clone is reparented and shifted 198 right and 39 down. Only the first takes
			// currentPageSprite, while the rest keep the prefab's sprite.
			Transform PgIndicator = Instantiate(pageIndicator , new Vector3(xOffset , 0 , 0) , _transform.rotation) as Transform;
			PgIndicator.parent = this.pageParent.transform;
			PgIndicator.localPosition = new Vector3(xOffset + 198f , -39 , 0);
			this._spritePage = PgIndicator.GetComponent<UISprite>();
			if (x == 0) {
				this._spritePage.spriteName = this.currentPageSprite;
			}			
			this._spritePage.MakePixelPerfect();
			this.pageList.Add(PgIndicator);
			xOffset += Xvalue;
		}
	}	

	public void LoadUnitList (int pgNum) {
		// The last page shows the remainder: 17 units over 3 pages gives 17 - 14 = 3 rows on page
		// 3. Every other page gets 7.
		if (pgNum == maxPages) {
			maxUnit = unitList.Count - ((maxPages - 1) * 7);
		} else {
			maxUnit = 7;
		}
		this.battleUnitList = PlayerManager.playerBattleUnits;
		for (int i = 0; i < 7; i++) {
			if (i < maxUnit) {
				_sprite = unitMgrList[i].Find("Details").Find("Logo").GetComponent<UISprite>();
				_imageButton = unitMgrList[i].Find("Details").Find("ToBattle").GetComponent<UIImageButton>();
				_spriteBattle = unitMgrList[i].Find("Details").Find("ToBattle").Find("Background").GetComponent<UISprite>();
				_labelName = unitMgrList[i].Find("Details").Find("Name").GetComponent<UILabel>();
				_labelLevel = unitMgrList[i].Find("Details").Find("Level").GetComponent<UILabel>();
				_labelStrength = unitMgrList[i].Find("Details").Find("Stats/Strength").GetComponent<UILabel>();
				_labelStamina = unitMgrList[i].Find("Details").Find("Stats/Stamina").GetComponent<UILabel>();				
				_labelIntelligence = unitMgrList[i].Find("Details").Find("Stats/Intelligence").GetComponent<UILabel>();
				_labelAgility = unitMgrList[i].Find("Details").Find("Stats/Agility").GetComponent<UILabel>();
				// Maps a row to its index in unitList, for example row 2 of page 3 becomes 2 + 14
				// = 16.
				this.unitNum = i + ((pgNum - 1) * 7);
				int pkId = 0;
				pkId = unitList[unitNum].PkId;
				unitMgrList[i].GetComponent<RecruitmentUnitManager>().pkId = pkId;
				unitMgrList[i].GetComponent<RecruitmentUnitManager>().unitId = unitNum;
				unitMgrList[i].GetComponent<RecruitmentUnitManager>().strLevel = unitList[unitNum].Level.ToString();
				unitMgrList[i].GetComponent<RecruitmentUnitManager>().strName = unitList[unitNum].UnitName;
				unitMgrList[i].GetComponent<RecruitmentUnitManager>().strClass = unitList[unitNum].Name;
				// Check if unit has been selected for battle
				for (int j = 0; j < this.battleUnitList.Count; j++) {
					if (this.battleUnitList[j].PkId == pkId) {
						this._imageButton.hoverSprite = this.battleSelectSpriteRO;
						this._imageButton.normalSprite  = this._spriteBattle.spriteName = this.battleSelectSprite;
						this._spriteBattle.alpha = 1f;
						this._spriteBattle.MakePixelPerfect();
						unitMgrList[i].GetComponent<RecruitmentUnitManager>().inBattle = true;
						break;
					} else {
						unitMgrList[i].GetComponent<RecruitmentUnitManager>().inBattle = false;
						this._spriteBattle.alpha = 0f;
						this._spriteBattle.MakePixelPerfect();
					}
				}
				// UpdateProfie writes into the sprite and labels just looked up for this row, so
				// it must follow those lookups.
				this.UpdateProfie(unitNum);
				unitMgrList[i].gameObject.SetActiveRecursively(true);
			} else {
				// Rows past the remainder stay active, but their Details child is hidden so the
				// slot appears empty.
				unitMgrList[i].gameObject.SetActiveRecursively(true);
				unitMgrList[i].Find("Details").gameObject.SetActiveRecursively(false);
			}
		}
	}

	void UpdateProfie (int j) {
		// Class icons are indexed by the unit's Id, not its position in the list.
		this._sprite.spriteName = _trainingSpriteEnum.ClassIcon[unitList[j].Id];
		this._sprite.MakePixelPerfect();
		this._labelName.text = unitList[j].UnitName;
		this._labelLevel.text = unitList[j].Level.ToString();
		this._labelStrength.text = unitList[j].Strength.ToString();
		this._labelStamina.text = unitList[j].Stamina.ToString();
		this._labelIntelligence.text = unitList[j].Intelligence.ToString();
		this._labelAgility.text = unitList[j].Agility.ToString();
	}

	/// <summary>
	/// Takes a 1-based page number and highlights the matching indicator; pageList must hold
	/// maxPages entries.
	/// </summary>
	void UpdatePage (int j) {
		j--;
		for (int i = 0; i < maxPages; i++) {
			if (i == j) {
				this._spritePage = this.pageList[i].GetComponent<UISprite>();
				this._spritePage.spriteName = this.currentPageSprite;
				this._spritePage.MakePixelPerfect();
			} else {
				this._spritePage = this.pageList[i].GetComponent<UISprite>();
				this._spritePage.spriteName = this.pageSprite;
				this._spritePage.MakePixelPerfect();
			}
		}
	}

	private Ray ray;

	void MouseSelection() {
		if (Input.GetMouseButtonDown(0)) {
			this.SoundControl();
		}
		if (Input.GetMouseButtonUp(0)) {			
			this.CheckTouchPost(Input.mousePosition);
		}			
	}

	void CheckTouchPost(Vector3 touchPost) {
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		// The first raycast only tests for any hit; the second, limited to 1500 units, fetches the
		// hit itself.
		if (Physics.Raycast(ray)) {
			if (Physics.Raycast(ray, out hit, 1500f)) {
				if (hit.transform.name == "Profile") {
					bool bInBattle = false;
					int iPkId = 0;
					int iUnitId = 0;
					// Buttons sit two levels below the row that carries RecruitmentUnitManager.
					bInBattle = hit.transform.parent.parent.GetComponent<RecruitmentUnitManager>().inBattle;
					iPkId = hit.transform.parent.parent.GetComponent<RecruitmentUnitManager>().pkId;
					iUnitId = hit.transform.parent.parent.GetComponent<RecruitmentUnitManager>().unitId;
					this.EnableProfile(iPkId, bInBattle, iUnitId);
					this.disableButton = true;					
				} else if (hit.transform.name == "ToBattle") {
					bool bInBattle = false;
					int iPkId = 0;
					int iUnitId = 0;
					bInBattle = hit.transform.parent.parent.GetComponent<RecruitmentUnitManager>().inBattle;
					iPkId = hit.transform.parent.parent.GetComponent<RecruitmentUnitManager>().pkId;
					iUnitId = hit.transform.parent.parent.GetComponent<RecruitmentUnitManager>().unitId;
					// At least one unit must remain in battle and the total may not exceed
					// totalSlot, so at 1/3 a removal is ignored and at 3/3 an addition is ignored.
					if (bInBattle) {
						if (this.occupiedSlot > 1) {
							this.RemoveUnitFromBattle(hit.transform , bInBattle , iPkId);
						}						
					} else {
						if (this.occupiedSlot < this.totalSlot) {
							this.AddUnitToBattle(hit.transform , bInBattle , iUnitId);
						}
					}
				} else if (hit.transform.name == "Dismiss") {
					// The last remaining unit can't be dismissed, and neither can the only unit in
					// battle.
					if (this.unitList.Count > 1) {
						this.bDismissinBattle = hit.transform.parent.parent.GetComponent<RecruitmentUnitManager>().inBattle;
						if (bDismissinBattle && this.occupiedSlot == 1) {
							return;
						}						
						this.unitDismiss.GetComponent<UnitDismissControl>().strLevel = hit.transform.parent.parent.GetComponent<RecruitmentUnitManager>().strLevel;
						this.unitDismiss.GetComponent<UnitDismissControl>().strName = hit.transform.parent.parent.GetComponent<RecruitmentUnitManager>().strName;
						this.unitDismiss.GetComponent<UnitDismissControl>().strClass = hit.transform.parent.parent.GetComponent<RecruitmentUnitManager>().strClass;
						this.iDimissPkId = hit.transform.parent.parent.GetComponent<RecruitmentUnitManager>().pkId;
						this.iDismissid = hit.transform.parent.parent.GetComponent<RecruitmentUnitManager>().unitId;
						this.DismissConfirmation();
					}
				} else if (hit.transform.name == "Next") {
					// Next wraps from the last page to the first; Previous below wraps from the
					// first to the last.
					if (this.maxPages > 1) {
						if (this.currentPage != this.maxPages) {
							this.currentPage++;
						} else {
							this.currentPage = 1;
						}
						this.LoadUnitList(this.currentPage);
						this.UpdatePage(currentPage);
					}
				} else if (hit.transform.name == "Previous") {
					if (this.maxPages > 1) {
						if (this.currentPage != 1) {
							this.currentPage--;
						} else {
							this.currentPage = this.maxPages;
						}
						this.LoadUnitList(this.currentPage);
						this.UpdatePage(currentPage);
					}
				} else if (hit.transform.name == "Exit") {
					Time.timeScale = 1f;
					BaseManager<BlockInputControllerV2>.Instance.BackToNormal();
					this.CloseWindow();
				}
			}
		}
	}

	/// <summary>
	/// Uses the same conditions as CheckTouchPost on press, so the locked sound plays exactly where
	/// the release would be refused.
	/// </summary>
	void SoundControl() {
		this.ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(this.ray)) {
			if (Physics.Raycast(this.ray, out hit, 1500f)) {
				if (hit.transform.name == "Profile") {
					this._soundManager.PlayClicked();
				} else if (hit.transform.name == "ToBattle") {
					bool bInBattle = false;
					bInBattle = hit.transform.parent.parent.GetComponent<RecruitmentUnitManager>().inBattle;
					if (bInBattle) {
						if (this.occupiedSlot > 1) {
							this._soundManager.PlayClicked();
						} else {
							this._soundManager.PlayLocked();
						}						
					} else {
						if (this.occupiedSlot < this.totalSlot) {
							this._soundManager.PlayClicked();
						} else {
							this._soundManager.PlayLocked();
						}
					}					
				} else if (hit.transform.name == "Dismiss") {
					if (this.unitList.Count > 1) {
						this.bDismissinBattle = hit.transform.parent.parent.GetComponent<RecruitmentUnitManager>().inBattle;
						if (bDismissinBattle && this.occupiedSlot == 1) {
							this._soundManager.PlayLocked();
						} else {
							this._soundManager.PlayClicked();
						}
					} else {
						this._soundManager.PlayLocked();
					}
				} else if (hit.transform.name == "Next" || hit.transform.name == "Previous"|| hit.transform.name == "Exit") {
					this._soundManager.PlayClicked();
				}
			}
		}
	}

	private void EnableProfile(int iPkId , bool inBattle , int iUnitId) {
		// When no lobby unit has this pkId, TrainingManager.unit keeps its previous value.
		for (int i = 0; i < this.units.Length; i++) {
			int pkId = 0;
			pkId = this.units[i].GetComponent<LobbyUnitManager>().pkId;
			if (iPkId == pkId) {
				this.trainingProfile.GetComponent<TrainingManager>().unit = this.units[i];
				break;
			}
		}

		this.trainingProfile.GetComponent<TrainingManager>().isFromManagement = true;
		this.trainingProfile.GetComponent<TrainingManager>().isInBattle = inBattle;
		this.trainingProfile.GetComponent<TrainingManager>().unitData = this.unitList[iUnitId];
		this.trainingProfile.GetComponent<TrainingManager>().iCurPageUnitMgmt = currentPage;
		this.trainingProfile.GetComponent<TrainingManager>().Start();
		this.trainingProfile.GetComponent<TrainingManager>().Initialization();

		v3ActualPosition = this.trainingProfile.GetComponent<InitPosition>().desiredPosition;
		this.trainingProfile.transform.localPosition = this.v3RenderingPosition;
		this.trainingProfile.SetActive(true);

		// The coroutine is started by name, so it must keep this exact method name.
		StartCoroutine("WaitGameObjectActivation");
		this.CloseWindow();
	}

	/// <summary>
	/// CloseWindow's deactivation lands at the end of the second frame, after this coroutine's
	/// second-frame move. A shorter delay there would halt this coroutine, because deactivating an
	/// object stops its coroutines.
	/// </summary>
	private IEnumerator WaitGameObjectActivation () {
		yield return null;
		yield return null;
		trainingProfile.transform.localPosition = v3ActualPosition;
	}

	/// <summary>
	/// Registers the unit with PlayerManager, marks the row, shows the selected sprite, counts the
	/// slot and refreshes the lobby characters.
	/// </summary>
	private void AddUnitToBattle (Transform trsfrm , bool inBtl , int iUnitId) {
		BaseManager<PlayerManager>.Instance.AddBattleUnit(this.unitList[iUnitId]);
		trsfrm.parent.parent.GetComponent<RecruitmentUnitManager>().inBattle = true;
		this._imageButton = trsfrm.GetComponent<UIImageButton>();
		this._spriteBattle = trsfrm.Find("Background").GetComponent<UISprite>();
		this._spriteBattle.alpha = 1f;
		this._spriteBattle.MakePixelPerfect();
		this.occupiedSlot++;
		this.UpdateSlotAvailability();
		this.lobbyUnitParent.GetComponent<LobbyCharControl>().CharacterInitialization(true , false);
	}

	/// <summary>
	/// Removes the unit by pkId, whereas AddUnitToBattle works by list index.
	/// </summary>
	private void RemoveUnitFromBattle (Transform trsfrm , bool inBtl , int ipkid) {
		trsfrm.parent.parent.GetComponent<RecruitmentUnitManager>().inBattle = false;
		BaseManager<PlayerManager>.Instance.RemoveBattleUnit(ipkid);
		this.lobbyUnitParent.GetComponent<LobbyCharControl>().CharacterInitialization(true , false);
		this._imageButton = trsfrm.GetComponent<UIImageButton>();
		this._spriteBattle = trsfrm.Find("Background").GetComponent<UISprite>();
		this._spriteBattle.alpha = 0f;
		this._spriteBattle.MakePixelPerfect();
		this.occupiedSlot--;
		this.UpdateSlotAvailability();
	}

	private void DismissConfirmation () {
		// Blocks roster clicks while the confirmation panel is open.
		this.disableButton = true;
		this.unitDismiss.SetActiveRecursively(true);
	}

	public void DismissUnit () {
		// iDismissid is the unit's index in the whole list, not its row. When the remainder then
		// becomes zero, one page has vanished: going from 15 units on page 3 to 14 moves to page
		// 2, and maxPages becomes 2.
		this.unitList.RemoveAt(this.iDismissid);
		int rows = 0;
		rows = this.unitList.Count % 7;
		if (rows == 0) {
			if (this.currentPage == this.maxPages) {
				this.currentPage--;
			}
			// Destroy is deferred, but InstantiatePageIndicator clears pageList, so the rebuilt
			// indicators are tracked apart from the old ones.
			foreach (Transform item in this.pageParent.transform) {
				if (item.gameObject.name == "PageIndicator(Clone)") {
					Destroy(item.gameObject);
				}
			}
			this.maxPages--;
			this.InstantiatePageIndicator();
			this.UpdatePage(this.currentPage);
		}
		LoadUnitList(currentPage);
		PlayerManager.playerUnits = this.unitList;
		// Uses the pkId captured at confirmation, and frees the slot only if the unit was in
		// battle.
		if (bDismissinBattle) {
			BaseManager<PlayerManager>.Instance.RemoveBattleUnit(this.iDimissPkId);
			this.occupiedSlot--;
			this.UpdateSlotAvailability();
			this.lobbyUnitParent.GetComponent<LobbyCharControl>().CharacterInitialization(true , false);
		}		
	}

	/// <summary>
	/// May still return null when no instance exists in the scene.
	/// </summary>
	public static UnitManagementManager GetInstance() {
		if (!instance) {
			instance = FindObjectOfType(typeof (UnitManagementManager)) as UnitManagementManager;
		}
		return instance;
	}

	void PauseTime () {
		Time.timeScale = 0;
	}

	public void CloseWindow () {
		// Indicators and counters are cleared so the next enable recounts from zero. unitMgrList
		// is kept, so rows are not repositioned.
		foreach (Transform item in this.pageParent.transform) {
			if (item.gameObject.name == "PageIndicator(Clone)") {
				Destroy(item.gameObject);
			}
		}
		this.pageList.Clear();
		this.tempPostY = this.postY;
		this.maxUnit = 0;
		this.totalSlot = 0;
		this.occupiedSlot = 0;
		this.unitNum = 0;
		StartCoroutine(this.SetActiveDelay());
	}

	/// <summary>
	/// Waits two frames and an end of frame before deactivating, giving pending coroutines such as
	/// WaitGameObjectActivation time to finish.
	/// </summary>
	IEnumerator SetActiveDelay()
	{
		yield return null;
		yield return null;
		yield return new WaitForEndOfFrame();
		gameObject.SetActive(false);
	}
}
