/*
 * Drives one lobby unit slot: it tracks training progress, awards stat experience on fixed days,
 * and keeps the avatar, icon, progress bar and pop-ups in step. UpdateTrainingDays advances one
 * day and grants experience through UpdateStatPoint, which raises a stat once its counter reaches
 * the threshold from CalculateExpRequirement, then copies unitData into PlayerManager.playerUnits.
 * FixedUpdate redraws the bar when trainingDays changes and ends training once DaysTrained passes
 * baseTrainingDays. Storage goes through PreviewLabs.PlayerPrefs under per-unit keys built by
 * PlayerPrefsDeclaration: SaveData writes temp keys, SaveTempDataIntoActualData copies them to the
 * committed keys, and SetData reads either set back.
 */
using UnityEngine;

public class LobbyUnitManager : MonoBehaviour {
	
	public int level = 1;
	
	public int battleId;
	
	public int pkId;//all levels
	/// <summary>
	/// Used as the index into each training sprite array read by UpdateAvatarSprite and
	/// FixedUpdate, so it must be in range for those arrays.
	/// </summary>
	public int id;//individual levels
	/// <summary>
	/// Values 0 to 11 pick the activity in UpdateAvatarSprite and UpdateTrainingDays, with 0 as
	/// rest; -1 matches no case in either switch.
	/// </summary>
	public int trainingState = -1;//-1is not training

	public GameObject childTrainIcon;
	public GameObject childTrainBar;
	public GameObject avatar;
	public GameObject avatarTexture;
	public GameObject goLevel;
	public GameObject statsIncreasePopUp;
	public GameObject statsExperience;
	public GameObject trainMePopUp;
	
	public bool isTraining;
	public float trainingDays;
	public float baseTrainingDays;
	public float currentTrainingDay;
	/// <summary>
	/// Full-bar scale: every bar value is a clamped 0 to 100 percentage mapped onto 0..barWidth.
	/// ClearSlotData sets it back to 1.
	/// </summary>
	private float barWidth = 1;
	
	public bool isLock;
	public bool isEmpty;
	
	public Unit unitData;
	
	public int trainingType;
	public int lastTraining;
	
	private UIAtlas basic1;
    private UIAtlas basic2;
    private UIAtlas advance1;
    private UIAtlas advance2;

    private UISlicedSprite _slicedSprite;
    private UISprite _sprite;
	
	private UISprite _trainingAvatarSprite;
	
	private UILabel _labelLevel;
	
	private UITexture _textureAvatar;
	
	/// <summary>
	/// Last trainingDays value pushed to the bar. FixedUpdate compares against it, so the bar is
	/// redrawn only when the count changes.
	/// </summary>
	private float tempTrainingDays;
	
	/// <summary>
	/// Completed fraction of training, worked out as 1 minus the remaining fraction.
	/// </summary>
	private float progressBar;	
	
	//Exp and Levelling
	
	/// <summary>
	/// Unit Details separated by '/'
	/// *[0]level 
	/// *[1]training state 
	/// *[2]training days
	/// *[3]base training days
	/// *[4]current training days
	/// *[5]required experience points
	/// *[6]last training
	/// *[7]training type
	/// </summary>
	private string prefsUnitDetails = "UnitTraining";
	public string unitDetails;
	private string[] splitDetails;
	
	/// <summary>
	/// Default key names. PlayerPrefsDeclaration replaces these and appends pkId before SetData,
	/// SaveData and SavaStatsData read or write them.
	/// </summary>
	private string prefsExpStamina = "ExpStamina";
	private string prefsExpStrength = "ExpStrength";
	private string prefsExpIntelligence = "ExpIntelligence";
	private string prefsExpAgility = "ExpAgility";
	
	/// <summary>
	/// Experience threshold for the stat last passed to CalculateExpRequirement. It is also saved
	/// as field 5 of unitDetails.
	/// </summary>
	public int req;
	
	/// <summary>
	/// Per-stat experience counters. Each one resets to 0 when its stat rises, so any surplus is
	/// dropped.
	/// </summary>
	public int currentExpSta;
	public int currentExpStr;
	public int currentExpInt;
	public int currentExpAgi;	
	
	/// <summary>
	/// Numeric values match the iStatType arguments: Stamina 0, Strength 1, Intelligence 2, Agility
	/// 3.
	/// </summary>
	private enum statType
	{	Stamina,
		Strength,
		Intelligence,
		Agility
	}
	
	public int totalStats;
	public int requiredExp;
	
	public int iStat;
	
	
	/// <summary>
	/// Guards UpdateAvatarSprite so textures load once per state. It is cleared when training ends,
	/// and in ClearSlotData and SetTrainingData.
	/// </summary>
	private bool isAvatarUpdated;
	
	private System.Collections.Generic.List<Unit> playerUnits = new System.Collections.Generic.List<Unit>();
	
	private TrainingSpriteEnum _trainingSpriteEnum = TrainingSpriteEnum.GetInstance();
	
	/// <summary>
	/// Reference avatar height and Y position. ChangeTrainingAvatar scales this height by 0.7 and
	/// raises taller textures above this Y.
	/// </summary>
	private float stdAvatarHeight = 157f;
	private float stdAvatarPostY = 30f;
	
	public string atlasName = string.Empty;
	
	// Exp/Level - Start Here
	
	
	private UIAtlas _atlas;
	
	private TraningPopUpControl _trainingPopUpControl;
	private ExperienceBarControl _expBarControl;
	
	//Check If Double Stats Of Training Is On
	private UpgradeFacilityManager _upgradeFacilityManager;
	/// <summary>
	/// Once true, it stays true for this component, so UpdateStatPoint stops querying
	/// UpgradeFacilityManager. ClearSlotData does not reset it.
	/// </summary>
	public bool isDoubleEffectiveness = false;

    private PrefsName _prefsName = PrefsName.GetInstance();
	
	// Exp/Level - End Here
	
	
	/***************************************************************************/
	
	public void FixedUpdate()
	{
		//Only Run If Training
		if(unitData != null)
		if(unitData.IsInTraining)
		{	
			// Always update the avatar when training progress
			UpdateAvatarSprite();
			
			// Indicator For Unit is Ready
			if(unitData.DaysTrained > baseTrainingDays)
			{				
				// Set Idle
				isTraining = false;
				// Clearing this lets the next UpdateAvatarSprite call reload textures.
				// UpdateAvatarSprite already ran above in this tick, so _sprite and _textureAvatar
				// are fetched before the rest-avatar swap below.
				isAvatarUpdated = false;
				
				// Display Useless Bar
				childTrainBar.GetComponent<TrainingBarControl>().trainingBarValue = 0;
				// A bar value of 0 with isUpdate set shows an empty bar once training ends.
				childTrainBar.GetComponent<TrainingBarControl>().isUpdate = true;
				
				// Idle Texture
				ChangeTrainingAvatar("basic/rest/"+_trainingSpriteEnum.Rest[id]);
				
				// Enable Icon
				ChangeTrainingIcon(0);			
				
				// Reset Values
				trainingDays = 0;
				
				// Clearing the unit's flag and day count keeps this block from running again. The
				// finish check is strictly greater-than, so with baseTrainingDays 12 training ends
				// only once DaysTrained reaches 13.
				unitData.IsInTraining = false;
				unitData.DaysTrained = 0;
				
				return;
			}
			
			// Update Bar
			else if(tempTrainingDays != trainingDays)
			{
				// Remaining fraction as a percentage. For example, trainingDays 3 of
				// baseTrainingDays 12 gives 25, so progressBar becomes 0.75.
				float percentVal = ((float)trainingDays / (float)baseTrainingDays) * 100f;
				
				// To Avoid RoundOff And Out Of Range Value
				if(percentVal < 0f)
				{
					percentVal = 0f;
				}
				
				if(percentVal > 100f)
				{
					percentVal = 100f;
				}
				
				progressBar = 1 - (barWidth * percentVal / 100f);
				
				childTrainBar.GetComponent<TrainingBarControl>().trainingBarValue = progressBar;
				childTrainBar.GetComponent<TrainingBarControl>().isUpdate = true;				
				
				// Remember the drawn value so later ticks skip the bar until UpdateTrainingDays
				// changes trainingDays.
				tempTrainingDays = trainingDays;
			}			
		}
	}
	
	
	/// <summary>
	/// Caches the icon sprite and avatar texture components, then loads the avatar texture for
	/// trainingState from that activity's array indexed by id, and sets the small icon whose index
	/// equals the state number. A state outside 0 to 11 loads nothing but still marks the avatar as
	/// updated, so nothing is retried until isAvatarUpdated is cleared.
	/// </summary>
	public void UpdateAvatarSprite()
	{
		if(!isAvatarUpdated)
		{
			// ChangeTrainingIcon and ChangeTrainingAvatar write to these cached components, so
			// they must be fetched before either runs.
			_sprite = childTrainIcon.GetComponent<UISprite>();
			_textureAvatar = avatarTexture.GetComponent<UITexture>();
			
			switch(trainingState)
			{	
				//Idle or Rest
				case 0 : //Rest
					ChangeTrainingAvatar("basic/rest/"+_trainingSpriteEnum.Rest[id]);
					ChangeTrainingIcon(0);
					break;
				//Basic
				case 1 : //Gym
					ChangeTrainingAvatar("basic/gym/"+_trainingSpriteEnum.Gym[id]);
					ChangeTrainingIcon(1);					
                break;
				case 2 : //Read
					ChangeTrainingAvatar("basic/read/"+_trainingSpriteEnum.Read[id]);
					ChangeTrainingIcon(2);
					break;
				case 3 : //Dance
					ChangeTrainingAvatar("basic/dance/"+_trainingSpriteEnum.Dance[id]);
					ChangeTrainingIcon(3);
					break;
				case 4 :  //Swim
					ChangeTrainingAvatar("basic/swim/"+_trainingSpriteEnum.Swim[id]);
					ChangeTrainingIcon(4);
					break;
				case 5 : //Travel
					ChangeTrainingAvatar("basic/travel/"+_trainingSpriteEnum.Travel[id]);
					ChangeTrainingIcon(5);
					break;
				//Advance
				case 6 : //Sword
					ChangeTrainingAvatar("advance/swordplay/"+_trainingSpriteEnum.Swordplay[id]);
					ChangeTrainingIcon(6);
					break;
				case 7 : //Equestrian
					ChangeTrainingAvatar("advance/equestrian/"+_trainingSpriteEnum.Equestrian[id]);
					ChangeTrainingIcon(7);
					break;
				case 8 : //Debate
					ChangeTrainingAvatar("advance/debate/"+_trainingSpriteEnum.Debate[id]);
					ChangeTrainingIcon(8);
					break;
				case 9  : //Chess
					ChangeTrainingAvatar("advance/chess/"+_trainingSpriteEnum.Chess[id]);
					ChangeTrainingIcon(9);
					break;
				case 10 :  //Wrestle
					ChangeTrainingAvatar("advance/wrestle/"+_trainingSpriteEnum.Wrestle[id]);
					ChangeTrainingIcon(10);
					break;
				case 11 : //Hunting
					ChangeTrainingAvatar("advance/hunting/"+_trainingSpriteEnum.Hunting[id]);
					ChangeTrainingIcon(11);
					break;
			}			
			
			isAvatarUpdated = true;
		}
	}				
	
	/// <summary>
	/// Sets req to 3 plus the triangular number of the chosen stat divided by 10 in integer
	/// division. Strength 25 gives 2, triangular 3, so req is 6; a stat of 9 gives req 3. An
	/// iStatType outside 0 to 3 leaves totalStats at its previous value.
	/// </summary>
	public void CalculateExpRequirement(int iStatType)
	{
	    req = 3;
		switch(iStatType)
		{
		case (int)statType.Strength:
			totalStats = unitData.Strength;
			break;			
		case (int)statType.Stamina:
			totalStats = unitData.Stamina;			
			break;
		case (int)statType.Intelligence:
			totalStats = unitData.Intelligence;			
			break;
		case (int)statType.Agility:
			totalStats = unitData.Agility;			
			break;
		}
		
		int x = 0;
		x = totalStats/10;
		req = TriangularNumber(x) + req;
	
	}
	
	/// <summary>
	/// Returns n(n+1)/2 in integer math, so 4 gives 10. The result is never negative for integer n,
	/// so req never drops below 3.
	/// </summary>
	private int TriangularNumber(int n)
	{
		int weeklyNewTotal = 0;
		weeklyNewTotal = ((n*(n+1))/2);
		return weeklyNewTotal;
	}
	
	
	/// <summary>
	/// Advances training one day and grants experience when the incremented DaysTrained hits a day
	/// listed for the current activity, then copies unitData into the player list. unitData is read
	/// without a null check, so it must be set. Stat arguments follow statType, so Gym feeds
	/// Strength, Read feeds Intelligence, Dance feeds Agility and Swim feeds Stamina.
	/// </summary>
	public void UpdateTrainingDays()
	{
		trainingDays -= 1;
		unitData.DaysTrained +=1;
		
	
		switch(trainingState)
		{	
			//Idle or Rest
		case 0 : //Rest		//3-0
			break;
			//Basic
		case 1 : //Gym			//3-12
			// The check comes after the increment, so day 2 means the second call in this training
			// run.
			if(unitData.DaysTrained == 2)
			{
				UpdateStatPoint(1, 3);
			}	
			else if(unitData.DaysTrained == 4)
			{
				UpdateStatPoint(1, 3);
			}
			break;
		case 2 : //Read		//3-10		
			if(unitData.DaysTrained == 2)
			{
				UpdateStatPoint(2, 3);
			}	
			else if(unitData.DaysTrained == 4)
			{
				UpdateStatPoint(2, 3);
			}
			break;
		case 3 : //Dance			//3-8
			if(unitData.DaysTrained == 2)
			{
				UpdateStatPoint(3, 3);
			}	
			else if(unitData.DaysTrained == 4)
			{
				UpdateStatPoint(3, 3);
			}
			break;
		case 4 :  //Swim		//3-9
			if(unitData.DaysTrained == 2)
			{
				UpdateStatPoint(0, 3);
			}	
			else if(unitData.DaysTrained == 4)
			{
				UpdateStatPoint(0, 3);
			}
			break;
		case 5 : //Travel		//4-15
			if(unitData.DaysTrained == 3)
			{
				// Travel picks a random stat, giving 4 experience on day 3 and 5 on day 7.
				iStat = StatRandomrizor();
				UpdateStatPoint(iStat, 4);
			}	
			else if(unitData.DaysTrained == 7)
			{
				iStat = StatRandomrizor();
				UpdateStatPoint(iStat, 5);				
			}
			break;
		//Advance
		case 6 : //Sword		//3-15		
			// The breaks inside these branches leave the switch just as the trailing break does.
			if(unitData.DaysTrained == 2)
			{
				UpdateStatPoint(1, 3);
				break;
			}	
			else if(unitData.DaysTrained == 6)
			{
				// Stat 3 is Agility, which gets 6 experience on day 6.
				UpdateStatPoint( /*best way*/3, 6);
				break;
			}	
			else if(unitData.DaysTrained == 10)
			{
				UpdateStatPoint(1, 3);				
				break;
			}
			break;
		case 7 : //Equestrian		//3-11
			if(unitData.DaysTrained == 2)
			{
				UpdateStatPoint( /*best way*/3, 3);
				break;
			}	
			else if(unitData.DaysTrained == 6)
			{
				UpdateStatPoint(0, 6);
				break;
			}	
			else if(unitData.DaysTrained == 10)
			{
				UpdateStatPoint(3, 3);				
				break;
			}
			break;
		case 8 : //Debate			//3-11
			if(unitData.DaysTrained == 2)
			{
				UpdateStatPoint(2, 3);
				break;
			}	
			else if(unitData.DaysTrained == 6)
			{
				UpdateStatPoint(0, 6);
				break;
			}	
			else if(unitData.DaysTrained == 10)
			{
				UpdateStatPoint( /*best way*/2, 3);				
				break;
			}
			break;
		case 9  : //Chess		//3-12
			if(unitData.DaysTrained == 2)
			{
				UpdateStatPoint(2, 3);
			}	
			else if(unitData.DaysTrained == 6)
			{
				UpdateStatPoint( /*best way*/3, 6);
			}	
			else if(unitData.DaysTrained == 10)
			{
				UpdateStatPoint(2, 3);				
			}
			break;
		case 10 :  //Wrestle		//3-11
			if(unitData.DaysTrained == 2)
			{
				UpdateStatPoint( /*best way*/1, 3);
			}	
			else if(unitData.DaysTrained == 6)
			{
				UpdateStatPoint(0, 6);
			}	
			else if(unitData.DaysTrained == 10)
			{
				UpdateStatPoint(1, 3);				
			}
			break;
		// Days 2, 5 and 9 each give 5 experience to a random stat and day 13 gives 2, for a base
		// total of 17.
		case 11 :  //Hunting	//17
			var exp = 0;
			if(unitData.DaysTrained == 2 || unitData.DaysTrained == 5 || unitData.DaysTrained == 9)
			{
				exp = 5;
				iStat = StatRandomrizor();
				UpdateStatPoint(iStat, exp);
			}	
			else if(unitData.DaysTrained == 13)
			{
				exp = 2;
				iStat = StatRandomrizor();
				UpdateStatPoint(iStat, exp);			
			}
			break;
		}
		//save data
		UpdateUnitDataInPlayerManager();
	}	
	
	/// <summary>
	/// UnityEngine's integer Random.Range excludes the upper bound, so this returns 0 to 3, one of
	/// the four statType values.
	/// </summary>
	private int StatRandomrizor()
	{
		var x = 0;		
		x = Random.Range(0, 4);		
		return x;
	}
	
	/// <summary>
	/// Adds iExp to the counter for iStatType, doubled while the TRAINING_4 upgrade is active, and
	/// raises the stat by 1 once the counter reaches req. With currentExpStr 4, req 6 and a gain of
	/// 3, the counter reaches 7, Strength rises and the counter resets to 0, dropping the extra 1.
	/// </summary>
	private void UpdateStatPoint(int iStatType, int iExp)
	{
		var expTemp = 0;
		var isLevelUp = false;
		
		if(!isDoubleEffectiveness)
		{
			// Queried on each call until it reports the upgrade active; after that the cached flag
			// is used.
			_upgradeFacilityManager = UpgradeFacilityManager.GetInstance();
			isDoubleEffectiveness = _upgradeFacilityManager.IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.TRAINING_4);
		}
		
		if(isDoubleEffectiveness) iExp = iExp * 2;
		
		// Must run before the switch so req reflects the stat before this gain.
		CalculateExpRequirement(iStatType);
		
		switch(iStatType)
		{
		case (int)statType.Strength:
			
			expTemp = currentExpStr;
			currentExpStr += iExp;
			if(currentExpStr >= req)
			{
				isLevelUp = true;
				unitData.Strength += 1;
				currentExpStr = 0;
				// On a rise, this short pop-up call runs first. The full call below then sets the
				// same type and value again, adds the experience bar and re-initialises the
				// pop-up.
				StatsIncreasedPopUpControl(iStatType,(int)1);
			}
			
			// expTemp, the counter before the gain, is the bar's start point. The end point is the
			// new counter, which is 0 after a rise.
			StatsIncreasedPopUpControl(iStatType,(int)1, expTemp, currentExpStr, req, isLevelUp);
			break;
		case (int)statType.Stamina:
			
			expTemp = currentExpSta;
			currentExpSta += iExp;
			if(currentExpSta >= req)
			{
				isLevelUp = true;
				unitData.Stamina += 1;
				currentExpSta = 0;
				StatsIncreasedPopUpControl(iStatType,(int)1);
			}
			
			StatsIncreasedPopUpControl(iStatType,(int)1, expTemp, currentExpSta, req, isLevelUp);
			break;
		case (int)statType.Intelligence:
			expTemp = currentExpInt;
			currentExpInt += iExp;
			if(currentExpInt >= req)
			{
				isLevelUp = true;
				unitData.Intelligence += 1;
				currentExpInt = 0;
				StatsIncreasedPopUpControl(iStatType,(int)1);
			}			
			
			StatsIncreasedPopUpControl(iStatType,(int)1, expTemp, currentExpInt, req, isLevelUp);
			break;
		case (int)statType.Agility:
			expTemp = currentExpAgi;
			currentExpAgi += iExp;
			if(currentExpAgi >= req)
			{
				isLevelUp = true;
				unitData.Agility += 1;
				currentExpAgi = 0;
				StatsIncreasedPopUpControl(iStatType,(int)1);
			}
			
			StatsIncreasedPopUpControl(iStatType,(int)1, expTemp, currentExpAgi, req, isLevelUp);
			break;
		}			
	}

	
	/// <summary>
	/// Shows the stat pop-up and sets the experience bar to move from the previous fraction to the
	/// new one, or to a full bar on a stat rise.
	/// </summary>
	private void StatsIncreasedPopUpControl(int iStatType, int iStatsUpValue, int iPrevExp, int iCurrExp, int iReqExp, bool isStatsUp)
	{	
		_expBarControl = statsExperience.GetComponent<ExperienceBarControl>();
		_trainingPopUpControl = statsIncreasePopUp.GetComponent<TraningPopUpControl>();
		
		_trainingPopUpControl.iStatsType = iStatType;
		_trainingPopUpControl.iStatsUpValue = iStatsUpValue;
		statsIncreasePopUp.SetActiveRecursively(true);
		
		//Base Value
		_expBarControl.SetBarValue(GetExperiencePercentage(iPrevExp, iReqExp));
		
		// Without a rise, the target is iCurrExp over iReqExp. For example, going from 4 to 7 of 9
		// moves the bar from about 0.44 to 0.78.
		if(isStatsUp == false)
		{
			_trainingPopUpControl.isStatsUp = _expBarControl.isStatsUp = false;			
			_expBarControl.expBarValue = GetExperiencePercentage(iCurrExp, iReqExp);
		}
		else{
			_trainingPopUpControl.isStatsUp =  _expBarControl.isStatsUp = true;	
			_expBarControl.expBarValue = 1f;
		}
		
		_expBarControl.isUpdate = true;
		
		_trainingPopUpControl.Initialization();
	}
		
	/// <summary>
	/// Returns fValue over fBaseValue clamped to 0..1 and scaled by barWidth, so 4 of 6 gives about
	/// 0.667. Callers pass req, which is at least 3 here.
	/// </summary>
	private float GetExperiencePercentage(float fValue, float fBaseValue)
	{
		float fPercentage;
		float progressBar = ((float)fValue / (float)fBaseValue) * 100f;
				
		// To Avoid RoundOff And Out Of Range Value
		if(progressBar < 0f)
		{
			progressBar = 0f;
		}				
		if(progressBar > 100f)
		{
			progressBar = 100f;
		}		
		
		fPercentage = barWidth * progressBar / 100f;
		
		
		return fPercentage;
	}
	
	/// <summary>
	/// Short pop-up path with no experience bar. It is called only on a stat rise, just before the
	/// full overload.
	/// </summary>
	private void StatsIncreasedPopUpControl(int iStatType, int iStatsUpValue)
	{	
		statsIncreasePopUp.GetComponent<TraningPopUpControl>().iStatsType = iStatType;
		statsIncreasePopUp.GetComponent<TraningPopUpControl>().iStatsUpValue = iStatsUpValue;
		statsIncreasePopUp.SetActiveRecursively(true);
		statsIncreasePopUp.GetComponent<TraningPopUpControl>().Initialization();
	}	
	
	
	/// <summary>
	/// Copies this slot's unit fields into every entry of PlayerManager.playerUnits with the same
	/// PkId. With no match nothing changes, and a null unitData skips the work.
	/// </summary>
	public void UpdateUnitDataInPlayerManager()
	{
		if(unitData != null)
		{
			playerUnits = PlayerManager.playerUnits;			
			
			foreach(Unit pUnitTemp in playerUnits)
			{
				if(pUnitTemp.PkId == unitData.PkId)
				{
					pUnitTemp.Id = unitData.Id;
					pUnitTemp.Level = unitData.Level;
					pUnitTemp.Strength = unitData.Strength;
					pUnitTemp.Stamina = unitData.Stamina;
					pUnitTemp.Intelligence = unitData.Intelligence;
					pUnitTemp.Agility = unitData.Agility;
					pUnitTemp.DaysTrained = unitData.DaysTrained;
					pUnitTemp.IsInTraining = unitData.IsInTraining;
					pUnitTemp.TrainingType = unitData.TrainingType;
					pUnitTemp.IdleDays = unitData.IdleDays;
				}
			}
		}
		
	}
	
	/// <summary>
	/// Adds iDay idle days. At 10 or more it shows the train-me pop-up and resets to 0, dropping
	/// any excess, so 8 plus 3 shows the pop-up and leaves 0. unitData must be set.
	/// </summary>
	public void UpdateUnitDataIdleDays(int iDay)
	{
		unitData.IdleDays += iDay;
			
		// IDLE TOO LONG
		if(unitData.IdleDays >= 10)
		{
			TrainMePopUpControl();
			unitData.IdleDays = 0;
		}
	}
	
	
	private void TrainMePopUpControl()
	{
		trainMePopUp.SetActiveRecursively(true);
		trainMePopUp.GetComponent<TraningPopUpControl>().Initialization();
	}
	
	/// <summary>
	/// The icon index follows trainingState, 0 for rest through 11 for hunting. _sprite must
	/// already be cached by UpdateAvatarSprite.
	/// </summary>
	private void ChangeTrainingIcon(int i)
	{
		_sprite.spriteName = _trainingSpriteEnum.TrainingIconSmall[i];
		_sprite.MakePixelPerfect();
	}
	
	/// <summary>
	/// Loads the texture from Atlas/TrainingSprites through OptimizationManager, sizes it with
	/// MakePixelPerfect, then shrinks the X and Y scale to 70 percent.
	/// </summary>
	private void ChangeTrainingAvatar(string strSpriteName)
	{
		_textureAvatar.mainTexture = (Texture)BaseManager<OptimizationManager>.Instance.Load("Atlas/TrainingSprites/" + strSpriteName);
		
		_textureAvatar.MakePixelPerfect();

		avatarTexture.transform.localScale = new Vector3(avatarTexture.transform.localScale.x*0.7f, avatarTexture.transform.localScale.y*0.7f , avatarTexture.transform.localScale.z);
		
		var stdAvatarHeightTemp = 0f;
		var avatarTextureHeightTemp = 0f;
		
		stdAvatarHeightTemp = stdAvatarHeight*0.7f;
		// localScale.y stands for the drawn height in the comparison below.
		avatarTextureHeightTemp = avatarTexture.transform.localScale.y;
		
		avatarTexture.transform.localPosition = new Vector3(avatarTexture.transform.localPosition.x,stdAvatarPostY,-30);
		// A texture taller than the scaled reference is raised by half the excess. The reference
		// is 157 x 0.7 = 109.9, so a scaled height of 140 gives Y = 30 + 15.05 = 45.05; otherwise
		// Y stays at 30.
		if(stdAvatarHeightTemp < avatarTextureHeightTemp)
		{
			avatarTexture.transform.localPosition = new Vector3(avatarTexture.transform.localPosition.x,stdAvatarPostY+((avatarTextureHeightTemp-stdAvatarHeightTemp)/2),-30);
		}
	}
	
	/// <summary>
	/// Builds the five key names for this unit from temp or committed base names in PrefsName, each
	/// with pkId appended, so pkId must be set first. GetGameSlot is called before the names are
	/// fetched.
	/// </summary>
	private void PlayerPrefsDeclaration(bool isTempDataExist)
	{
		_prefsName.GetGameSlot();
		
		if(!isTempDataExist)
		{		
			
			prefsUnitDetails = _prefsName.UnitTraining();
			prefsExpStamina = _prefsName.ExpStamina();
			prefsExpStrength = _prefsName.ExpStrength();
			prefsExpIntelligence = _prefsName.ExpIntelligence();
			prefsExpAgility = _prefsName.ExpAgility();
		}else{
			
		
			prefsUnitDetails = _prefsName.TempUnitTraining();
			prefsExpStamina = _prefsName.TempExpStamina();
			prefsExpStrength = _prefsName.TempExpStrength();
			prefsExpIntelligence = _prefsName.TempExpIntelligence();
			prefsExpAgility = _prefsName.TempExpAgility();
		}
		// The pkId suffix keeps each unit's keys apart; pkId 12 appends 12 to each base name.
		prefsUnitDetails += pkId.ToString();
		prefsExpStamina += pkId.ToString();
		prefsExpStrength += pkId.ToString();
		prefsExpIntelligence += pkId.ToString();
		prefsExpAgility += pkId.ToString();
	}
	
	/// <summary>
	/// Always writes the four experience counters to the temp keys.
	/// </summary>
	private void SavaStatsData()
	{
		PlayerPrefsDeclaration(true);	//temp
		PreviewLabs.PlayerPrefs.SetInt(prefsExpStamina, currentExpSta);
		PreviewLabs.PlayerPrefs.SetInt(prefsExpStrength, currentExpStr);
		PreviewLabs.PlayerPrefs.SetInt(prefsExpIntelligence, currentExpInt);
		PreviewLabs.PlayerPrefs.SetInt(prefsExpAgility, currentExpAgi);
	}
	
	/// <summary>
	/// Serialises the slot into unitDetails and writes it, plus the experience counters, to the
	/// temp keys. Without unitData the days-trained field is written as 0. Level 2, Gym, 3 of 12
	/// days left, 9 trained, req 6, and lastTraining and trainingType 1 give 2/1/3/12/9/6/1/1.
	/// </summary>
	public void SaveData()
	{
		PlayerPrefsDeclaration(true);
		
		if(unitData != null)
		{
			unitDetails = level.ToString() + "/" + trainingState.ToString() + "/" + trainingDays.ToString()
				+ "/" + baseTrainingDays.ToString() + "/" + unitData.DaysTrained.ToString() + "/" + req.ToString()
					+ "/" + lastTraining.ToString() + "/" + trainingType.ToString();
		}else{
			unitDetails = level.ToString() + "/" + trainingState.ToString() + "/" + trainingDays.ToString()
				+ "/" + baseTrainingDays.ToString() + "/0" + "/" + req.ToString()
					+ "/" + lastTraining.ToString() + "/" + trainingType.ToString();
		}
		
		PreviewLabs.PlayerPrefs.SetString(prefsUnitDetails, unitDetails);
		
		SavaStatsData();
	}
	
	
	/// <summary>
	/// Copies this unit's temp training string and experience counters onto the committed keys for
	/// the current game slot. SaveData writes only the temp set, so this step is what moves it
	/// across.
	/// </summary>
	public void SaveTempDataIntoActualData()
	{
		_prefsName.GetGameSlot();
		
		PreviewLabs.PlayerPrefs.SetString(_prefsName.UnitTraining()+pkId.ToString(), 
			PreviewLabs.PlayerPrefs.GetString(_prefsName.TempUnitTraining()+pkId.ToString()));
		
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.ExpStamina()+pkId.ToString(),
			PreviewLabs.PlayerPrefs.GetInt(_prefsName.TempExpStamina()+pkId.ToString()));
		
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.ExpStrength()+pkId.ToString(),
			PreviewLabs.PlayerPrefs.GetInt(_prefsName.TempExpStrength()+pkId.ToString()));
		
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.ExpIntelligence()+pkId.ToString(),
			PreviewLabs.PlayerPrefs.GetInt(_prefsName.TempExpIntelligence()+pkId.ToString()));

		PreviewLabs.PlayerPrefs.SetInt(_prefsName.ExpAgility()+pkId.ToString(),
			PreviewLabs.PlayerPrefs.GetInt(_prefsName.TempExpAgility()+pkId.ToString()));
		
	}
	
	/// <summary>
	/// Loads from temp keys when isTempDataExist is true, otherwise from committed keys. An empty
	/// string skips parsing and leaves the fields as they were, while the experience counters are
	/// read either way. A non-empty string needs all eight fields, or the index lookup throws.
	/// </summary>
	public void SetData(bool isTempDataExist)
	{
		//Temp
		PlayerPrefsDeclaration(isTempDataExist);
		unitDetails = PreviewLabs.PlayerPrefs.GetString(prefsUnitDetails);
		splitDetails = unitDetails.Split('/');
		
		if(unitDetails != string.Empty)
		{
			level = int.Parse(splitDetails[0]);
			trainingState = int.Parse(splitDetails[1]);
			trainingDays = float.Parse(splitDetails[2]);
			baseTrainingDays = float.Parse(splitDetails[3]);
			currentTrainingDay = int.Parse(splitDetails[4]);
			req= int.Parse(splitDetails[5]);
			lastTraining = int.Parse(splitDetails[6]);
			trainingType = int.Parse(splitDetails[7]);
			
			// Only a positive remaining count restores the training flag and bar. Unlike
			// SetTrainingData, 0 remaining days does not.
			if(trainingDays > 0)
			{
				isTraining = true;
				
				float percentVal = ((float)trainingDays / (float)baseTrainingDays) * 100f;
							
				// To Avoid RoundOff And Out Of Range Value
				if(percentVal < 0f)
				{
					percentVal = 0f;
				}
				
				if(percentVal > 100f)
				{
					percentVal = 100f;
				}
				
				progressBar = 1 - (barWidth * percentVal / 100f);
				
				childTrainBar.GetComponent<TrainingBarControl>().SetBarValue(progressBar);
			}
		}
		
		currentExpSta = PreviewLabs.PlayerPrefs.GetInt(prefsExpStamina);
		currentExpStr = PreviewLabs.PlayerPrefs.GetInt(prefsExpStrength);
		currentExpInt = PreviewLabs.PlayerPrefs.GetInt(prefsExpIntelligence);
		currentExpAgi = PreviewLabs.PlayerPrefs.GetInt(prefsExpAgility);
	}
	
	/// <summary>
	/// Zeros the four experience keys last resolved by PlayerPrefsDeclaration, so SetData or
	/// SaveData must have run for this pkId first. The in-memory counters are left unchanged.
	/// </summary>
	public void ResetData()
	{
		//Reset Exp and Stats
		PreviewLabs.PlayerPrefs.SetInt(prefsExpStamina, 0);
		PreviewLabs.PlayerPrefs.SetInt(prefsExpStrength, 0);
		PreviewLabs.PlayerPrefs.SetInt(prefsExpIntelligence, 0);
		PreviewLabs.PlayerPrefs.SetInt(prefsExpAgility, 0);
	}
	
	
	/// <summary>
	/// Returns the slot to its empty defaults. The experience counters, req and
	/// isDoubleEffectiveness keep their values.
	/// </summary>
	public void ClearSlotData()
	{
		battleId = 0;
		pkId = 0;
		id = 0;
		level = 1;
		isTraining = false;
		trainingState = -1;
		trainingDays = 0;
		baseTrainingDays = 0;
		currentTrainingDay = 0;
		unitData = null;
		
		trainingType = 0;
		lastTraining = 0;
		
		tempTrainingDays = 0;
		barWidth = 1;  //Represent Full Bar
	
		progressBar = 0;
		
		isAvatarUpdated = false;
		
		if(childTrainBar.activeInHierarchy)
			childTrainBar.GetComponent<TrainingBarControl>().SetBarValue(0);
		
		statsIncreasePopUp.GetComponent<TraningPopUpControl>().ResetPosition();
		statsIncreasePopUp.GetComponent<TraningPopUpControl>().DisableGO();
	}
	
	/// <summary>
	/// Starts or resumes training from unitData, so unitData and baseTrainingDays must be set.
	/// Remaining days are baseTrainingDays minus DaysTrained: 12 - 9 = 3 gives 25 percent left and
	/// a bar of 0.75. At exactly 0 remaining the bar is full; a negative count leaves isTraining
	/// and the bar unchanged.
	/// </summary>
	public void SetTrainingData()
	{
		isAvatarUpdated = false;
		trainingState = lastTraining = unitData.TrainingType;
		trainingDays = (baseTrainingDays - unitData.DaysTrained);	//init days from unit
		
		if(trainingDays >= 0f)
		{
			isTraining = true;
			
			float percentVal = ((float)trainingDays / (float)baseTrainingDays) * 100f;
						
			// To Avoid RoundOff And Out Of Range Value
			if(percentVal < 0f)
			{
				percentVal = 0f;
			}
			
			if(percentVal > 100f)
			{
				percentVal = 100f;
			}
			
			progressBar = 1 - (barWidth * percentVal / 100f);
			
			childTrainBar.GetComponent<TrainingBarControl>().SetBarValue(progressBar);
		}	
	}
	
	
	/// <summary>
	/// Only empties the bar; trainingDays and DaysTrained keep their values.
	/// </summary>
	public void ResetTrainingDays()
	{
		childTrainBar.GetComponent<TrainingBarControl>().SetBarValue(0);
	}
	
}
