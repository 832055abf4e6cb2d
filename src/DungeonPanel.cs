/*
 * A singleton panel that switches, for one dungeon, between an init/finished view and an exploring
 * view. The dungeon and siege being shown live in static fields: DungeonSiegeButton writes them
 * when a room is picked, and DungeonManager reads them after a battle. ShowInit applies its state
 * at once, while ShowExploring and ShowFinished pass their work to CoroutineManager. Each show
 * call queues this object with PanelManager, and each state change swaps which child panel is
 * active.
 */
using UnityEngine;
using System.Collections;

public class DungeonPanel : BaseManager<DungeonPanel>
{
    #region Event
    public delegate void OnInitEvent(DungeonInfo dungeonInfo);
    public event OnInitEvent OnInit;

    public delegate void OnFinishEvent(DungeonInfo dungeonInfo);
    public event OnFinishEvent OnFinish;
    #endregion
    
    #region Enum
    public enum PanelState
    {
        Init,
        Exploring,
        Finished
    }
    #endregion

    #region Public_Variable
    /// <summary>
    /// Static, so the selection is shared with the siege button and the manager, and it persists
    /// after this panel is destroyed.
    /// </summary>
    public static SiegeDataPrototype battleSiegeData;
    public static DungeonInfo dungeonInfo;
    public DungeonInitPanel initAndFinishedPanel;
    public DungeonExploringPanel exploringPanel;
    public UILabel dungeonHeaderTitle;
    #endregion

    #region Private_Variable
    private PanelState _currentState;
    #endregion

    #region Public_Property
    public PanelState CurrentState
    {
        get
        {
            return _currentState;
        }
        set
        {
            _currentState = value;
            GameObject initAndFinishPanelGO = initAndFinishedPanel.gameObject;
            GameObject exploringPanelGO = exploringPanel.gameObject;

            switch (_currentState)
            {
                case PanelState.Init:
                    // ApplyInitState may hand off to ShowFinished, whose work is deferred. The
                    // Init title and panel toggle below still run right away.
                    ApplyInitState();
                    dungeonHeaderTitle.text = "DUNGEON";
                    TogglePanels(initAndFinishPanelGO, exploringPanelGO);
                    break;
                case PanelState.Exploring:
                    // Reads the static dungeonInfo rather than any argument, so that field must be
                    // set before this state is chosen.
                    dungeonHeaderTitle.text = dungeonInfo.dungeonTitle.ToUpper();
                    TogglePanels(exploringPanelGO, initAndFinishPanelGO);
                    break;
                case PanelState.Finished:
                    dungeonHeaderTitle.text = "DUNGEON";
                    TogglePanels(initAndFinishPanelGO, exploringPanelGO);
                    break;
            }
        }
    }
    #endregion

    #region Unity_Callback
    void OnDestroy()
    {
        OnInit = null;
        OnFinish = null;
    }
    #endregion

    #region Private_Method

    private void ApplyInitState()
    {
        int count = DungeonManager.Instance.GetDungeonProgressFor(dungeonInfo.mapType);
        // A fully explored dungeon goes straight to the finished view, and the init view is not
        // populated.
        if (count == dungeonInfo.roomNumber)
        {
            ShowFinished(dungeonInfo);
            return;
        }
        initAndFinishedPanel.Populate(dungeonInfo, isInit: true);
        exploringPanel.Populate(dungeonInfo);
        if (OnInit != null)
        {
            OnInit(dungeonInfo);
        }
    }

    private void TogglePanels(GameObject activeGO, GameObject DeActiveGO)
    {
        // A coroutine cannot be started on an inactive object, so when this object is inactive the
        // swap happens at once.
        if (gameObject.activeSelf)
        {
            StartCoroutine(DelayTogglePanels(activeGO, DeActiveGO));
        }
        else
        {
            activeGO.SetActive(true);
            DeActiveGO.SetActive(false);
        }
    }

    /// <summary>
    /// Spreads the swap over three frames. The incoming panel is moved to y 1000, activated one
    /// frame later, and returned to its saved position a frame after that. The outgoing panel is
    /// turned off last, so both are active for a while.
    /// </summary>
    private IEnumerator DelayTogglePanels(GameObject activeGO, GameObject deActiveGO)
    {
        Transform activeGOTransform = activeGO.transform;
        Vector3 oriPos = activeGOTransform.localPosition;
        activeGOTransform.localPosition = new Vector3(0, 1000, 0);
        yield return null;
        activeGO.SetActive(true);
        yield return null;
        activeGOTransform.localPosition = oriPos;
        yield return null;
        deActiveGO.SetActive(false);
    }
    #endregion

    #region Public_Method
    void Awake()
    {
        _instance = this;
    }

    public void ShowInit(DungeonInfo dungeonInfo)
    {
        // Stored before the state change, because ApplyInitState and the state setter read the
        // static field.
        DungeonPanel.dungeonInfo = dungeonInfo;

        CurrentState = PanelState.Init;
        PanelManager.Instance.AddToPanelQueue(base.gameObject, BlockLayer.First);
    }

    public void ShowExploring(DungeonInfo dungeonInfo)
    {
        // The delegate goes to CoroutineManager.Init with 0.1f instead of running here. It uses
        // the parameter for the map and the rooms, but the Exploring header reads the static
        // field.
        CoroutineManager.Instance.Init(delegate
        {
            // Sets the shared DungeonMap to this dungeon before the rooms are populated.
            initAndFinishedPanel.dungeonMap.CurrentMap = dungeonInfo.mapType;
            exploringPanel.Populate(dungeonInfo);

            CurrentState = PanelState.Exploring;
            PanelManager.Instance.AddToPanelQueue(base.gameObject, BlockLayer.First);
        }, 0.1f);


    }

    public void ShowFinished(DungeonInfo dungeonInfo)
    {
        CoroutineManager.Instance.Init(delegate
        {
            // The state is set before Populate, and OnFinish is raised last, after the panel is
            // queued.
            CurrentState = PanelState.Finished;
            initAndFinishedPanel.Populate(dungeonInfo, isInit: false);
            PanelManager.Instance.AddToPanelQueue(base.gameObject, BlockLayer.First);
            if (OnFinish != null)
            {
                OnFinish(dungeonInfo);
            }
        }, 0.1f);
    }
    #endregion
}
