/*
 * Tracks how far each dungeon has been explored, as a map from DungeonMap.MapType to a count. In
 * that map -1 means locked, and a count equal to the dungeon's roomNumber means completed. Awake
 * fills every type with -1 and listens to SaveLoadManager. LoadData replaces the map from a
 * PreviewLabs.PlayerPrefs string, and SaveData writes it back in the same 'Type;count|' format.
 * When the temporary save is loaded, Init reads a PlayerExploreDungeon flag from prefs, pays the
 * reward held in DungeonPanel.battleSiegeData, advances progress and reopens the dungeon panel.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class DungeonManager : BaseManager<DungeonManager>, ISaveLoadAble
{
    /// <summary>
    /// Raised with the map type and its new room count each time IncreDungeonProgressCount counts a
    /// room as explored.
    /// </summary>
    public delegate void OnDungeonProgressChangedEvent(DungeonMap.MapType mapType, int progress);

    public event OnDungeonProgressChangedEvent OnDungeonProgressChanged;

    public Material material;

    /// <summary>
    /// InsertData gives every enum value a key, but a map parsed from a save holds only the keys
    /// the string listed.
    /// </summary>
    private Dictionary<DungeonMap.MapType, int> dungeonProgress; // -1: unavailable, x: total room explored

    /// <summary>
    /// Set when SaveLoadManager's OnInit fires or when LoadData runs. While it is false, SaveData
    /// skips temporary saves and, before a permanent save, first loads the temporary data.
    /// </summary>
    private bool loadingDone;

    void OnDestroy()
    {
        // Clears subscribers and removes the SaveLoadManager handler, so neither keeps a reference
        // to this destroyed object.
        OnDungeonProgressChanged = null;
        SaveLoadManager.Instance.OnInit -= OnInit;
    }

    private void InsertData()
    {
        // Rebuilds the map from scratch: every MapType value starts locked at -1, so no dungeon is
        // open until UnlockDungeonFor runs.
        dungeonProgress = new Dictionary<DungeonMap.MapType, int>();
        DungeonMap.MapType[] mapTypes = (DungeonMap.MapType[])Enum.GetValues(typeof(DungeonMap.MapType));
        foreach (DungeonMap.MapType mapType in mapTypes)
        {
            dungeonProgress.Add(mapType, -1);
        }
    }

    void Awake()
    {
        // The map must exist before the OnInit callback or any public query can run.
        InsertData();
        SaveLoadManager.Instance.OnInit += OnInit;
    }

    void OnInit(GameObject go, bool isTempDateExist)
    {
        loadingDone = true;
    }

    private int IncreDungeonProgressCount(DungeonMap.MapType mapType)
    {
        // An absent key counts from 0, so it becomes 1. The entry is removed and added again with
        // the incremented value: for example, 2 becomes 3, and a locked -1 becomes 0.
        int roomCount = 0;

        if (dungeonProgress.Count > 0 && dungeonProgress.ContainsKey(mapType))
        {
            dungeonProgress.TryGetValue(mapType, out roomCount);
            dungeonProgress.Remove(mapType);
        }
        dungeonProgress.Add(mapType, ++roomCount);

        // Listeners receive the value after the increment.
        if (OnDungeonProgressChanged != null)
        {
            OnDungeonProgressChanged(mapType, roomCount);
        }

        return roomCount;
    }

#region Public_Method
    public void UnlockDungeonFor(DungeonMap.MapType dungeonMapType)
    {
        // Only a locked dungeon is opened, so one with rooms already explored keeps its count. A
        // key missing from a loaded save also reads -1 here, and the indexer then adds it at 0.
        if (GetDungeonProgressFor(dungeonMapType) == -1)
        {
            dungeonProgress[dungeonMapType] = 0;
        }
    }

    public bool IsDungeonCompleted(DungeonMap.MapType mapType)
    {
        bool result = false;
        int progress = GetDungeonProgressFor(mapType);
        // With roomNumber 5, only a progress of exactly 5 counts as completed.
        int roomNumber = DungeonHelper.Instance.GetDungeonInfo(mapType).roomNumber;
        if (progress == roomNumber)
        {
            result = true;
        }

        return result;
    }

    public bool IsDungeonAvailable(DungeonMap.MapType mapType)
    {
        bool result = false;
        int progress = GetDungeonProgressFor(mapType);
        int roomNumber = DungeonHelper.Instance.GetDungeonInfo(mapType).roomNumber;
        // With roomNumber 5, progress 0 to 4 is available, while -1 (locked) and 5 (completed) are
        // not.
        if (progress < roomNumber && progress >= 0)
        {
            result = true;
        }

        return result;
    }

    public int GetCompletedDungeonCount()
    {
        int count = 0;
        // Checks every MapType value rather than only the keys in the map. A missing key reads -1,
        // so it never counts.
        foreach (DungeonMap.MapType mapType in Enum.GetValues(typeof(DungeonMap.MapType)))
        {
            if (IsDungeonCompleted(mapType))
            {
                ++count;
            }
        }

        return count;
    }

    private string GetDungeonProgressData(Dictionary<DungeonMap.MapType, int> dungeonProgress)
    {
        StringBuilder sb = new StringBuilder();

        // example: Dungeon1;0|Dungeon2;-1|Dungeon3;-1
        foreach (KeyValuePair<DungeonMap.MapType, int> pair in dungeonProgress)
        {
            // Writes the enum name rather than its number, so GetDungeonProgress can turn it back
            // into a MapType with Enum.Parse.
            sb.Append(pair.Key.ToString());
            sb.Append(";");
            sb.Append(pair.Value.ToString());
            sb.Append("|");
        }
        // remove the last character
        sb.Remove(sb.Length - 1, 1);

        return sb.ToString();
    }

    private Dictionary<DungeonMap.MapType, int> GetDungeonProgress(string rawData)
    {
        // An empty string means nothing was stored under the key. Returning null lets LoadData
        // fall back to InsertData.
        if (rawData == string.Empty)
        {
            Debug.Log("rawData is empty, please check");
            return null;
        }

        Dictionary<DungeonMap.MapType, int> dungeonProgress = new Dictionary<DungeonMap.MapType, int>();
        // Each '|' segment must be 'Name;count'. Enum.Parse, int.Parse and the [1] index throw on
        // a malformed segment, and Add throws if a type appears twice.
        string[] arrayData = rawData.Split(new char[] { '|' });
        foreach (string item in arrayData)
        {
            string[] dungeonProgressData = item.Split(new char[] { ';' });
            string mapTypeStr = dungeonProgressData[0];
            string roomProgressStr = dungeonProgressData[1];
            dungeonProgress.Add((DungeonMap.MapType)Enum.Parse(typeof(DungeonMap.MapType), mapTypeStr), int.Parse(roomProgressStr));
        }
        return dungeonProgress;
    }

    private Dictionary<DungeonMap.MapType, int> LoadData(bool isTemp)
    {
        String rawData = string.Empty;
        if (isTemp)
        {
            // Temporary and permanent saves use separate PrefsName keys. A missing key yields the
            // empty default, which GetDungeonProgress turns into null.
            rawData = PreviewLabs.PlayerPrefs.GetString(PrefsName.GetInstance().GetTempDungeonManagerSaveName(), string.Empty);
        }
        else
        {
            rawData = PreviewLabs.PlayerPrefs.GetString(PrefsName.GetInstance().GetDungeonManagerSaveName(), string.Empty);
        }
        return GetDungeonProgress(rawData);
    }

    public int GetDungeonProgressFor(DungeonMap.MapType mapType)
    {
        // Starts at -1, so a null map or an unknown type reads as locked.
        int roomCount = -1;
        if (dungeonProgress != null && dungeonProgress.ContainsKey(mapType))
        {
            dungeonProgress.TryGetValue(mapType, out roomCount);
        }
        return roomCount;
    }

    private void Init(bool isTemp)
    {
        // Only the temporary load does anything here; a permanent load leaves the UI alone.
        if (isTemp)
        {
            // The flag defaults to -1. A value of 1 pays the reward and counts a room, 0 only
            // reopens the exploring view, and any other value skips both.
            int playerExploreDungeon = PreviewLabs.PlayerPrefs.GetInt("PlayerExploreDungeon", -1);
            DungeonInfo dungeonInfo = DungeonPanel.dungeonInfo;
            SiegeDataPrototype siegeDataPrototype = DungeonPanel.battleSiegeData;

            // Needs the dungeon chosen through DungeonPanel. Without it, this returns before the
            // flag is reset, so the flag stays as it was.
            if (dungeonInfo == null)
            {
                return;
            }

            // InitStage load asset (dungeon material)
            if (playerExploreDungeon != -1)
            {
                // Loads the dungeon atlas texture into the shared material and creates the panel
                // before ShowFinished or ShowExploring below needs it.
                material.mainTexture = OptimizationManager.Instance.Load("Atlas/DungeonAtlas") as Texture;
                LoadLobbyChecker.Instance.InstantiateDungeonPanel();
            }

            int progress = 0;
            if (playerExploreDungeon == 1)
            {
                GoldManager.instance.UpdateGold(siegeDataPrototype.reward.gold);
                GoldManager.instance.UpdateKurestal(siegeDataPrototype.reward.kurestal);
                GoldManager.instance.UpdateTP(siegeDataPrototype.reward.trainingPoint);
                // The rewards come from DungeonPanel.battleSiegeData, the siege chosen before the
                // battle. Example: with roomNumber 4 and stored progress 3, the count becomes 4,
                // so the finished view is shown.
                progress = IncreDungeonProgressCount(dungeonInfo.mapType);

                if (progress == dungeonInfo.roomNumber)
                {
                    DungeonPanel.Instance.ShowFinished(dungeonInfo);
                }
                else
                {
                    DungeonPanel.Instance.ShowExploring(dungeonInfo);
                }
            }
            else if (playerExploreDungeon == 0)
            {
                DungeonPanel.Instance.ShowExploring(dungeonInfo);
            }

            // Resets the flag so a later temporary load does not pay the same reward again.
            PreviewLabs.PlayerPrefs.SetInt("PlayerExploreDungeon", -1);
            OptimizationManager.Instance.StopCoroutine("UnloadMaterialDelay");
        }
    }

    public void SaveData(bool isTemp)
    {
        // Before any load, a temporary save is skipped. A permanent save first loads the temporary
        // data, which also runs Init(true), and then writes that data under the permanent key.
        if (!loadingDone)
        {
            if (!isTemp)
            {
                LoadData(isNewGame: false, isTemp: true);
            }
            else
            {
                Debug.Log("Skip Saving Data");
                return;
            }
        }
        if (isTemp)
        {
            PreviewLabs.PlayerPrefs.SetString(PrefsName.GetInstance().GetTempDungeonManagerSaveName(), GetDungeonProgressData(dungeonProgress));
        }
        else
        {
            PreviewLabs.PlayerPrefs.SetString(PrefsName.GetInstance().GetDungeonManagerSaveName(), GetDungeonProgressData(dungeonProgress));
        }
    }

    public void LoadData(bool isNewGame, bool isTemp)
    {
        // Marked first, so a SaveData call made during Init sees the load as done.
        loadingDone = true;

        // A new game keeps the current map, which Awake filled with -1 for every type.
        if (isNewGame)
        {
            // do nothing
        }
        else
        {
            dungeonProgress = LoadData(isTemp);
            // An empty or missing save string gives null, so every dungeon is reset to locked.
            if (dungeonProgress == null)
            {
                InsertData();
            }
        }
        Init(isTemp);
    }
#endregion
}
