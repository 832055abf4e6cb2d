/*
 * Keeps twelve tutorial-shown flags for the current game and moves them between memory and
 * PreviewLabs.PlayerPrefs. Initialization fills the flags from either the temporary or the actual
 * key set, whose names come from PrefsName, or in dev mode marks every tutorial as shown without
 * reading storage. SaveTempData writes the in-memory flags to the temporary keys, and
 * SaveTempDataIntoActualData copies those stored temporary values to the actual keys, so a flag
 * reaches the actual keys only after SaveTempData has run. A static instance is found lazily and
 * cleared on destroy.
 */
using UnityEngine;

public class TutorialDataManager : MonoBehaviour {

	#region All Variable
	public bool isTutorialRectResultShown;
	public bool isTutorialConTrngShown;
	public bool isTutorialQuestShown;
	public bool isTutorialLowTPShown;
	public bool isTutorialSiegeShown;
	public bool isTutorialAchievementShown;
	public bool isTutorialUpFacilitiesShown;
	public bool isTutorialLevelUpShown;
	public bool isTutorialUpClassShown;
	public bool isTutorialClassAdvShown;
	public bool isTutorialLevelUp2Shown;
	public bool isTutorialClassDBShown;
	
	/// <summary>
	/// Set by GetInstance and cleared in OnDestroy; this class assigns it nowhere else.
	/// </summary>
	public static  TutorialDataManager instance;

	/// <summary>
	/// Key names used only by Initialization; they stay empty until InitializePrefsName runs, which
	/// dev mode skips.
	/// </summary>
	private string prefsIsTutShownRLC = string.Empty;
	private string prefsTutShownConTraining = string.Empty;
	private string prefsTutShownQuest = string.Empty;
	private string prefsTutShownLowTP = string.Empty;
	private string prefsTutShownSiege = string.Empty;
	private string prefsTutShownAchievement = string.Empty;
	private string prefsTutShownUpFacilities = string.Empty;
	private string prefsTutShownLevelUp = string.Empty;
	private string prefsTutShownUpClass = string.Empty;
	private string prefsTutShownClassAdv = string.Empty;
	private string prefsTutShownLevelUp2 = string.Empty;
	private string prefsTutShownClassDB = string.Empty;

	/// <summary>
	/// Obtained once when the component is created and shared by the load and save paths.
	/// </summary>
	private PrefsName _prefsName = PrefsName.GetInstance ();
	#endregion

	#region Awake and Destroy Function
	public static TutorialDataManager GetInstance()
	{
		// Searches the scene only while no instance is cached; returns null if no manager exists.
		if(instance==null) instance = FindObjectOfType(typeof(TutorialDataManager)) as TutorialDataManager;
		return instance;
	}

	void OnDestroy()
	{
		// Clearing the static reference lets the next GetInstance find a fresh manager instead of
		// holding a destroyed one.
		instance = null;
	}
	#endregion

	#region Initialize Player Prefs Name
	void InitializePrefsName(bool isTempDataExist){
		// GetGameSlot runs before any key name is read here.
		_prefsName.GetGameSlot ();
		// Chooses which set of twelve key names the flags load from; both branches fill the fields
		// in the same tutorial order.
		if (isTempDataExist) {
			prefsIsTutShownRLC = _prefsName.TempRecIsTutorialShownRLC();
			prefsTutShownConTraining = _prefsName.TempTutorialShownConTraining();
			prefsTutShownQuest = _prefsName.TempTutorialShownQuest();
			prefsTutShownLowTP = _prefsName.TempTutorialShownLowTP();
			prefsTutShownSiege = _prefsName.TempTutorialShownSiege();
			prefsTutShownAchievement = _prefsName.TempTutorialShownAchievement();
			prefsTutShownUpFacilities = _prefsName.TempTutorialShownUpFacilities();
			prefsTutShownLevelUp = _prefsName.TempTutorialShownLevelUp();
			prefsTutShownUpClass = _prefsName.TempTutorialShownUpClass();
			prefsTutShownClassAdv = _prefsName.TempTutorialShownClassAdv();
			prefsTutShownLevelUp2 = _prefsName.TempTutorialShownLevelUp2();
			prefsTutShownClassDB = _prefsName.TempTutorialShownClassDB();
		} else {
			//actual
			prefsIsTutShownRLC = _prefsName.RecIsTutorialShownRLC();
			prefsTutShownConTraining = _prefsName.TutorialShownConTraining();
			prefsTutShownQuest = _prefsName.TutorialShownQuest();
			prefsTutShownLowTP = _prefsName.TutorialShownLowTP();
			prefsTutShownSiege = _prefsName.TutorialShownSiege();
			prefsTutShownAchievement = _prefsName.TutorialShownAchievement();
			prefsTutShownUpFacilities = _prefsName.TutorialShownUpFacilities();
			prefsTutShownLevelUp = _prefsName.TutorialShownLevelUp();
			prefsTutShownUpClass = _prefsName.TutorialShownUpClass();
			prefsTutShownClassAdv = _prefsName.TutorialShownClassAdv();
			prefsTutShownLevelUp2 = _prefsName.TutorialShownLevelUp2();
			prefsTutShownClassDB = _prefsName.TutorialShownClassDB();
		}
	}
	#endregion

	#region Initialization
	public void Initialization(bool isNewGame, bool isTempDataExist){
		// Outside dev mode the flags are read from storage.
		if (!BaseManager<DevManager>.Instance.DevMode) {
			InitializePrefsName (isTempDataExist);

			// Any stored value other than 0 reads as shown, so a key written as 1 by SaveTempData
			// becomes true.
			isTutorialRectResultShown = (PreviewLabs.PlayerPrefs.GetInt (prefsIsTutShownRLC) == 0) ? false : true;
			isTutorialConTrngShown = (PreviewLabs.PlayerPrefs.GetInt (prefsTutShownConTraining) == 0) ? false : true;
			isTutorialQuestShown = (PreviewLabs.PlayerPrefs.GetInt (prefsTutShownQuest) == 0) ? false : true;
			isTutorialLowTPShown = (PreviewLabs.PlayerPrefs.GetInt (prefsTutShownLowTP) == 0) ? false : true;
			isTutorialSiegeShown = (PreviewLabs.PlayerPrefs.GetInt (prefsTutShownSiege) == 0) ? false : true;
			isTutorialAchievementShown = (PreviewLabs.PlayerPrefs.GetInt (prefsTutShownAchievement) == 0) ? false : true;
			isTutorialUpFacilitiesShown = (PreviewLabs.PlayerPrefs.GetInt (prefsTutShownUpFacilities) == 0) ? false : true;
			isTutorialLevelUpShown = (PreviewLabs.PlayerPrefs.GetInt (prefsTutShownLevelUp) == 0) ? false : true;
			isTutorialUpClassShown = (PreviewLabs.PlayerPrefs.GetInt (prefsTutShownUpClass) == 0) ? false : true;
			isTutorialClassAdvShown = (PreviewLabs.PlayerPrefs.GetInt (prefsTutShownClassAdv) == 0) ? false : true;
			isTutorialLevelUp2Shown = (PreviewLabs.PlayerPrefs.GetInt (prefsTutShownLevelUp2) == 0) ? false : true;
			isTutorialClassDBShown = (PreviewLabs.PlayerPrefs.GetInt (prefsTutShownClassDB) == 0) ? false : true;

		} else {
			// Dev mode marks all twelve tutorials as shown and reads neither storage nor the
			// cached key names.
			isTutorialRectResultShown = isTutorialConTrngShown = isTutorialQuestShown = isTutorialLowTPShown = 
				isTutorialSiegeShown = isTutorialAchievementShown = isTutorialUpFacilitiesShown = isTutorialLevelUpShown = 
					isTutorialUpClassShown = isTutorialClassAdvShown = isTutorialLevelUp2Shown = isTutorialClassDBShown = true;
		}
	}
	#endregion
	
	#region Save Temp Data
	public void SaveTempData(){
		// Always writes to the temporary keys, even when Initialization loaded from the actual
		// ones; true is stored as 1, false as 0.
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempRecIsTutorialShownRLC(), (isTutorialRectResultShown)?1:0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTutorialShownConTraining(), (isTutorialConTrngShown)?1:0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTutorialShownQuest(), (isTutorialQuestShown)?1:0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTutorialShownLowTP(), (isTutorialLowTPShown)?1:0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTutorialShownSiege(), (isTutorialSiegeShown)?1:0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTutorialShownAchievement(), (isTutorialAchievementShown)?1:0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTutorialShownUpFacilities(), (isTutorialUpFacilitiesShown)?1:0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTutorialShownLevelUp(), (isTutorialLevelUpShown)?1:0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTutorialShownUpClass(), (isTutorialUpClassShown)?1:0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTutorialShownClassAdv(), (isTutorialClassAdvShown)?1:0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTutorialShownLevelUp2(), (isTutorialLevelUp2Shown)?1:0);
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TempTutorialShownClassDB(), (isTutorialClassDBShown)?1:0);
	}
	#endregion
	
	#region Save Temp Data Into Actual Data
	public void SaveTempDataIntoActualData(){
		// Copies the stored temporary ints, not the in-memory flags, so changes made since the
		// last SaveTempData are not carried over; each actual key receives exactly the value of
		// its temporary twin.
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.RecIsTutorialShownRLC(), PreviewLabs.PlayerPrefs.GetInt (_prefsName.TempRecIsTutorialShownRLC()));
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownConTraining(), PreviewLabs.PlayerPrefs.GetInt (_prefsName.TempTutorialShownConTraining()));
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownQuest(), PreviewLabs.PlayerPrefs.GetInt (_prefsName.TempTutorialShownQuest()));
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownLowTP(), PreviewLabs.PlayerPrefs.GetInt (_prefsName.TempTutorialShownLowTP()));
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownSiege(), PreviewLabs.PlayerPrefs.GetInt (_prefsName.TempTutorialShownSiege()));
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownAchievement(), PreviewLabs.PlayerPrefs.GetInt (_prefsName.TempTutorialShownAchievement()));
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownUpFacilities(), PreviewLabs.PlayerPrefs.GetInt (_prefsName.TempTutorialShownUpFacilities()));
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownLevelUp(), PreviewLabs.PlayerPrefs.GetInt (_prefsName.TempTutorialShownLevelUp()));
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownUpClass(), PreviewLabs.PlayerPrefs.GetInt (_prefsName.TempTutorialShownUpClass()));
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownClassAdv(), PreviewLabs.PlayerPrefs.GetInt (_prefsName.TempTutorialShownClassAdv()));
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownLevelUp2(), PreviewLabs.PlayerPrefs.GetInt (_prefsName.TempTutorialShownLevelUp2()));
		PreviewLabs.PlayerPrefs.SetInt (_prefsName.TutorialShownClassDB(), PreviewLabs.PlayerPrefs.GetInt (_prefsName.TempTutorialShownClassDB()));
	}
	#endregion
	
}
