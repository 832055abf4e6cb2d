/*
 * Drives one class card, either a small card in the grid or the shared detail card. Whether the
 * object has a collider decides which role it has. Populate fills the name, avatar and class icon
 * from a UnitInfo, then raises OnPopulate so the detail side panels can fill themselves. Setting
 * CurrentState switches between the Enable and Disable child panels and raises the matching event.
 * Clicking an enabled grid card queues the detail panel and repopulates it with this card's unit.
 */
using UnityEngine;

public class ClassDBCardPanel : MonoBehaviour {
    public enum State {
        Enable,
        Disable
    }

    public UISprite avatar;
    public UISprite smallIcon;
    public UISprite bigIcon;
    public UILabel className;

    public GameObject enablePanel;
    public GameObject disablePanel;

    public ClassDBCardPanel cardDetailPanel;       //reference for class card detail panel
    public ClosePopup closePopup;
    /// <summary>
    /// Holds the unit from the last Populate call and stays null until then. It is passed on by
    /// OnEnableCard and to the detail panel on click.
    /// </summary>
    UnitInfo unitInfo;

    State _currenState;
    /// <summary>
    /// Every assignment re-applies the panels and raises the event, even if the value is unchanged.
    /// </summary>
    public State CurrentState {
        get { return _currenState; }
        set {
            _currenState = value;
            switch (_currenState) {
                case State.Enable:
                    enablePanel.SetActive(true);
                    disablePanel.SetActive(false);
                    if (OnEnableCard != null) OnEnableCard(unitInfo);
                    break;
                case State.Disable:
                    enablePanel.SetActive(false);
                    disablePanel.SetActive(true);
                    if (OnDisableCard != null) OnDisableCard();
                    break;
            }
        }
    }

    public event OnEnableCardEvent OnEnableCard;
    public event OnDisableCardEvent OnDisableCard;
    public event OnPopulateEvent OnPopulate;


    public float desiredSize = 0.5f;
    private SoundManager _soundManager = SoundManager.GetInstance();        //SFX
    UIAtlas atlas;

    /// <summary>
    /// Only the colliderless detail card listens for the popup closing, since it is the one whose
    /// atlas material is unloaded in OnClose.
    /// </summary>
    void Awake() {
        if (this.collider == null) {
            closePopup.OnClose += OnClose;
        }
    }

    void OnClose() {
        // Releases the material of the atlas picked by the last Populate. If the popup closes
        // before any Populate, atlas is still null.
        BaseManager<OptimizationManager>.Instance.UnloadMaterial(atlas.spriteMaterial);
    }

    void OnDestroy() {
        // Clearing the events drops every subscriber at once, so other panels that still
        // unsubscribe in their own OnDestroy find nothing left to remove.
        OnEnableCard = null;
        OnDisableCard = null;
        OnPopulate = null;

        if (this.collider == null) {
            closePopup.OnClose -= OnClose;
        }
    }

    /// <summary>
    /// Runs in the editor, fills the references by child names and takes the first child label as
    /// the class name. This relies on the prefab's hierarchy order.
    /// </summary>
    void Reset() {
        //Hierarchy references for sprite info cards
        //required for dynamic creation of cards
        UISprite[] sprites = GetComponentsInChildren<UISprite>(true);
        foreach (UISprite curSprite in sprites) {
            switch (curSprite.name) {
                case "Avatar":
                    avatar = curSprite;
                    break;
                case "ClassIcon":
                    bigIcon = curSprite;
                    break;
                case "SmallClassIcon":
                    smallIcon = curSprite;
                    break;
            }
        }

        className = GetComponentsInChildren<UILabel>(true)[0];

        enablePanel = transform.FindChild("Enable").gameObject;
        disablePanel = transform.FindChild("Disable").gameObject;

        // Each card finds the one detail card under the scene object "ClassDBDetail". For the
        // detail card itself, this finds itself.
        cardDetailPanel = GameObject.Find("ClassDBDetail").GetComponentInChildren<ClassDBCardPanel>();
    }

    /// <summary>
    /// populates the icons and names with dynamic information
    /// </summary>
    public void Populate(UnitInfo unitInfo) {
        this.unitInfo = unitInfo;
        // The small icon is hidden but still repositioned next to the name, so it lines up if it
        // is turned back on later.
        smallIcon.enabled = false;

        // Only clickable grid cards get a 115 line width, and the detail card keeps its own width.
        if (collider) {
            className.lineWidth = 115;
        }

        string displayName = unitInfo.displayName;
        className.text = displayName.ToUpper();

        smallIcon.cachedTransform.position = ClassAdvHelper.GetClassIconSpritePos(className, smallIcon);

        // Grid cards share the small avatars atlas loaded from Resources. The detail card uses the
        // atlas chosen for the unit's class.
        if (this.collider) {
            atlas = LoadAtlasFromResource();
        } else {
            atlas = ClassAdvHelper.GetAtlasBasedOnClass(unitInfo.currentClass);
        }

        avatar.atlas = atlas;
        avatar.spriteName = ClassAdvHelper.GetCharacterIconSpriteName(unitInfo.currentClass, CharacterIconState.Normal);
        // Pixel-perfect sizing is queued through CoroutineManager with an argument of 2 rather
        // than done at once.
        BaseManager<CoroutineManager>.Instance.Init(() => {
            avatar.MakePixelPerfect();
        }, 2);


        bigIcon.atlas = atlas;
        bigIcon.spriteName = ClassAdvHelper.GetClassIconSpriteName(unitInfo.currentClass, ClassIconState.Idle);
        BaseManager<CoroutineManager>.Instance.Init(() => {
            bigIcon.MakePixelPerfect();
        }, 2);


        // Raised last, after this card's own widgets are filled.
        if (OnPopulate != null) {
            OnPopulate(unitInfo);
        }
    }

    UIAtlas LoadAtlasFromResource() {
        UIAtlas atlas = (UIAtlas)Resources.Load("Atlas/SmallAvatarsAtlas", typeof(UIAtlas));

        // Loads the atlas texture through OptimizationManager under the same path and puts it on
        // the atlas material before returning the atlas.
        atlas.spriteMaterial.mainTexture = BaseManager<OptimizationManager>.Instance.Load("Atlas/SmallAvatarsAtlas");

        return atlas;
    }

    void OnClick() {
        // Checks current state of panel
        // and calls corresponding event associated with the state
        if (CurrentState == State.Enable && cardDetailPanel != null) {
            // The detail card's parent is queued on the second block layer before the detail card
            // is filled with this card's unit.
            BaseManager<PanelManager>.Instance.AddToPanelQueue(cardDetailPanel.transform.parent.gameObject, BlockLayer.Second);
            cardDetailPanel.Populate(unitInfo);
        }
    }

    //////////////////////////////////////////////////////
    // Audio
    //////////////////////////////////////////////////////

    /// <summary>
    /// Plays sound effect when pressed
    /// </summary>
    /// <param name="isTrue"></param>
    protected void OnPress(bool isTrue) {
        // Plays only on press down and not on release.
        if (isTrue) {
            _soundManager.PlayClicked();
        }
    }

    public delegate void OnEnableCardEvent(UnitInfo unitInfo);
    public delegate void OnDisableCardEvent();
    public delegate void OnPopulateEvent(UnitInfo unitInfo);
}
