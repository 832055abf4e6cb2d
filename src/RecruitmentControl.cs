/*
 * Runs the recruitment search. It keeps four pools of unit IDs, indexed 0 to 3 as village, forest,
 * mountain and city, and can grow them once each with year 2 and year 3 additions. While a search
 * is on, LateUpdate draws the found units once, putting any enabled unique characters first, and
 * hands them to RecruitmentListControl. It then redraws the progress bar each time recruitmentDays
 * changes, and a value of -1 closes the search and queues the list panel. Most state is static and
 * shared with RecruitmentListControl. It persists in PreviewLabs.PlayerPrefs as '/'-joined
 * strings: SaveTempData writes the temp keys, SaveTempDataIntoActualData copies them to the actual
 * keys, and Initialization reads back whichever set isTempDataExist picks.
 */
using UnityEngine;
using System.Collections;

public class RecruitmentControl : MonoBehaviour
{
	public GameObject recruitmentBar;
	public GameObject recruitmentList;
	public bool isUnitsAvailable = false;
	public bool display = false;
	
	/// <summary>
	/// Bar fill value last computed by SetData or LateUpdate: 1 means an empty search, 0 a finished
	/// one.
	/// </summary>
	private float progressBar;
	
	/// <summary>
	/// Guards that keep the year 2 and year 3 additions from joining the pools twice; they are
	/// saved and restored with the pools.
	/// </summary>
	private bool isYear2Added = false;
	private bool isYear3Added = false;

	public BlockLayer blockLayer;
	public bool isNewGame;
	
	public bool isTempDataExist;

	private CalendarManager _calendarManager;
	
	/// <summary>
	/// Taken at field initialisation, so both singletons must already be reachable when this
	/// component is created.
	/// </summary>
	private SoundManager _soundManager = SoundManager.GetInstance();
	private PrefsName _prefsName = PrefsName.GetInstance();
	
	public static RecruitmentControl instance;


	// Variables for Recruitment
	public static bool isSearching = false;
	public static bool isGenTutorialUnits = false;
	public static float recruitmentDays = 0;
	public static float baseRecruitmentDays = 0;
	public static int recruitmentPlace = -1;

	/// <summary>
	/// One-shot switches. When the search at the matching place draws its units, AddUniqueCharacter
	/// adds that unique ID and sets the switch back to false.
	/// </summary>
	public static bool isUniClericVilEnable = false;
	public static bool isUniLancerForEnable = false;
	public static bool isUniSpearmanForEnable = false;

	public static bool isUniSageMouEnable = false;

	public static bool isUniRangerCityEnable = false;

	public static bool isUniHunterForEnable = false;


	public static bool isUniThiefCityEnable = false;

	public static bool isUniBattleMageEnable = false;

	public static bool isUniChampionEnable = false;
	public static bool isUniJavelineerEnable = false;

	public static bool isUniPhantomEnable = false;

	public static bool isUniRoyalGuardEnable = false;
	public static bool isUniAndroidGuyEnable = false;


	/// <summary>
	/// Index of the last unique character added by AddUniqueCharacter or
	/// EventLancerSpearmanChecking. If several are added in one draw, the last one wins.
	/// </summary>
	public static int unitCharId = -1;
	public static bool isLancerRecruited = false;
	public static bool isSpearmanRecruited = false;

	/// <summary>
	/// Last draw per place. Each is replaced by the list that the generator returns, which is the
	/// shared arr, so it is not a separate copy.
	/// </summary>
	public static ArrayList arrVillage = new ArrayList();
	public static ArrayList arrForest = new ArrayList();
	public static ArrayList arrMountain = new ArrayList();
	public static ArrayList arrCity = new ArrayList();

	/// <summary>
	/// Last recruitmentDays the bar was drawn for, so LateUpdate only redraws when the value
	/// changes.
	/// </summary>
	private static float tempRecruitmentDays = 0;
	/// <summary>
	/// True when the next frame of an active search should draw new units. It is set false after
	/// drawing and when a running search is restored, and set back to true when the search ends.
	/// </summary>
	private static bool isGenUnit = true;

	/// <summary>
	/// Working list that every draw appends to: unique characters first, then random picks. It also
	/// feeds the "units found" save entry.
	/// </summary>
	public ArrayList arr = new ArrayList();



	/// <summary>
	/// Starting pools of unit IDs per place. Picks are made by uniform index, so an ID that appears
	/// more often is drawn more often. In the village pool, 14 of 20 entries are 3, so each pick is
	/// 3 with chance 0.7.
	/// </summary>
	private int[] unitsInVillage = new int[]{ 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 10, 10, 10, 10, 10, 10 };
	private int[] unitsInForest = new int[]{ 3, 3, 3, 3, 3, 3, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 };
	private int[] unitsInMountain =	new int[]{ 3, 3, 10, 10, 10, 10, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15 };
	private int[] unitsInCity =	new int[]{ 0, 0, 0, 0, 0, 3, 3, 3, 3, 3, 8, 10, 10, 10, 10, 10, 15, 15, 15, 15, 15 };

	/// <summary>
	/// Extra IDs appended to the pools by AddYear2Units and AddYear3Units.
	/// </summary>
	private int[] unitsInVillageY2 = new int[]{ 4, 4, 6, 6, 8 };
	private int[] unitsInForestY2 = new int[]{ 8, 11, 11, 12, 12, 15, 15 };
	private int[] unitsInMountainY2 =	new int[]{ 8, 16, 16, 17, 17 };
	private int[] unitsInCityY2 =	new int[]{ 1, 1, 4, 4, 6, 6 };

	private int[] unitsInVillageY3 = new int[]{ 8, 4, 4, 6, 6 };
	private int[] unitsInForestY3 = new int[]{ 8, 11, 11, 12, 12, 15, 15 };
	private int[] unitsInMountainY3 =	new int[]{ 16, 16, 17, 17 };
	private int[] unitsInCityY3 =	new int[]{ 1, 4, 6, 8, 11, 12, 16, 17 };

	/// <summary>
	/// Fixed draw used when tutorial units are on. It always goes to arrVillage, whatever the
	/// place.
	/// </summary>
	private int[] unitsTutorial = new int[] { 10, 3, 0 };
	//Unique Characters
	private int uniqueClericVillage = 33;
	private int uniqueLancerForest = 22;
	private int uniqueSpearmanForest = 24;
	private int uniqueSageMountain = 32;
	private int uniqueRangerCity = 29;
	private int uniqueHunterForest = 28;
	private int uniqueThiefCity = 26;
	private int uniqueBattleMage = 36;
	private int uniqueChampion = 37;
	private int uniqueJavelineer = 38;
	private int uniquePhantom = 39;
	private int uniqueRoyalGuard = 40;
	private int uniqueAndroidGuy = 46;
	//-----------------
	private int numOfUnitInVillage = 3;
	private int numOfUnitInForest = 4;
	private int numOfUnitInMountain = 4;
	private int numOfUnitInCity = 5;

	/// <summary>
	/// Live pools that the draws pick from. They are built in Initialization, grown by the year
	/// additions, reduced by RemoveUnit and saved by SaveTempData.
	/// </summary>
	public ArrayList villageList = new ArrayList();
	public ArrayList forestList = new ArrayList();
	public ArrayList mountainList = new ArrayList();
	public ArrayList cityList = new ArrayList();

	/// <summary>
	/// Scale for the bar: fill is 1 - barWidth * percent / 100, so a value of 1 spans the full bar.
	/// </summary>
	private float barWidth = 1.0f;

	// PlayerPrefs variable
	string prefsRecUnitsVillage = string.Empty;
	string prefsRecUnitsForrest	= string.Empty;
	string prefsRecUnitsMountain = string.Empty;
	string prefsRecUnitsCity = string.Empty;
	string prefsRecUnitsY2Added = string.Empty;
	string prefsRecUnitsY3Added = string.Empty;
	string prefsRecIsSearching = string.Empty;
	string prefsRecRecruitmentDays = string.Empty;
	string prefsRecBaseRecruitmentDays = string.Empty;
	string prefsRecRecruitmentPlace = string.Empty;
	string prefsRecUnitsFound = string.Empty;//array
	// RecruitmentListControl Preference data
	string prefsDaysLeftRLC = string.Empty;
	string prefsRecruitmentPlaceRLC = string.Empty;
	string prefsUnitsFoundRLC = string.Empty;//array
	string prefsRecIsAvailableRLC = string.Empty;
	string prefsRecUniCharFound = string.Empty;

	// Unique Character Flags
	string prefsLancerRecruited = string.Empty;
	string prefsSpearmanRecruited = string.Empty;


	void Awake()
	{
		// Static handle to the live component; OnDestroy sets it back to null so no one reaches a
		// destroyed object.
		instance = this;

		// Restores the tutorial-draw flag (1 means on) and mirrors it to RecruitmentListControl,
		// which keeps its own copy.
		isGenTutorialUnits = PreviewLabs.PlayerPrefs.GetInt( _prefsName.GetIsTutorialUnitsSaveFileName(), 0 ) == 1 ? true : false;
		RecruitmentListControl.isGenTutorialUnits = isGenTutorialUnits;
	}

	void OnDestroy()
	{
		instance = null;
	}
	
	/// <summary>
	/// Call once with the save state. A new game copies the base tables into the pools. A loaded
	/// game reads the pools, the year flags, any running search and the list data from the keys
	/// picked by isTempDataExist, so InitializePrefsName has to run before any read.
	/// </summary>
	public void Initialization(bool NewGame, bool TempDataExist)
	{
		_calendarManager = CalendarManager.Instance;

		isNewGame = NewGame;
		isTempDataExist = TempDataExist;

		if (isNewGame)
		{
			// The pools are appended to, not replaced, so a second call would double them.
			foreach( int i in unitsInVillage)
			{
				villageList.Add( i );
			}
			foreach( int i in unitsInForest)
			{
				forestList.Add( i);
			}
			foreach( int i in unitsInMountain)
			{
				mountainList.Add( i );
			}
			foreach( int i in unitsInCity)
			{
				cityList.Add( i );
			}
		}
		else
		{
			// Set preference variable
			InitializePrefsName(); 

			// Initialize Unique Character flags
			isLancerRecruited = PreviewLabs.PlayerPrefs.GetInt( prefsLancerRecruited ) == 0 ? false : true;
			isSpearmanRecruited = PreviewLabs.PlayerPrefs.GetInt( prefsSpearmanRecruited ) == 0 ? false : true;

			string tempStr = string.Empty;
			// Each pool is stored as IDs joined with '/', such as "3/10/15". An empty string
			// leaves the pool empty, and each piece must parse as an int.
			tempStr = PreviewLabs.PlayerPrefs.GetString( prefsRecUnitsVillage );
			if( tempStr != string.Empty )
			{
				string[] arrUnitIdVillage = tempStr.Split('/');
				for( int i = 0 ; i < arrUnitIdVillage.Length ; i++ )
				{
					villageList.Add( int.Parse( arrUnitIdVillage[i] ) );
				}
			}
			tempStr = PreviewLabs.PlayerPrefs.GetString( prefsRecUnitsForrest );
			if( tempStr != string.Empty )
			{
				string[] arrUnitIdForest = tempStr.Split('/');
				for( int i = 0 ; i < arrUnitIdForest.Length ; i ++)
				{
					forestList.Add( int.Parse( arrUnitIdForest[i] ) );
				}
			}
			tempStr = PreviewLabs.PlayerPrefs.GetString( prefsRecUnitsMountain );
			if( tempStr != string.Empty )
			{
				string[] arrUnitIdMountain = tempStr.Split('/');
				for( int i = 0 ; i < arrUnitIdMountain.Length ; i ++)
				{
					mountainList.Add( int.Parse( arrUnitIdMountain[i] ) );
				}
			}
			tempStr = PreviewLabs.PlayerPrefs.GetString( prefsRecUnitsCity );
			if( tempStr != string.Empty )
			{
				string[] arrUnitIdCity = tempStr.Split('/');
				for( int i = 0 ; i < arrUnitIdCity.Length ; i ++ )
				{
					cityList.Add( int.Parse( arrUnitIdCity[i] ) );
				}
			}
			
			int tempInt = 0;
			// Any positive stored value marks that year's units as already added, so the Add
			// methods will not append them again.
			tempInt = PreviewLabs.PlayerPrefs.GetInt( prefsRecUnitsY2Added );
			if( tempInt > 0 )
			{
				isYear2Added = true;
			}
			tempInt = PreviewLabs.PlayerPrefs.GetInt( prefsRecUnitsY3Added );
			if( tempInt > 0 )
			{
				isYear3Added = true;
			}

			int tempIsSearching = 0;
			tempIsSearching = PreviewLabs.PlayerPrefs.GetInt( prefsRecIsSearching );
			// A search was running when saved. Its timing and draw are restored, and isGenUnit is
			// set false so LateUpdate keeps the saved units instead of drawing new ones.
			if( tempIsSearching > 0 )
			{
				isSearching = true;
				isGenUnit = false;
				recruitmentDays = PreviewLabs.PlayerPrefs.GetFloat( prefsRecRecruitmentDays );
				baseRecruitmentDays = PreviewLabs.PlayerPrefs.GetFloat( prefsRecBaseRecruitmentDays );
				recruitmentPlace = PreviewLabs.PlayerPrefs.GetInt( prefsRecRecruitmentPlace );
				string tmpUnitFound = string.Empty;
				tmpUnitFound = PreviewLabs.PlayerPrefs.GetString( prefsRecUnitsFound );
				if( tmpUnitFound  != string.Empty )
				{
					// The saved draw is loaded into arr, then filed under its place and shared
					// with RecruitmentListControl. If recruitmentPlace is outside 0 to 3, it lands
					// only in arr.
					arr.Clear();
					string[] arrUnitId = tmpUnitFound.Split( '/' );
					for( int i = 0 ; i < arrUnitId.Length ; i ++ )
					{
						arr.Add( int.Parse( arrUnitId[i] ) );
					}
					switch ( recruitmentPlace )
					{
					case 0:
						arrVillage.Clear();
						arrVillage = arr;
						RecruitmentListControl.unitsFound = arrVillage;
						break;
					case 1:
						arrForest.Clear();
						arrForest = arr;
						RecruitmentListControl.unitsFound = arrForest;
						break;
					case 2:
						arrMountain.Clear();
						arrMountain	= arr;
						RecruitmentListControl.unitsFound = arrMountain;
						break;
					case 3:
						arrCity.Clear();
						arrCity = arr;
						RecruitmentListControl.unitsFound = arrCity;
						break;
					}
				}
				// Draws the bar at the restored progress straight away instead of waiting for
				// recruitmentDays to change.
				SetData();
			}
			else
			{
				isSearching = false;
			}

			// Set Recruitment List preference 
			InitializeDataRLC();
		}
	}

	/// <summary>
	/// Chooses the key names that Initialization and InitializeDataRLC read: the temp set when
	/// isTempDataExist is true, otherwise the actual set for the current slot.
	/// </summary>
	private void InitializePrefsName()
	{
		string slotName = _prefsName.GetGameSlot();
		if ( isTempDataExist )
		{
			prefsRecUnitsVillage = _prefsName.TempRecUnitsVillage();
			prefsRecUnitsForrest = _prefsName.TempRecUnitsForest();
			prefsRecUnitsMountain = _prefsName.TempRecUnitsMountain();
			prefsRecUnitsCity = _prefsName.TempRecUnitsCity();
			prefsRecUnitsY2Added = _prefsName.TempRecUnitsY2Added();
			prefsRecUnitsY3Added = _prefsName.TempRecUnitsY3Added();
			prefsRecIsSearching = _prefsName.TempRecIsSearching();
			prefsRecRecruitmentDays = _prefsName.TempRecRecruitmentDays();
			prefsRecBaseRecruitmentDays = _prefsName.TempRecBaseRecruitmentDays();
			prefsRecRecruitmentPlace = _prefsName.TempRecRecruitmentPlace();
			prefsRecUnitsFound = _prefsName.TempRecUnitsFound();	
			
			// RecruitmentListControl
			prefsDaysLeftRLC = _prefsName.TempRecDaysLeftRLC();
			prefsRecruitmentPlaceRLC = _prefsName.TempRecRecruitmentPlaceRLC();
			prefsUnitsFoundRLC = _prefsName.TempRecUnitsFoundRLC();
			prefsRecIsAvailableRLC = _prefsName.TempRecIsAvailableRLC();
			prefsRecUniCharFound = _prefsName.TempRecUniCharacterFound();
	
			// Unique Character Flags
			prefsLancerRecruited = _prefsName.TempUniLancerRecruited();
			prefsSpearmanRecruited = _prefsName.TempUniSpearmanRecruited();
		}
		else
		{
			prefsRecUnitsVillage = _prefsName.RecUnitsVillage();
			prefsRecUnitsForrest = _prefsName.RecUnitsForest();
			prefsRecUnitsMountain = _prefsName.RecUnitsMountain();
			prefsRecUnitsCity = _prefsName.RecUnitsCity();
			prefsRecUnitsY2Added = _prefsName.RecUnitsY2Added();
			prefsRecUnitsY3Added = _prefsName.RecUnitsY3Added();
			prefsRecIsSearching = _prefsName.RecIsSearching();
			prefsRecRecruitmentDays = _prefsName.RecRecruitmentDays();
			prefsRecBaseRecruitmentDays = _prefsName.RecBaseRecruitmentDays();
			prefsRecRecruitmentPlace = _prefsName.RecRecruitmentPlace();
			prefsRecUnitsFound = _prefsName.RecUnitsFound();

			// RecruitmentListControl
			prefsDaysLeftRLC = _prefsName.RecDaysLeftRLC();
			prefsRecruitmentPlaceRLC = _prefsName.RecRecruitmentPlaceRLC();
			prefsUnitsFoundRLC = _prefsName.RecUnitsFoundRLC();
			prefsRecIsAvailableRLC = _prefsName.RecIsAvailableRLC();
			prefsRecUniCharFound = _prefsName.RecUniCharacterFound();
	
			// Unique Character Flags
			prefsLancerRecruited = _prefsName.UniLancerRecruited();
			prefsSpearmanRecruited = _prefsName.UniSpearmanRecruited();
		}
	}

	// Recruitment List Control
	public void InitializeDataRLC()
	{
		if( PreviewLabs.PlayerPrefs.GetInt( prefsRecIsAvailableRLC ) > 0 )
		{
			RecruitmentListControl.daysLeft = PreviewLabs.PlayerPrefs.GetInt( prefsDaysLeftRLC );
			RecruitmentListControl.recruitmentPlace = PreviewLabs.PlayerPrefs.GetInt( prefsRecruitmentPlaceRLC );
			RecruitmentListControl.isRecruitmentAvail = true;
			
			string tmpArrString = string.Empty;
			tmpArrString = PreviewLabs.PlayerPrefs.GetString( prefsUnitsFoundRLC );
			if( tmpArrString != string.Empty )
			{
				// The list is cleared only when a saved string exists, so an empty saved string
				// leaves its current contents in place.
				RecruitmentListControl.unitsFound.Clear();
				string[] arrUnitId = tmpArrString.Split('/');
				for( int i = 0 ; i < arrUnitId.Length ; i++ )
				{
					RecruitmentListControl.unitsFound.Add( int.Parse( arrUnitId[i] ) );
				}
			}
		}
		RecruitmentListControl.isUniCharacterFound = PreviewLabs.PlayerPrefs.GetInt( prefsRecUniCharFound ) == 0 ? false : true;
	}

	void Start ()
	{
		// Fetched again here because LateUpdate's completion branch sets a flag on it.
		_calendarManager = CalendarManager.Instance;
	}
	
	/// <summary>
	/// Appends the year 2 IDs to all four pools once; isYear2Added blocks any repeat, including
	/// after a reload.
	/// </summary>
	public void AddYear2Units()
	{
		if( !isYear2Added )
		{
			foreach(int i in unitsInVillageY2 )
			{
				villageList.Add(i);
			}
			foreach(int i in unitsInForestY2 )
			{
				forestList.Add(i);
			}
			foreach(int i in unitsInMountainY2 )
			{
				mountainList.Add(i);
			}
			foreach(int i in unitsInCityY2 )
			{
				cityList.Add(i);
			}
			isYear2Added = true;
		}
	}

	/// <summary>
	/// Same as the year 2 addition, using the year 3 tables and isYear3Added.
	/// </summary>
	public void AddYear3Units()
	{
		if( !isYear3Added )
		{
			foreach(int i in unitsInVillageY3 )
			{
				villageList.Add(i);
			}
			foreach(int i in unitsInForestY3 )
			{
				forestList.Add(i);
			}
			foreach(int i in unitsInMountainY3 )
			{
				mountainList.Add(i);
			}
			foreach(int i in unitsInCityY3 )
			{
				cityList.Add(i);
			}
			isYear3Added = true;
		}
	}
	
	/// <summary>
	/// Returns num random ints, each in [from, to), since Random.Range with int arguments leaves
	/// out the upper bound.
	/// </summary>
	private int[] InitializeUnitList(int num,int from,int to)
	{
		int[] tmpArray = new int[num];
		for(int i=0;i<tmpArray.Length;i++)
		{
			tmpArray[i] = Random.Range(from,to);
		}
		return tmpArray;
	}

	void LateUpdate()
	{
		if ( isSearching )
		{
			// Draws the units once per search: on the first frame after isSearching turns true
			// while isGenUnit is still true.
			if ( isGenUnit )
			{
				if( isGenTutorialUnits )
				{
					// Tutorial mode skips the pools and uniques and always gives the fixed
					// tutorial set, stored as the village draw.
					arr.Clear();
					arrVillage.Clear();
					arrVillage = TutorialUnits();
					RecruitmentListControl.unitsFound = arrVillage;
					RecruitmentListControl.isGenTutorialUnits = true;
				}
				else
				{
					arr.Clear();
					switch ( recruitmentPlace )
					{
					case 0:
						arrVillage.Clear();
						arrVillage = UnitRandomrizer(numOfUnitInVillage, villageList);
						RecruitmentListControl.unitsFound = arrVillage;
						break;
					case 1:
						arrForest.Clear();
						arrForest = UnitRandomrizer(numOfUnitInForest, forestList);
						RecruitmentListControl.unitsFound = arrForest;
						break;
					case 2:
						arrMountain.Clear();
						arrMountain	= UnitRandomrizer(numOfUnitInMountain, mountainList);
						RecruitmentListControl.unitsFound = arrMountain;
						break;
					case 3:
						arrCity.Clear();
						arrCity = UnitRandomrizer(numOfUnitInCity, cityList);
						RecruitmentListControl.unitsFound = arrCity;
						break;
					}
				}
				
				isGenUnit = false;
			}

			// A value of -1 ends the search. It resets the timing and the bar, gives the list 7
			// days, records the place for it, moves the list panel to its set position, queues it
			// behind blockLayer and plays a notification. It also sets isGenUnit so the next
			// search draws again.
			if ( recruitmentDays == -1 )
			{
				_calendarManager.isPopUpExist = true;
				isSearching = false;
				isGenUnit = true;
				isUnitsAvailable = true;
				recruitmentBar.GetComponent<RecruitmentBarControl>().recruitBarValue = 0;
				recruitmentBar.GetComponent<RecruitmentBarControl>().isUpdate = true;
				recruitmentDays = 0;
				baseRecruitmentDays = 0;
				RecruitmentListControl.daysLeft = 7;
				RecruitmentListControl.recruitmentPlace = recruitmentPlace;
				recruitmentList.transform.localPosition = recruitmentList.GetComponent<InitPosition>().desiredPosition;
				BaseManager<PanelManager>.Instance.AddToPanelQueue( recruitmentList, blockLayer );
				_soundManager.PlayNotification();
			}
			else if ( tempRecruitmentDays != recruitmentDays )
			{
				float percentage = ( recruitmentDays / baseRecruitmentDays ) * 100.0f;
				if ( percentage < 0 )
				{
					percentage = 0;
				}
				if ( percentage > 100 )
				{
					percentage = 100;
				}
				progressBar = 1.0f - ( barWidth * percentage * (1.0f/100.0f) );
				recruitmentBar.GetComponent<RecruitmentBarControl>().recruitBarValue = progressBar;
				recruitmentBar.GetComponent<RecruitmentBarControl>().isUpdate = true;	
				tempRecruitmentDays = recruitmentDays;
			}
		}
	}
	
	/// <summary>
	/// Caps the count at the pool size, then subtracts the unique characters that
	/// AddUniqueCharacter has just put at the front of arr. Example: a village pool of 20, a limit
	/// of 3 and one unique gives 2 random picks. If the result is zero or negative, no random picks
	/// are made.
	/// </summary>
	private ArrayList UnitRandomrizer( int numOfUnits, ArrayList aryList )
	{
		int tmpNumOfUnit = 0;  

		if( aryList.Count < numOfUnits )
		{
			tmpNumOfUnit = aryList.Count;
		}
		else
		{
			tmpNumOfUnit = numOfUnits;
		}  


		// number of unique characters found
		int numUniqueCharactersFound = 0;
		numUniqueCharactersFound = AddUniqueCharacter(); // ADD UNIQUE CHARACTERS
		tmpNumOfUnit -= numUniqueCharactersFound;  


		int num = 0;

		ArrayList unique = new ArrayList();
		// The distinct-index check stops one pool slot being drawn twice. Repeated IDs in the pool
		// can still give the same ID twice. It needs the pick count not to exceed aryList.Count,
		// or the loop never ends; the cap above keeps that true.
		for(int i =0;i< tmpNumOfUnit;i++)
		{
			num = Random.Range(0,aryList.Count);
			while(unique.Contains(num))
			{
				num = Random.Range(0,aryList.Count);
			}
			unique.Add(num);
			arr.Add(aryList[num]);
		}
		return arr;
	}

	/// <summary>
	/// Appends the tutorial IDs to arr and returns arr itself.
	/// </summary>
	private ArrayList TutorialUnits()
	{

		for(int i =0;i< unitsTutorial.Length;i++)
		{
			arr.Add(unitsTutorial[i]);
		}


		return arr;
	}


	// Unique Characters
	private int AddUniqueCharacter()
	{
		int numCharactersAdded = 0;

		switch ( recruitmentPlace )
		{
		case 0:		// Village
			// Cleric
			if( RecruitmentControl.isUniClericVilEnable )
			{
				arr.Add( uniqueClericVillage );
				unitCharId = 3;
				RecruitmentControl.isUniClericVilEnable = false;
				numCharactersAdded += 1;
			}
			// Lancer
			if( RecruitmentControl.isUniLancerForEnable )
			{
				arr.Add( uniqueLancerForest );
				unitCharId = 0;
				RecruitmentControl.isUniLancerForEnable = false;
				numCharactersAdded += 1;
			}
			// Spearman
			if( RecruitmentControl.isUniSpearmanForEnable )
			{
				arr.Add( uniqueSpearmanForest );
				unitCharId = 1;
				RecruitmentControl.isUniSpearmanForEnable = false;
				numCharactersAdded += 1;
			}
			break;
		case 1:		// Forest
			// Hunter
			if( RecruitmentControl.isUniHunterForEnable )
			{
				arr.Add( uniqueHunterForest );
				unitCharId = 5;
				RecruitmentControl.isUniHunterForEnable = false;
				numCharactersAdded += 1;
			}
			// Phantom
			if( RecruitmentControl.isUniPhantomEnable )
			{
				arr.Add( uniquePhantom );
				unitCharId = 10;
				RecruitmentControl.isUniPhantomEnable = false;
				numCharactersAdded += 1;
			}
			// Android
			if( RecruitmentControl.isUniAndroidGuyEnable )
			{
				arr.Add( uniqueAndroidGuy );
				unitCharId = 12;
				RecruitmentControl.isUniAndroidGuyEnable = false;
				numCharactersAdded += 1;
			}
			
			break;
		case 2:		// Mountain
			// Sage
			if( RecruitmentControl.isUniSageMouEnable )
			{
				arr.Add( uniqueSageMountain );
				unitCharId = 2;
				RecruitmentControl.isUniSageMouEnable = false;
				numCharactersAdded += 1;
			}
			// BattleMage
			if( RecruitmentControl.isUniBattleMageEnable )
			{
				arr.Add( uniqueBattleMage );
				unitCharId = 7;
				RecruitmentControl.isUniBattleMageEnable = false;
				numCharactersAdded += 1;
			}
			// Javelineer
			if( RecruitmentControl.isUniJavelineerEnable )
			{
				arr.Add( uniqueJavelineer );
				unitCharId = 9;
				RecruitmentControl.isUniJavelineerEnable = false;
				numCharactersAdded += 1;
			}
			
			break;
		case 3:		// City
			// Ranger
			if( RecruitmentControl.isUniRangerCityEnable )
			{
				arr.Add( uniqueRangerCity );
				unitCharId = 4;
				RecruitmentControl.isUniRangerCityEnable = false;
				numCharactersAdded += 1;
			}
			// Thief
			if( RecruitmentControl.isUniThiefCityEnable )
			{
				arr.Add( uniqueThiefCity );
				unitCharId = 6;
				RecruitmentControl.isUniThiefCityEnable = false;
				numCharactersAdded += 1;
			}
			// Champion
			if( RecruitmentControl.isUniChampionEnable )
			{
				arr.Add( uniqueChampion );
				unitCharId = 8;
				RecruitmentControl.isUniChampionEnable = false;
				numCharactersAdded += 1;
			}
			// Royal Guard
			if( RecruitmentControl.isUniRoyalGuardEnable )
			{
				arr.Add( uniqueRoyalGuard );
				unitCharId = 11;
				RecruitmentControl.isUniRoyalGuardEnable = false;
				numCharactersAdded += 1;
			}
			numCharactersAdded += EventLancerSpearmanChecking();  
			
			break;
		}
		return numCharactersAdded;
	}

	/// <summary>
	/// Computes the bar fill from the current days, with the same clamp and formula as LateUpdate.
	/// It pushes the value through SetBarValue and records the days so LateUpdate does not redraw
	/// the same value.
	/// </summary>
	public void SetData()
	{
		float percentage = ( recruitmentDays / baseRecruitmentDays ) * 100.0f;
		if ( percentage < 0 )
		{
			percentage = 0;
		}
		if ( percentage > 100 )
		{
			percentage = 100;
		}
		progressBar = 1.0f - ( barWidth * percentage / 100.0f );
		recruitmentBar.GetComponent<RecruitmentBarControl>().SetBarValue( progressBar );
		tempRecruitmentDays = recruitmentDays;
	}

	/// <summary>
	/// Removes the first entry equal to iId from the pool of the given place (0 to 3); any other
	/// place value does nothing. Other copies of the same ID stay in the pool.
	/// </summary>
	public void RemoveUnit(int iRecruitPlace, int iId)
	{
		int index = 0;
		switch( iRecruitPlace )
		{
		case 0:		// Village
			for( int i = 0 ; i < villageList.Count ; i++ )
			{
				if( (int)villageList[i] == iId )
				{
					index = i;
					break;
				}
			}
			villageList.RemoveAt( index );
			break;
		case 1:		// Forest
			for( int i = 0 ; i < forestList.Count ; i++ )
			{
				if( (int)forestList[i] == iId )
				{
					index = i;
					break;
				}
			}
			forestList.RemoveAt( index );
			break;
		case 2:		// Mountain
			for( int i = 0 ; i < mountainList.Count ; i++ )
			{
				if( (int)mountainList[i] == iId )
				{
					index = i;
					break;
				}
			}
			mountainList.RemoveAt( index );
			break;
		case 3:		// City
			for( int i = 0 ; i < cityList.Count ; i++ )
			{
				if( (int)cityList[i] == iId )
				{
					index = i;
					break;
				}
			}
			cityList.RemoveAt( index );
			break;			
		}
	}

	/// <summary>
	/// Writes the current state to the temp keys: unique flags, the four pools, the year flags, the
	/// search timing and place, the current draw in arr, and the RecruitmentListControl fields.
	/// Lists become '/'-joined strings with the trailing '/' removed, so [3, 10] becomes "3/10" and
	/// an empty list becomes an empty string.
	/// </summary>
	public void SaveTempData()
	{
		string tempStr = string.Empty;
		
		PreviewLabs.PlayerPrefs.SetInt( _prefsName.TempUniLancerRecruited(), isLancerRecruited ? 1 : 0  );
		PreviewLabs.PlayerPrefs.SetInt( _prefsName.TempUniSpearmanRecruited(), isSpearmanRecruited ? 1 : 0 );

		// REC UNITS IN VILLAGE
		for( int i = 0 ; i < villageList.Count ; i ++ )
		{
			tempStr = tempStr + villageList[i].ToString() + "/";
		}
		if( tempStr != string.Empty )
		{
			tempStr = tempStr.Remove( tempStr.Length-1 );
		}
		PreviewLabs.PlayerPrefs.SetString( _prefsName.TempRecUnitsVillage(), tempStr );
		
		// REC UNITS IN FOREST
		tempStr = string.Empty;
		for( int i = 0 ; i < forestList.Count ; i ++ )
		{
			tempStr = tempStr + forestList[i].ToString() + "/";
		}
		if( tempStr != string.Empty )
		{
			tempStr = tempStr.Remove( tempStr.Length-1 );
		}
		PreviewLabs.PlayerPrefs.SetString( _prefsName.TempRecUnitsForest(), tempStr );
		
		// REC UNITS IN MOUNTAIN
		tempStr = string.Empty;
		for( int i = 0 ; i < mountainList.Count ; i ++ )
		{
			tempStr = tempStr + mountainList[i].ToString() + "/";
		}
		if( tempStr != string.Empty )
		{
			tempStr = tempStr.Remove( tempStr.Length-1 );
		}
		PreviewLabs.PlayerPrefs.SetString( _prefsName.TempRecUnitsMountain(), tempStr );

		// REC UNITS IN CITY
		tempStr = string.Empty;
		for( int i = 0 ; i < cityList.Count ; i ++ )
		{
			tempStr = tempStr + cityList[i].ToString() + "/";
		}
		if( tempStr != string.Empty )
		{
			tempStr = tempStr.Remove( tempStr.Length-1 );
		}
		PreviewLabs.PlayerPrefs.SetString( _prefsName.TempRecUnitsCity(), tempStr );

		PreviewLabs.PlayerPrefs.SetInt( _prefsName.TempRecUnitsY2Added(), isYear2Added ? 1 : 0 );
		PreviewLabs.PlayerPrefs.SetInt( _prefsName.TempRecUnitsY3Added(), isYear3Added ? 1 : 0 );
		PreviewLabs.PlayerPrefs.SetInt( _prefsName.TempRecIsSearching(), isSearching ? 1 : 0 );
		PreviewLabs.PlayerPrefs.SetFloat( _prefsName.TempRecRecruitmentDays(), recruitmentDays );
		PreviewLabs.PlayerPrefs.SetFloat( _prefsName.TempRecBaseRecruitmentDays(), baseRecruitmentDays );
		PreviewLabs.PlayerPrefs.SetInt( _prefsName.TempRecRecruitmentPlace(), recruitmentPlace );


		// REC UNITS FOUND
		tempStr = string.Empty;
		for( int i = 0 ; i < arr.Count ; i ++ )
		{
			tempStr = tempStr + arr[i].ToString() + "/";
		}
		if( tempStr != string.Empty )
		{
			tempStr = tempStr.Remove( tempStr.Length-1 );
		}
		PreviewLabs.PlayerPrefs.SetString( _prefsName.TempRecUnitsFound(), tempStr );

		// RecruitmentListControl DATA TO SAVE
		PreviewLabs.PlayerPrefs.SetInt( _prefsName.TempRecDaysLeftRLC(), RecruitmentListControl.daysLeft );
		PreviewLabs.PlayerPrefs.SetInt( _prefsName.TempRecRecruitmentPlaceRLC(), RecruitmentListControl.recruitmentPlace );
		PreviewLabs.PlayerPrefs.SetInt( _prefsName.TempRecIsAvailableRLC(), RecruitmentListControl.isAvailable ? 1 : 0 );
		PreviewLabs.PlayerPrefs.SetInt( _prefsName.TempRecUniCharacterFound(), RecruitmentListControl.isUniCharacterFound ? 1 : 0 );

		string tmpArrString = string.Empty;
		for( int i = 0 ; i < RecruitmentListControl.unitsFound.Count ; i ++ )
		{
			tmpArrString = tmpArrString + RecruitmentListControl.unitsFound[i] + "/";
		}
		if( tmpArrString != string.Empty )
		{
			tmpArrString = tmpArrString.Remove( tmpArrString.Length-1 );
		}
		PreviewLabs.PlayerPrefs.SetString( _prefsName.TempRecUnitsFoundRLC(), tmpArrString );
	}

	/// <summary>
	/// Copies each temp entry to its actual key as stored, including the per-place count strings
	/// for each unit class. It then writes the tutorial flag straight from the live static value,
	/// not from a temp key.
	/// </summary>
	public void SaveTempDataIntoActualData()
	{
		// UNIQUE CHARACTER FLAGS
		PreviewLabs.PlayerPrefs.SetInt( _prefsName.UniLancerRecruited(), PreviewLabs.PlayerPrefs.GetInt( _prefsName.TempUniLancerRecruited() ));
		PreviewLabs.PlayerPrefs.SetInt( _prefsName.UniSpearmanRecruited(), PreviewLabs.PlayerPrefs.GetInt( _prefsName.TempUniSpearmanRecruited() ));

		// RECRUITMENT CONTROL
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecUnitsVillage(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecUnitsVillage() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecUnitsForest(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecUnitsForest() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecUnitsMountain(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecUnitsMountain() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecUnitsCity(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecUnitsCity() ));
		PreviewLabs.PlayerPrefs.SetInt( _prefsName.RecUnitsY2Added(), PreviewLabs.PlayerPrefs.GetInt( _prefsName.TempRecUnitsY2Added() ));
		PreviewLabs.PlayerPrefs.SetInt( _prefsName.RecUnitsY3Added(), PreviewLabs.PlayerPrefs.GetInt( _prefsName.TempRecUnitsY3Added() ));
		PreviewLabs.PlayerPrefs.SetInt( _prefsName.RecIsSearching(), PreviewLabs.PlayerPrefs.GetInt( _prefsName.TempRecIsSearching() ));
		PreviewLabs.PlayerPrefs.SetFloat( _prefsName.RecRecruitmentDays(), PreviewLabs.PlayerPrefs.GetFloat( _prefsName.TempRecRecruitmentDays() ));
		PreviewLabs.PlayerPrefs.SetFloat( _prefsName.RecBaseRecruitmentDays(), PreviewLabs.PlayerPrefs.GetFloat( _prefsName.TempRecBaseRecruitmentDays() ));
		PreviewLabs.PlayerPrefs.SetInt( _prefsName.RecRecruitmentPlace(), PreviewLabs.PlayerPrefs.GetInt( _prefsName.TempRecRecruitmentPlace() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecUnitsFound(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecUnitsFound() ));

		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecNumKnightVill(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecNumKnightVill() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecNumKnightForr(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecNumKnightForr() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecNumKnightMoun(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecNumKnightMoun() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecNumKnightCity(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecNumKnightCity() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecNumArcherVill(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecNumArcherVill() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecNumArcherForr(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecNumArcherForr() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecNumArcherMoun(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecNumArcherMoun() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecNumArcherCity(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecNumArcherCity() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecNumWarriorVill(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecNumWarriorVill() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecNumWarriorForr(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecNumWarriorForr() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecNumWarriorMoun(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecNumWarriorMoun() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecNumWarriorCity(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecNumWarriorCity() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecNumMageVill(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecNumMageVill() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecNumMageForr(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecNumMageForr() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecNumMageMoun(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecNumMageMoun() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecNumMageCity(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecNumMageCity() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecNumThiefVill(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecNumThiefVill() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecNumThiefForr(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecNumThiefForr() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecNumThiefMoun(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecNumThiefMoun() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecNumThiefCity(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecNumThiefCity() ));

		// RECRUITMENT LIST CONTROL
		PreviewLabs.PlayerPrefs.SetInt( _prefsName.RecDaysLeftRLC(), PreviewLabs.PlayerPrefs.GetInt( _prefsName.TempRecDaysLeftRLC() ));
		PreviewLabs.PlayerPrefs.SetInt( _prefsName.RecRecruitmentPlaceRLC(), PreviewLabs.PlayerPrefs.GetInt( _prefsName.TempRecRecruitmentPlaceRLC() ));
		PreviewLabs.PlayerPrefs.SetString( _prefsName.RecUnitsFoundRLC(), PreviewLabs.PlayerPrefs.GetString( _prefsName.TempRecUnitsFoundRLC() ));
		PreviewLabs.PlayerPrefs.SetInt( _prefsName.RecIsAvailableRLC(), PreviewLabs.PlayerPrefs.GetInt( _prefsName.TempRecIsAvailableRLC() ));
		PreviewLabs.PlayerPrefs.SetInt( _prefsName.RecUniCharacterFound(), PreviewLabs.PlayerPrefs.GetInt( _prefsName.TempRecUniCharacterFound() ));

		PreviewLabs.PlayerPrefs.SetInt( _prefsName.GetIsTutorialUnitsSaveFileName(), isGenTutorialUnits ? 1 : 0 );
	}

	/// <summary>
	/// Static fields outlive any one component, so this resets the search state, the unique
	/// switches, the per-place draws and the shared RecruitmentListControl fields to their defaults
	/// before another game uses them.
	/// </summary>
	public void ClearStaticData()
	{
		isSearching = false;
		isGenTutorialUnits = false;
		recruitmentDays = 0;
		baseRecruitmentDays = 0;
		recruitmentPlace = -1;
		
		isUniClericVilEnable = false;
		isUniLancerForEnable = false;
		isUniSpearmanForEnable = false;
		
		isUniSageMouEnable = false;
		
		isUniRangerCityEnable = false;
		
		isUniHunterForEnable = false;
		
		
		isUniThiefCityEnable = false;
		
		isUniBattleMageEnable = false;
		
		isUniChampionEnable = false;
		isUniJavelineerEnable = false;
		
		isUniPhantomEnable = false;
		
		isUniRoyalGuardEnable = false;
		
		isLancerRecruited = false;
		isSpearmanRecruited = false;
		
		isUniAndroidGuyEnable = false;
		
		unitCharId = -1;
		
		arrVillage.Clear();
		arrForest.Clear();
		arrMountain.Clear();
		arrCity.Clear();
		tempRecruitmentDays = 0;
		isGenUnit = true;

		RecruitmentListControl.unitsFound.Clear();
		RecruitmentListControl.daysLeft = 0;
		RecruitmentListControl.recruitmentPlace = -1;
		RecruitmentListControl.isUniCharacterFound = false;
		RecruitmentListControl.isAvailable = false;
		RecruitmentListControl.isRecruitmentAvail = false;
		RecruitmentListControl.unitList.Clear();
		RecruitmentListControl.isTutorialShown = false;
		RecruitmentListControl.isGenTutorialUnits = false;
		RecruitmentListControl.isRecruitUnitRemoved = false;
	}

	/// <summary>
	/// Used only for city draws, and only after the lancer event is complete. A negative
	/// playersChoice offers the lancer and a positive one the spearman, each only if not yet
	/// recruited; a choice of 0 offers neither. Random.Range(0,100) gives 0 to 99, so the test
	/// &lt;= 5 passes for 6 values, a 6 percent chance. It returns how many units it added, 0 or 1.
	/// </summary>
	private int EventLancerSpearmanChecking()
	{
		int numUnitFound = 0;

		if( EventLancerManager.isEventCompleted )
		{
			if(EventLancerControl.playersChoice < 0 && !isLancerRecruited)
			{
				int tmpChance = Random.Range(0,100);
				if( tmpChance <= 5 )
				{
					arr.Add(uniqueLancerForest);
					unitCharId = 0;
					numUnitFound += 1;
				}
			}
			else if( EventLancerControl.playersChoice > 0 && !isSpearmanRecruited)
			{
				int tmpChance = Random.Range(0,100);
				if(tmpChance <= 5)
				{
					arr.Add( uniqueSpearmanForest );
					unitCharId = 1;
					numUnitFound += 1;
				}
			}
		}
		return numUnitFound;
	}

}
