/*
 * Runs a confirmation dialog for dismissing a unit. strLevel, strName and strClass must be set
 * before the object is enabled, because OnEnable dims the background at blockLayer and builds the
 * label from them. A mouse press on Yes, No or Exit plays a click. A release on Yes calls
 * UnitManagementManager.DismissUnit and then closes, while No or Exit only close. Closing dims
 * back to the first layer, clears the manager's disableButton flag and deactivates the dialog.
 */
using UnityEngine;

public class UnitDismissControl : MonoBehaviour {
    private SoundManager _soundManager = SoundManager.GetInstance();

    public GameObject cam;

    public string strLevel = string.Empty;
	public string strName = string.Empty;
	public string strClass = string.Empty;
	
    /// <summary>
    /// The layer dimmed while the dialog is open. CloseWindow always returns to BlockLayer.First.
    /// </summary>
    public BlockLayer blockLayer = BlockLayer.Second;

    private UILabel _labelUnitName;
    private UnitManagementManager _unitManagementManager;

    private Transform _transform;
    private Ray ray;

    void Awake () {
        _transform = transform;
        _labelUnitName = _transform.Find ("UnitName").GetComponent <UILabel>();
    }

    void OnEnable () {
        BaseManager <BlockInputControllerV2>.Instance.DimBackground(blockLayer);
        // Only name and class are upper-cased. For example, level "3", name "scout" and class
        // "archer" give "LV3. SCOUT (ARCHER)".
        _labelUnitName.text = "LV" + strLevel + ". " + strName.ToUpper() + " (" + strClass.ToUpper() + ")";
    }

    void Start () {
        // Fetched once in Start, which runs before the first Update, so it is set before any click
        // is handled.
        _unitManagementManager = UnitManagementManager.instance;
    }

    void Update () {
        MouseSelection ();
    }

    private void MouseSelection () {
        if (Input.GetMouseButtonDown(0)) {
            SoundControl();
        }
        if (Input.GetMouseButtonUp(0)) {
            CheckTouchPost(Input.mousePosition);
        }
    }

    private void CheckTouchPost (Vector3 touchPost) {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray) && Physics.Raycast(ray, out hit, 1500f)) {
            if (hit.transform.name == "Yes") {
                // The dismissal runs before CloseWindow deactivates the dialog.
                _unitManagementManager.DismissUnit();
                CloseWindow();
            }
            else if (hit.transform.name == "Exit" || hit.transform.name == "No") {
                CloseWindow ();
            }
        }
    }
    
    private void SoundControl () {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray) && Physics.Raycast(ray, out hit, 1500f)) {
            if (hit.transform.name == "Yes" || hit.transform.name == "Exit" || hit.transform.name == "No") {
                _soundManager.PlayClicked ();
            }
        }
    }
    
    public void CloseWindow () {
        BaseManager<BlockInputControllerV2>.Instance.DimBackground(BlockLayer.First);
        // Lets the management screen's buttons respond again once the dialog is gone.
        _unitManagementManager.disableButton = false;
        gameObject.SetActiveRecursively (false);
    }
}
