/*
 * Decides on lobby load whether to add the dungeon and Battlethon panels under popupGO, each
 * loaded from Resources at most once per instance. Init hooks OnInit to SaveLoadManager's init
 * event. OnInit then creates the dungeon panel on a return from a dungeon or when any dungeon type
 * is available, queues the panel after a return, and listens for dungeon unlocks to create it
 * later. CheckBattlethonAvailable is a separate public entry that reads PlayerPrefs flags and the
 * calendar date to decide whether to show the Battlethon icon. OnDestroy removes the subscriptions
 * made here.
 */
using PreviewLabs;
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class LoadLobbyChecker : BaseManager<LoadLobbyChecker>
{
    /// <summary>
    /// Static, so a pending show request outlives this component; 0 means show once, -1 means
    /// nothing pending.
    /// </summary>
    private static int showBattlethonIcon = -1;
    public static int lastBattlethon = -1;
    public GameObject[] gameObjectLib;
    public GameObject popupGO;
    private GameObject battlethonIcon;
    private GameObject dungeonPanel;
    private GameObject battlethon;
    private int monthInterval = 6;

    public delegate void OnInstantiateBattlethonEvent(GameObject go);

    public event OnInstantiateBattlethonEvent OnInstantiateBattlethon;

    /// <summary>
    /// The isTempDataExist argument is not used; only the subscription matters, and OnDestroy
    /// removes it.
    /// </summary>
    public void Init(bool isTempDataExist)
    {
        BaseManager<SaveLoadManager>.Instance.OnInit += OnInit;
    }

    void OnDestroy()
    {
        OnInstantiateBattlethon = null;
        BaseManager<SaveLoadManager>.Instance.OnInit -= OnInit;
        foreach (var item in FindObjectsOfType(typeof(DungeonInit)) as DungeonInit[])
        {
            item.OnDungeonUnlocked -= OnDungeonUnlocked;
        };
    }

    void OnInit(GameObject go, bool isTempDataExist)
    {
        #region Dungeon

        // Must run before ApplyBackFromDungeon, which resets to -1 the BackFromDungeon flag this
        // check reads.
        CheckDungeonAvailable();
        ApplyBackFromDungeon();

        foreach (var item in FindObjectsOfType(typeof(DungeonInit)) as DungeonInit[])
        {
            item.OnDungeonUnlocked += OnDungeonUnlocked;
        }

        #endregion
    }

    void ApplyBackFromDungeon()
    {
        // The value 1 marks a return from a dungeon; after the panel is queued the flag is set
        // back to -1 so the return is handled once.
        int backFromDungeon = PlayerPrefs.GetInt("BackFromDungeon", -1);

        if (backFromDungeon == 1)
        {
            BaseManager<PanelManager>.Instance.AddToPanelQueue(BaseManager<DungeonPanel>.Instance.gameObject, BlockLayer.First);

            PlayerPrefs.SetInt("BackFromDungeon", -1);
        }
    }

    void OnDungeonUnlocked(GameObject go, DungeonMap.MapType dungeonMap)
    {
        InstantiateDungeonPanel();
    }

    #region Dungeon

    void CheckDungeonAvailable()
    {
        int backFromDungeon = PlayerPrefs.GetInt("BackFromDungeon", -1);

        if (backFromDungeon == 1)
        {
            InstantiateDungeonPanel();
        }
        else
        {
            if (IsAnyDungeonAvailable() == true)
            {
                InstantiateDungeonPanel();
            }
        }
    }

    public void InstantiateDungeonPanel()
    {
        // Only the first call creates the panel; later calls, including those from unlock events,
        // do nothing while it exists.
        if (dungeonPanel == null)
        {
            dungeonPanel = NGUITools.AddChild(popupGO, Resources.Load("LobbyExtraContents/DungeonPanel", typeof(GameObject)) as GameObject);
            Resources.UnloadUnusedAssets();
        }
    }

    bool IsAnyDungeonAvailable()
    {
        bool b = false;

        // Stops at the first dungeon type that DungeonManager reports as available.
        foreach (DungeonMap.MapType type in System.Enum.GetValues(typeof(DungeonMap.MapType)))
        {
            if (BaseManager<DungeonManager>.Instance.IsDungeonAvailable(type))
            {
                b = true;
                break;
            }
        }

        return b;
    }

    #endregion

    #region BattleThon

    bool IsEndGame()
    {
        bool b = false;
        string t1 = string.Empty, t2 = string.Empty;
        t1 = PrefsName.GetInstance().TempEventKingCompleted();
        t2 = PrefsName.GetInstance().EventKingCompleted();

        // Either the temporary or the saved completion flag set to 1 counts.
        if (PlayerPrefs.GetInt(t2, -1) == 1 || PlayerPrefs.GetInt(t1, -1) == 1)
        {
            b = true;
        }
        return b;
    }

    public void CheckBattlethonAvailable()
    {
        int backFromBattlethon = PlayerPrefs.GetInt("BackFromBattlethon", -1);

        // Any stored value other than -1 creates the panel and skips the date check entirely.
        if (backFromBattlethon != -1)
        {
            InstantiateBattlethonPanel();
        }
        else
        {
            // Split on '/'; the second field drives the interval check and the first field is
            // compared below.
            string[] currentDay = BaseManager<CalendarManager>.Instance.GetDate().Split('/');

            if (IsEndGame() == true)
            {
                InstantiateBattlethonPanel();
                // Once this is 1, every value of the second date field passes the modulo test; the
                // change stays on this instance.
                monthInterval = 1;
            }
            // With an interval of 6, a second field of 6 or 12 passes if it differs from
            // lastBattlethon; 12 % 6 == 0, while 7 % 6 == 1 does not.
            if (int.Parse(currentDay[1]) % monthInterval == 0 && lastBattlethon != int.Parse(currentDay[1]))
            {
                if (int.Parse(currentDay[0]) == 1810)
                {
                }
                else
                {
                    showBattlethonIcon = 0;
                }

            }

            if (BaseManager<DevManager>.Instance.DevMode)
            {
                showBattlethonIcon = 0;
            }

            if (showBattlethonIcon == 0)
            {
                // Reset first so the show request is used only once.
                showBattlethonIcon = -1;
                InstantiateBattlethonPanel();
                BaseManager<BattlethonPanel>.Instance.battlethonIcon.SetActive(true);
                BaseManager<BattlethonPanel>.Instance.CurrentState = BattlethonPanel.State.Init;
            }
        }
    }


    void InstantiateBattlethonPanel()
    {
        // Created once, but the icon reference and the event below are refreshed on every call.
        if (battlethon == null)
        {
            battlethon = NGUITools.AddChild(popupGO, Resources.Load("LobbyExtraContents/Battlethon", typeof(GameObject)) as GameObject);
        }

        battlethon.GetComponent<BattlethonPanel>().battlethonIcon = GetGameObject("BattlethonIcon");
        Resources.UnloadUnusedAssets();

        if (OnInstantiateBattlethon != null)
        {
            OnInstantiateBattlethon(gameObject);
        };
    }

    /// <summary>
    /// Matches names ignoring case; returns null if no entry in gameObjectLib matches.
    /// </summary>
    GameObject GetGameObject(string par1)
    {
        foreach (GameObject item in gameObjectLib)
        {
            if (item.name.ToLower() == par1.ToLower())
            {
                return item;
            }
        }

        return null;
    }

    #endregion
}
