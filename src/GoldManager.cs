/*
 * Holds gold, Kurestal and training points (TP) as static values shared by every instance, and
 * shows them on labels animated by GoldTweeningManager. Each public change stores the old value in
 * iTempValue, updates the static and tweens the label from old to new. Gold changes also refresh
 * the price colours of purchasable lobby slots. LoadData fills values for a new game, from temp
 * data or from saved data, and max TP is rebuilt as a base of 15 plus monthly, upgrade and league
 * bonuses.
 */
using UnityEngine;

public class GoldManager : MonoBehaviour
{
    private static int _iGold = 80000;
	/// <summary>
	/// Kurestal is a plain field, so DeductKurestal clamps it through NegativeValueChecking.
	/// </summary>
	public static int iKurestal = 1120;

    private static int _iTP = 15;
    public static int iFullTP = 15;

	public GameObject gold;
	public GameObject kurestal;
	public GameObject tp;
    public bool isTPUpgraded;
    public bool isTPUpgraded2;

    private UILabel _labelGold;
    private UILabel _labelKurestal;
    private UILabel _labelTP;

    private GameObject[] charaterUnit;
    private int iTempValue;

    /// <summary>
    /// The setter clamps negatives to 0; e.g. 30 gold minus 100 leaves 0.
    /// </summary>
    public static int iGold
    {
        get
        {
            return _iGold;
        }
        set
        {
            _iGold = value;
            if (_iGold < 0) { _iGold = 0; }
        }
    }

    public static int iTP
    {
        get
        {
            return _iTP;
        }
        set
        {
            _iTP = value;
            if (_iTP < 0) { _iTP = 0; }
        }
    }

    public static GoldManager instance;
    private UpgradeFacilityManager _upgradeFacilityManager;

    private GoldTweeningManager _goldTweeningManager;
    private GoldTweeningManager _kurestalTweeningManager;
    private GoldTweeningManager _tpTweeningManager;

    private int iBasedFullTP = 15;
    /// <summary>
    /// Max TP bonus per league step. League n adds the first n entries, e.g. league 3 adds 1+1+2 =
    /// 4, so the table covers leagues 0 to 4.
    /// </summary>
    private int[] iTPIncrement = new int[] { 1, 1, 2, 3 };

    private PrefsName _prefsName = PrefsName.GetInstance();

    void Awake()
    {
        instance = this;
        _labelGold = gold.GetComponent<UILabel>();
        _labelKurestal = kurestal.GetComponent<UILabel>();
        _labelTP = tp.GetComponent<UILabel>();

        _goldTweeningManager = gold.GetComponent<GoldTweeningManager>();
        _kurestalTweeningManager = kurestal.GetComponent<GoldTweeningManager>();
        _tpTweeningManager = tp.GetComponent<GoldTweeningManager>();

        // Facility upgrades raise max TP through this handler; OnDestroy removes it.
        UpgradeFacilityManager.GetInstance().OnUpgrade += new UpgradeFacilityManager.OnUpgradeEvent(IncreaseMaxTpUponUpgrade);
    }

    /// <summary>
    /// Falls back to a scene search when Awake has not run or the instance was cleared.
    /// </summary>
    public static GoldManager GetInstance()
    {
        if (instance == null)
        {
            instance = FindObjectOfType(typeof(GoldManager)) as GoldManager;
        }
        return instance;
    }

    public static int Gold
    {
        get
        {
            return iGold;
        }
    }

    void OnDestroy()
    {
        instance = null;
        if (UpgradeFacilityManager.GetInstance() != null)
        {
            UpgradeFacilityManager.GetInstance().OnUpgrade -= new UpgradeFacilityManager.OnUpgradeEvent(IncreaseMaxTpUponUpgrade);
        }
    }

    // Deduct Gold
    public void DeductGold(int iG)
    {
        iTempValue = iGold;
        iGold -= iG;
        iGold = NegativeValueChecking(iGold);
        _goldTweeningManager.TweeningGoldDecrease(iTempValue, iGold);
        CheckSlotUnlock();
    }

    public void UpdateGold(int iG)
    {
        iTempValue = iGold;
        iGold += iG;

        _goldTweeningManager.TweeningGoldIncrease(iTempValue, iGold);
        CheckSlotUnlock();

        // Each gold gain also calls OnDayPassed(0) on EventUniqueCharManager once that manager is
        // initialised.
        if(EventUniqueCharManager.instance.isInit)
        EventUniqueCharManager.instance.OnDayPassed(0);
    }

    /// <summary>
    /// Sets the label directly without tweening; used when values are loaded.
    /// </summary>
    private void UpdateGold()
    {
        _labelGold.text = iGold.ToString();
        CheckSlotUnlock();
    }

    public void DeductKurestal(int iK)
    {
        iTempValue = iKurestal;
        iKurestal -= iK;
        iKurestal = NegativeValueChecking(iKurestal);
        _kurestalTweeningManager.TweeningGoldDecrease(iTempValue, iKurestal);
    }

    public void UpdateKurestal(int iK)
    {
        iTempValue = iKurestal;
        iKurestal += iK;
        _kurestalTweeningManager.TweeningGoldIncrease(iTempValue, iKurestal);
    }

    private void UpdateKurestal()
    {
        _labelKurestal.text = iKurestal.ToString();
    }

    private void UpdateTP()
    {
        _labelTP.text = iTP.ToString() + "/" + iFullTP.ToString();
    }

    /// <summary>
    /// TP is not capped at iFullTP here; refreshTP does the clamping.
    /// </summary>
    public void UpdateTP(int iTPValue)
    {
        iTempValue = iTP;
        iTP += iTPValue;
        _tpTweeningManager.TweeningTPIncrease(iTempValue, iTP, iFullTP);
    }

    public void DeductTP(int iTPValue)
    {
        iTempValue = iTP;
        iTP -= iTPValue;
        iTP = NegativeValueChecking(iTP);

        _tpTweeningManager.TweeningTPDecrease(iTempValue, iTP, iFullTP);
    }

    public void DeductMaxTP(int iTP)
    {
        iTempValue = iFullTP;
        iFullTP -= iTP;
        // The new maximum is passed as both the target and the max.
        _tpTweeningManager.TweeningTPDecrease(iTempValue, iFullTP, iFullTP);
    }

    public void refreshTP()
    {
        // At or above max, TP is set back to max without a tween; below max it tweens up, e.g.
        // 4/15 to 15/15.
        if (iTP >= iFullTP)
        {
            iTP = iFullTP;
        }
        else
        {
            iTempValue = iTP;
            iTP = iFullTP;
            _tpTweeningManager.TweeningTPIncrease(iTempValue, iTP, iFullTP);
        }
    }

    public void IncreaseMaxTP(int iTPMaxInc)
    {
        iTempValue = iFullTP;
        iFullTP += iTPMaxInc;
        _tpTweeningManager.TweeningTPMaxIncrease(iTempValue, iFullTP, iTP);
    }

    /// <summary>
    /// Adds +3 when the training count is 0 and +6 when it is 1, matching the TRAINING_1 and
    /// TRAINING_2 amounts in GetMaxTP; other counts add nothing.
    /// </summary>
    private void IncreaseMaxTpUponUpgrade(UpgradeFacilityManager.UpgradeType upgradeType)
    {
        if (upgradeType == UpgradeFacilityManager.UpgradeType.TRAINING)
        {
            if (UpgradeFacilityManager.GetInstance().currentTrainingCount == 0)
            {
                IncreaseMaxTP(3);
            }
            else if(UpgradeFacilityManager.GetInstance().currentTrainingCount == 1)
            {
                IncreaseMaxTP(6);
            }
        }
    }

    public void CheckSlotUnlock()   //// HotFix Purpose - To Make Sure Slot Unlock Is Available when Starting new game
    {
        // Units are cached from the grandparent LobbyMenuControl on first use. Each unit needs a
        // UnitSlot child with a CharacterControl.
        if(charaterUnit == null)
        charaterUnit = transform.parent.transform.parent.GetComponent<LobbyMenuControl>().units;

        foreach (GameObject t in charaterUnit)
        {
            GameObject targetGo;
            bool isTargetRelease = false;

            targetGo = t.transform.Find("UnitSlot").gameObject;

            isTargetRelease = targetGo.GetComponent<CharacterControl>().isRelease; 

            // Only purchasable slots receive the gold total, which drives their price colour and
            // affordability check.
            if (isTargetRelease)
            {
                targetGo.GetComponent<CharacterControl>().UpdateUnlockSlotAvailibility(iGold);
            }
        }
    }
    
    public int NegativeValueChecking(int iValue)
    {
        int iResult;

        if (iValue < 0)
        {
            iResult = 0;
        }
        else
        {
            iResult = iValue;
        }

        return iResult;
    }

    private void UpdateAllDataDisplay()
    {
        UpdateGold();
        UpdateKurestal();
        UpdateTP();
    }

    // Loading Data from Slot
    public void LoadData(bool isNewGame , bool isTempDataExist)
    {
        // Selects the save slot first so the key names used below refer to it.
        _prefsName.GetGameSlot();

        if (isNewGame)
        {
            AddDefaulValue();
        }
        else if (isTempDataExist)
        {
            LoadFromTempData();
        }
        else
        {
            LoadFromActualData();
        }

        // Added after the load branch, because every loader resets iFullTP to its base.
        int iMonthlyTrainBonus = TklEventsManager.GetInstance().GetTotalMonthlyTrainingPoint();

        IncreaseMaxTP(iMonthlyTrainBonus);   
    }

    public void GetMaxTP(bool isTempDataExist)            
    {
        // The flags stop this instance from adding an upgrade bonus twice.
        if(!isTPUpgraded)
        {
            _upgradeFacilityManager = UpgradeFacilityManager.GetInstance();
            isTPUpgraded = _upgradeFacilityManager.IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.TRAINING_1);
            if (isTPUpgraded)
            {
                IncreaseMaxTP(3);
            }
        }

        if(!isTPUpgraded2)
        {
            _upgradeFacilityManager = UpgradeFacilityManager.GetInstance();
            isTPUpgraded2 = _upgradeFacilityManager.IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.TRAINING_2);
            if(isTPUpgraded2)
            {
                IncreaseMaxTP(6);
            }
        }

       int iLeagueBonus = 0;
       int iLeague = 0;

       iLeague = LeagueManager.Instance.league;

       for (int i = 0; i < iLeague; i++)
       {
           iLeagueBonus += iTPIncrement[i];
       }

       IncreaseMaxTP(iLeagueBonus);
       
      // Without temp data, the next calendar init refills TP if it falls in week 1. The handler
      // then unsubscribes itself, so it runs only once.
      if (!isTempDataExist)
      {
          BaseManager<CalendarManager>.Instance.InitEventHandler += InitEventHandler;
      }
   }

    void InitEventHandler(int currentYear, int currentMonth, int currentWeek, float currentDay)
    {
        if (currentWeek == 1)
        {
            refreshTP();
        }
        
      BaseManager<CalendarManager>.Instance.InitEventHandler -= InitEventHandler;
   }

    // Add Default Value
    private void AddDefaulValue()
    {      
        iGold = 2500;
        iKurestal = 0;
        iTP = 15;
        iFullTP = 15;

        UpdateAllDataDisplay();
    }

    // Loading From Temporary Data Area
    private void LoadFromTempData()
    {
        // Keeps the gold, Kurestal and TP already in memory, and only resets max TP to the base.
        iFullTP = iBasedFullTP; 

        UpdateAllDataDisplay();
    }

    // Loading From Actual Data Area
    private void LoadFromActualData()
    {
        iGold = PreviewLabs.PlayerPrefs.GetInt(_prefsName.Gold());
        iKurestal = PreviewLabs.PlayerPrefs.GetInt(_prefsName.Kurestal());
        iTP = PreviewLabs.PlayerPrefs.GetInt(_prefsName.TP());

        // Max TP is not read from prefs but rebuilt from the base and the bonuses added
        // afterwards.
        iFullTP = iBasedFullTP; 

        UpdateAllDataDisplay();
    }

    // Save Value
    public void SaveTempData()
    {
        _prefsName.GetGameSlot();
        PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempGold(), iGold);
        PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempKurestal(), iKurestal);
        PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempTP(), iTP);
        PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempFullTP(), iFullTP);
    }

    public void SaveTempDataIntoActualData()
    {
        _prefsName.GetGameSlot();
        // Copies each temp key to its actual key, both in the slot selected just above.
        PreviewLabs.PlayerPrefs.SetInt(_prefsName.Gold(), PreviewLabs.PlayerPrefs.GetInt(_prefsName.TempGold()));
        PreviewLabs.PlayerPrefs.SetInt(_prefsName.Kurestal(), PreviewLabs.PlayerPrefs.GetInt(_prefsName.TempKurestal()));
        PreviewLabs.PlayerPrefs.SetInt(_prefsName.TP(), PreviewLabs.PlayerPrefs.GetInt(_prefsName.TempTP()));
        PreviewLabs.PlayerPrefs.SetInt(_prefsName.FullTP(), PreviewLabs.PlayerPrefs.GetInt(_prefsName.TempFullTP()));
    }
}
