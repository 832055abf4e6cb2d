/*
 * Keeps an unlock flag for each unit class in a map sorted by CustomUnitEnum and stores it as text
 * under one of two player-prefs keys, one for saved progress and one for temporary data. It then
 * fills a grid of card panels from that map. The public LoadData(bool, bool) must run before
 * UnlockClassDB or any button click, because both use unitUnlockedData directly. Awake hooks three
 * buttons to OnClickButton, which rebuilds the grid, and OnDestroy unhooks them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class ClassDatabaseManager : BaseManager<ClassDatabaseManager> {
    #region Members
    public ActiveGameObjectButton classDBInitButton;
    public ActiveGameObjectButton classDBMapInitButton;
    public ActiveGameObjectButton classDBMapTutorialInitButton;
    public ClosePopup classDBCloseButton;
    public UIGrid grid;

    /// <summary>
    /// Null until LoadData(bool, bool) or SaveData fills it; sorting by enum value keeps the saved
    /// string in a fixed order.
    /// </summary>
    private SortedDictionary<CustomUnitEnum, bool> unitUnlockedData;
    private List<UnitInfo> classDataList;
    /// <summary>
    /// Filled on first use of ClassChildPanels and never refreshed, so it can still hold panels
    /// destroyed by an earlier grid fill.
    /// </summary>
    private ClassDBCardPanel[] _classChildPanels;
    #endregion

    #region Events and Delegates
    /// <summary>
    /// Receives the share of unlocked classes as a percentage from 0 to 100.
    /// </summary>
    public delegate void OnPopulateGridEvent(float unlockPercent);
    public event OnPopulateGridEvent OnPopulateGrid;
    #endregion

    #region Properties
    public ClassDBCardPanel[] ClassChildPanels {
        get {
            if (_classChildPanels == null) {
                // Passing true also finds inactive card panels.
                _classChildPanels = grid.GetComponentsInChildren<ClassDBCardPanel>(true);
            }

            return _classChildPanels;
        }
    }
    #endregion

    #region Functions
    void OnDestroy() {
        // Drops all listeners so none are called after this manager is gone.
        OnPopulateGrid = null;

        classDBInitButton.OnClickButton -= OnClickButton;
        classDBMapInitButton.OnClickButton -= OnClickButton;
        classDBMapTutorialInitButton.OnClickButton -= OnClickButton;
    }

    //If isTemp = false that mean it will load save data else it will load temp data
    private SortedDictionary<CustomUnitEnum, bool> LoadData(bool isTemp) {
        string tmpStrData = string.Empty;
        SortedDictionary<CustomUnitEnum, bool> retVal = new SortedDictionary<CustomUnitEnum, bool>();

        if (isTemp) {
            // A missing key returns the empty-string default, which leaves retVal empty.
            tmpStrData = PreviewLabs.PlayerPrefs.GetString(PrefsName.GetInstance().GetTempClassDBSaveName(), string.Empty);
        } else {
            tmpStrData = PreviewLabs.PlayerPrefs.GetString(PrefsName.GetInstance().GetClassDBSaveName(), string.Empty);
        }

        if (tmpStrData == string.Empty) {

            if (isTemp) {
                Debug.Log("Error. Impossible there is no temp data, you just come back from battle!");
            }

        } else {
            retVal = GetUnitUnlockedDataUsing(tmpStrData);
        }

        return retVal;
    }

    //If isTemp = false that mean it will save class db data else it will save temp data
    public void SaveData(bool isTemp) {
        if (unitUnlockedData == null) {
            if (isTemp == false) {
                // Saving the main data before anything was loaded copies the temporary data into
                // the main key.
                unitUnlockedData = LoadData(true);
            } else {
                Debug.Log("Impossible");
            }
        }

        // A map holding only Knight unlocked becomes "Knight,True".
        string saveData = GetSaveDataString(unitUnlockedData);

        if (isTemp) {
            PreviewLabs.PlayerPrefs.SetString(PrefsName.GetInstance().GetTempClassDBSaveName(), saveData);
        } else {
            PreviewLabs.PlayerPrefs.SetString(PrefsName.GetInstance().GetClassDBSaveName(), saveData);
        }
    }

    public void UnlockClassDB(UnitEnum unitEnum) {
        CustomUnitEnum cusUE = ClassDatabaseHelper.ConvertToCusUnit(unitEnum);

        UnlockClassDB(cusUE);
    }

    public void UnlockClassDB(CustomUnitEnum cusUE) {
        // Removing first lets Add act as an overwrite; Remove on a missing key does nothing, while
        // Add alone would throw on an existing key.
        unitUnlockedData.Remove(cusUE);
        unitUnlockedData.Add(cusUE, true);
    }

    private string GetSaveDataString(SortedDictionary<CustomUnitEnum, bool> unitUnlockedData) {
        StringBuilder strBuild = new StringBuilder();

        foreach (KeyValuePair<CustomUnitEnum, bool> data in unitUnlockedData) {
            strBuild.Append(data.Key.ToString());
            strBuild.Append(",");
            strBuild.Append(data.Value.ToString());
            strBuild.Append(";");
        }

        if (strBuild.Length > 0) {
            strBuild.Remove(strBuild.Length - 1, 1); //To remove the last ';'
        }

        return strBuild.ToString();
    }

    private SortedDictionary<CustomUnitEnum, bool> GetUnitUnlockedDataUsing(string rawData) {
        SortedDictionary<CustomUnitEnum, bool> retVal = new SortedDictionary<CustomUnitEnum, bool>();

        // Each entry has the form "Name,Flag".
        string[] eachData = rawData.Split(';');

        foreach (string eachUnitData in eachData) {
            string[] separatorData = eachUnitData.Split(',');

            //Insert data
            CustomUnitEnum cusUE = (CustomUnitEnum)System.Enum.Parse(typeof(CustomUnitEnum), separatorData[0]);
            // Only the exact text "True", as written by bool.ToString, counts as unlocked.
            bool isUnlock = separatorData[1] == "True"? true : false;
            // Add throws if the same class name appears twice.
            retVal.Add(cusUE, isUnlock);
        }

        return retVal;
    }

    private void PopulateClassDBGrid(SortedDictionary<CustomUnitEnum, bool> saveData) {
        classDataList = ClassAdvHelper.GetClassAdvData(); //All available class
        int classDataListIndex = 0;
        int numUnlock = 0;

        foreach (ClassDBCardPanel classPanel in ClassChildPanels) {
            // Panels beyond the number of classes are destroyed.
            if (classDataListIndex < classDataList.Count) {
                bool isUnlock = false;
                // The card at position i is tied to the CustomUnitEnum value i; a key missing from
                // saveData leaves isUnlock false, so that card is disabled.
                CustomUnitEnum cusUE = (CustomUnitEnum)classDataListIndex;
                saveData.TryGetValue(cusUE, out isUnlock);

                if (isUnlock) {
                    //Populate unlock card
                    UnitEnum unitEnum = ClassDatabaseHelper.ConvertToUnit(cusUE);
                    classPanel.Populate(ClassAdvHelper.GetUnitInfo(unitEnum, false));
                    classPanel.CurrentState = ClassDBCardPanel.State.Enable;
                    numUnlock += 1;
                } else {
                    //Add empty block
                    classPanel.CurrentState = ClassDBCardPanel.State.Disable;
                }

                classDataListIndex += 1;
            } else {
                // Unity's overloaded null check skips panels that an earlier fill already
                // destroyed.
                if (classPanel != null) {
                    Destroy(classPanel.gameObject);
                }
            }
        }

        // Asks the grid to lay out its cards again after the changes.
        grid.repositionNow = true;
        
        if(OnPopulateGrid != null) {
            // With 3 of 12 classes unlocked, listeners receive 25.
            OnPopulateGrid(((float)numUnlock / (float)classDataListIndex) * 100);
        }
    }

    void Awake() {
        //Add event event here
        classDBInitButton.OnClickButton += OnClickButton;
        classDBMapInitButton.OnClickButton += OnClickButton;
        classDBMapTutorialInitButton.OnClickButton += OnClickButton;
    }

    //Open Class database Manager
    void OnClickButton(GameObject go) {
        PopulateClassDBGrid(unitUnlockedData);

        if (go.name == "ClassDatabaseButton") {
            // Opening from the object named "ClassDatabaseButton" keeps the game paused on close;
            // the other buttons resume it.
            classDBCloseButton.resumeGameWhenClose = false;
        } else {
            classDBCloseButton.resumeGameWhenClose = true;
        }
    }

    public void LoadData(bool isNewGame, bool isTempDataExist) {
        if (isNewGame) {
            // A new game starts with every class locked and then unlocks Knight.
            unitUnlockedData = InsertCleanData();
            UnlockClassDB(UnitEnum.Knight); //Unlock the first class

        } else if (isNewGame == false) {

            if (isTempDataExist) {
                // Temporary data takes priority over saved progress when it exists.
                unitUnlockedData = LoadData(true);

            } else {
                unitUnlockedData = LoadData(false);

            }
        }
    }

    void UnlockAll() {
        int count = 0;

        foreach (CustomUnitEnum cusUE in System.Enum.GetValues(typeof(CustomUnitEnum))) {
            count += 1;
            UnlockClassDB(cusUE);
        }
    }

    void Update() {
        // Pressing R unlocks every class in memory; the change is written only when SaveData runs.
        if (Input.GetKeyDown(KeyCode.R)) {
            int count = 0;

            foreach (CustomUnitEnum cusUE in System.Enum.GetValues(typeof(CustomUnitEnum))) {
                count += 1;
                UnlockClassDB(cusUE);
            }
        }
    }

    private SortedDictionary<CustomUnitEnum, bool> InsertCleanData() {
        CustomUnitEnum[] cusUEList = (CustomUnitEnum[])System.Enum.GetValues(typeof(CustomUnitEnum));
        SortedDictionary<CustomUnitEnum, bool> retVal = new SortedDictionary<CustomUnitEnum, bool>();

        foreach(CustomUnitEnum cusUE in cusUEList) {
            // Every enum member starts locked, so later lookups always find a key.
            retVal.Add(cusUE, false);
        }

        return retVal;
    }
    #endregion
}
