/*
 * Shows a monthly income report and pays it out. On the first Update while isInit is set,
 * Initialization reads two upgrade flags and builds fixed income from a base of 200 gold plus
 * TklEventsManager's monthly amounts. It also looks up a title bonus from achievement points.
 * AddTotalKurestalNGold then applies the upgrades, sums the parts, fills the labels and credits
 * GoldManager. Mouse presses on objects named OK or Exit play a click, and releases on them call
 * CloseWindow, which may start one tutorial, then hides the report and sets isInit again so the
 * next showing recomputes.
 */
using UnityEngine;
using System;

public class MonthlyReportManager : MonoBehaviour {
	public GameObject cam;
	public GameObject kurestal;
	public GameObject gold;
	public GameObject FIKurestal;
	public GameObject FIGold;
	public GameObject TBKurestal;
	public GameObject TBGold;
	public GameObject TitleBonus;
	public GameObject Tips;
	public bool isFIIncomeUpgraded;
	public bool isFIKurestalUpgraded;
	public int iPopUpStat;
	public int iRandomTips;
	public BlockLayer blockLayer;
	
	private TrainingSpriteEnum _trainingSpriteEnum = TrainingSpriteEnum.GetInstance();
	
	float[,]		fixedIncomeList;
	float[,]		titleBonusList;
	
	string achievementTitle = string.Empty;
	
	public bool isTutorialQuestShown;
	public bool isTutorialSiegeShown;
	public bool isTutorialAchievementShown;

	GameObject tutorialManager;
	
	private float totalKurestal = 0;
	private float totalGold = 0;
	private float totalFIKurestal = 0;
	private float totalFIGold = 0;
	private float totalTBKurestal = 0;
	private float totalTBGold = 0;
	
	UILabel _labeltotalFIKurestal;
	UILabel _labeltotalFIGold;
	UILabel _labeltotalTBKurestal;
	UILabel _labeltotalTBGold;
	
	UILabel _labeltotalKurestal;
	UILabel _labeltotalGold;
	UILabel _labelTips;
	UILabel _labelTitleBonus;

	GoldManager _goldManager;
	
	UpgradeFacilityManager _upgradeFacilityManager;
	SoundManager _soundManager = SoundManager.GetInstance();
	PrefsName _prefsName = PrefsName.GetInstance();
	
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is null whenever no report object exists.
	/// </summary>
	public static MonthlyReportManager instance;
	AchievementTitleInfo info = new AchievementTitleInfo();
	
	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}

	// Use this for initialization
	void Start () {
		_goldManager = GoldManager.instance;
		
		_labeltotalFIKurestal = FIKurestal.GetComponent<UILabel>();
		_labeltotalFIGold = FIGold.GetComponent<UILabel>();
		_labeltotalTBKurestal = TBKurestal.GetComponent<UILabel>();
		_labeltotalTBGold = TBGold.GetComponent<UILabel>();
		_labeltotalKurestal = kurestal.GetComponent<UILabel>();
		_labeltotalGold = gold.GetComponent<UILabel>();
		_labelTips = Tips.GetComponent<UILabel>();
		_labelTitleBonus = TitleBonus.GetComponent<UILabel>();
	}
	/// <summary>
	/// Adds to the fixed parts rather than setting them, so Initialization must reset them first.
	/// </summary>
	void AddFixedIncomeValue()
	{
		totalFIGold += TklEventsManager.GetInstance().GetTotalMonthlyGold();
		totalFIKurestal += TklEventsManager.GetInstance().GetTotalMonthlyKurestal();
	}
	
	void AddTitleBonusValue()
	{
		// The result may be null; AddTotalKurestalNGold then leaves both title bonus parts at
		// zero.
		info = AchHelper.GetPlayerTitle(BaseManager<AchievementManager>.Instance.GetAchievementPoint());
	}


	bool isInit = true;
	/// <summary>
	/// Initialization needs the labels and GoldManager cached in Start, which Unity runs before the
	/// first Update.
	/// </summary>
	void Update () {
		if(isInit)
		{
			Initialization();
		}
		MouseSelection();
	}
	
	void Initialization()
	{
		_upgradeFacilityManager = UpgradeFacilityManager.GetInstance();
		isFIIncomeUpgraded = _upgradeFacilityManager.IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.ADMIN_3);
		isFIKurestalUpgraded = _upgradeFacilityManager.IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.ADMIN_4);
		
		// With 100 monthly gold from TklEventsManager, the fixed gold becomes 200 + 100 = 300
		// before any upgrade.
		totalFIGold = 200f;
		totalFIKurestal = 0;

		AddFixedIncomeValue();
		AddTitleBonusValue();
		
		
		AddTotalKurestalNGold();
		
		isInit = false;
	}
	
	void AddTotalKurestalNGold()
	{
		// Totals and bonus parts are zeroed so a repeated showing starts clean; the fixed parts are
		// set in Initialization.
		totalKurestal = 0;
		totalGold = 0;
		totalTBKurestal = 0;
		totalTBGold = 0;
		
		// ADMIN_3 adds 20 percent: 300 gold becomes 360.
		if(isFIIncomeUpgraded)
		{
			totalFIGold = totalFIGold * 1.2f;
		}
		
		// ADMIN_4 doubles fixed kurestal, so zero stays zero.
		if(isFIKurestalUpgraded)
		{
			totalFIKurestal = totalFIKurestal * 2;
		}
		
		if(info != null)
		{
			achievementTitle = info.titleName;
			totalTBGold = info.gold;
			totalTBKurestal = info.kurestal;
		}
		
		// For example, 360 fixed gold plus a title bonus of 50 gives 410 total.
		totalGold = totalFIGold + totalTBGold;
		totalKurestal = totalFIKurestal + totalTBKurestal;
		
		UpdateUI();
		
		// The int cast truncates, so 360.5 is paid as 360 while the label shows the float.
		_goldManager.UpdateGold((int)totalGold);
		_goldManager.UpdateKurestal((int)totalKurestal);
	}
	
	void UpdateUI()
	{
		_labeltotalFIKurestal.text = "+" + totalFIKurestal.ToString();
		_labeltotalFIGold.text = "+" + totalFIGold.ToString();
		_labeltotalTBKurestal.text = "+" + totalTBKurestal.ToString();
		_labeltotalTBGold.text = "+" + totalTBGold.ToString();
		
		_labeltotalKurestal.text = "+" + totalKurestal.ToString();
		_labeltotalGold.text = "+" + totalGold.ToString();
		
		_labelTitleBonus.text = achievementTitle.ToUpper();



		// The tip index comes from saved prefs; a value of 10 or more wraps to 0, so only the
		// first ten tips are used.
		iRandomTips = PreviewLabs.PlayerPrefs.GetInt(_prefsName.MonthlyTipsMsg());
		if( iRandomTips >= 10 )
		{
			iRandomTips = 0;
		}

		_labelTips.text = _trainingSpriteEnum.BattleTips[iRandomTips]; 
		// The incremented index stays in this field.
		iRandomTips++;
	}
	
	// Mouse detection
	void MouseSelection()
	{
		// The press plays the sound and the release does the work, each with its own raycast
		// against the current mouse position.
		if(Input.GetMouseButtonDown(0))
		{
			SoundControl();
		}
	
	    if(Input.GetMouseButtonUp(0))
		{
			CheckTouchPost(Input.mousePosition);
	    }	
	}
	
	// Check Touch Post to see which button is clicked.
	private Ray ray;
	/// <summary>
	/// Ignores touchPost and casts from Input.mousePosition up to 1500 units; only objects named
	/// exactly OK or Exit close the report.
	/// </summary>
	void CheckTouchPost(Vector3 touchPost)
	{
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if(Physics.Raycast(ray))
		{
			if (Physics.Raycast(ray, out hit, 1500)) 
			{
				if(hit.transform.name == "OK" || hit.transform.name == "Exit")
				{
					CloseWindow();
				}
			}
		}
	}
	
	void SoundControl()
	{
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if(Physics.Raycast(ray))
		{
			if (Physics.Raycast(ray, out hit, 1500)) 
			{
				if(hit.transform.name == "OK" || hit.transform.name == "Exit")
				{
					_soundManager.PlayClicked();
				}
			}
		}
	}
	
	void CloseWindow()
	{
		// Set first so the report rebuilds its totals the next time it is activated.
		isInit = true;
		isTutorialQuestShown = TutorialDataManager.GetInstance().isTutorialQuestShown;
		// At most one tutorial runs per close, checked in order: quest, then siege, then
		// achievement. The quest branch leaves input blocked for the tutorial.
		if(!isTutorialQuestShown)
		{
			isTutorialQuestShown = TutorialDataManager.GetInstance().isTutorialQuestShown = true;
			tutorialManager = BaseManager<CalendarManager>.Instance.tutorialManager;
			tutorialManager.GetComponent<TutorialManager>().tutorialType = TutorialType.Quest;
			tutorialManager.SetActive(true);
		}
		else
		{
			isTutorialSiegeShown = TutorialDataManager.GetInstance().isTutorialSiegeShown;
			if(!isTutorialSiegeShown)
			{
				string date = string.Empty;
				string[] split;
				int i = 0;
				date = BaseManager<CalendarManager>.Instance.GetDate();
				if(date != string.Empty)
				{
					// The date must contain a '/' and its second field must be numeric; int.Parse
					// throws otherwise.
					split = date.Split('/');
					i = int.Parse(split[1]);
		
					// The siege tutorial is only enabled when the second date field is 3. If the
					// saved back-from-battle value is 0, one day also passes.
					if(i == 3)
					{
						isTutorialSiegeShown = true;
						TutorialDataManager.GetInstance().isTutorialSiegeShown = true;
						LobbyControl.GetInstance().isTutorialSiegeEnable = true;

						int iBattle = PreviewLabs.PlayerPrefs.GetInt( _prefsName.BackFromBattle() );
						if( iBattle == 0 )
						{
							TklEventsManager.GetInstance().OnDayPassed(1);
						}
					}
					else
					{
						BaseManager<BlockInputControllerV2>.Instance.BackToNormal();
					}
						
						BaseManager<BlockInputControllerV2>.Instance.BackToNormal();
					Time.timeScale = 1;
				}
			}
			else
			{
				isTutorialAchievementShown = TutorialDataManager.GetInstance().isTutorialAchievementShown;
				if(!isTutorialAchievementShown)
				{
					string date = BaseManager<CalendarManager>.Instance.GetDate();
					if(date != string.Empty)
					{
						string[] d = date.Split('/');
						// Compares the second field as text, so only exactly "4" starts the
						// achievement tutorial.
						if(d[1] == "4")
						{
							isTutorialAchievementShown = TutorialDataManager.GetInstance().isTutorialAchievementShown = true;
							tutorialManager = BaseManager<CalendarManager>.Instance.tutorialManager;
							tutorialManager.GetComponent<TutorialManager>().tutorialType = TutorialType.Achievement;
							tutorialManager.SetActive(true);
						}
						else
						{
							BaseManager<BlockInputControllerV2>.Instance.BackToNormal();
							Time.timeScale = 1;
						}
					}
				}
				else
				{
					BaseManager<BlockInputControllerV2>.Instance.BackToNormal();
					Time.timeScale = 1;
				}
			}
		}

		// The rate-us popup is only offered once the league is above 1, whatever branch ran.
		if( LeagueManager.Instance.league > 1 )
		{
			EventUniqueCharManager.instance.EnableRateUsPopUp();
		}
		
		// Deactivating stops Update, so the report neither recomputes nor reads mouse input until
		// it is shown again.
		this.gameObject.SetActive(false);
	}
}
