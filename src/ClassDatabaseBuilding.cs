using UnityEngine;

public class ClassDatabaseBuilding : MonoBehaviour {

    /// <summary>
    /// Values index ClassDBBuildingSprite directly: 0 is enabled and 1 is disabled.
    /// </summary>
    private enum ClassDBBuldingState {
        Enable = 0,
        Disable = 1
    }

    public UISlicedSprite _sprite;

    private int iTotalCapturedSiege = 0;            //total count of captured sieges

    private GameObject tutorialManager;             //reference to the tutorial manager

    private bool readyToEnable; 

    void Awake()
    {
        BaseManager<ObjectFactoryManager>.Instance.OnFinishSpawnCard += OnFinishSpawnCard;
    }

    void OnDestroy() {
        if (BaseManager<ObjectFactoryManager>.Instance != null) {
            BaseManager<ObjectFactoryManager>.Instance.OnFinishSpawnCard -= OnFinishSpawnCard;
        }
        if (BaseManager<SaveLoadManager>.Instance != null)
            BaseManager<SaveLoadManager>.Instance.OnInit -= OnInit;
    }

    void OnFinishSpawnCard(ObjectFactoryManager ofm) {
        // The collider is applied only once card spawning finishes, which keeps the building from
        // being clicked earlier.
        collider.enabled = readyToEnable;
    }

    /// <summary>
    /// Subscribing in Start lets SaveLoadManager exist before OnInit is hooked.
    /// </summary>
    void Start()
    {
        BaseManager<SaveLoadManager>.Instance.OnInit += OnInit;
    }

    /// <summary>
    /// Initialize the building
    /// </summary>
    void OnInit(GameObject go, bool isTemp)
    {
        //get the amount of idle buildings
        iTotalCapturedSiege = TklEventsManager.GetInstance().GetIdleBuildingsCount(TklEvent.EventState.IDLE);

        //if three or more, enable
        if(iTotalCapturedSiege >= 3)
        {
            //play tutorial if not yet play
            if (!TutorialDataManager.GetInstance().isTutorialClassDBShown)
                EnableClassDBTutorial();
            // This runs whether or not the tutorial was started.
            BuildingControl(ClassDBBuldingState.Enable);            
        }
        //else disable
        else           
            BuildingControl(ClassDBBuldingState.Disable);            
    }

    /// <summary>
    /// Enable class db building
    /// </summary>
    /// <param name="state">enable or disable</param>
    void BuildingControl(ClassDBBuldingState state)
    {
        // The flag is only stored here. The collider picks it up on the next OnFinishSpawnCard.
        readyToEnable = state == ClassDBBuldingState.Enable;
        //set sprite of the building
        _sprite.spriteName =
            TrainingSpriteEnum.GetInstance().ClassDBBuildingSprite[(int)state];
        _sprite.MakePixelPerfect();
    }

    /// <summary>
    /// Enables class db tutorial
    /// </summary>
    void EnableClassDBTutorial()
    {
        // The time scale is locked while the tutorial plays. The shown flag is set at once, so the
        // tutorial starts only once even if OnInit fires again.
        LoadingController.GetInstance().lockTimeScale = true;

        TutorialDataManager.GetInstance().isTutorialClassDBShown = true;
        MapTweeningManager.GetInstance().AssignTweeniningObject(gameObject);
        tutorialManager = BaseManager<CalendarManager>.Instance.tutorialManager;
        tutorialManager.GetComponent<TutorialManager>().tutorialType = TutorialType.ClassDB;
        tutorialManager.SetActive(true);
    }

}
