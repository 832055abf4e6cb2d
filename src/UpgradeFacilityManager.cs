/*
 * Tracks four upgrade tracks of four tiers each, keeping one count per track where -1 means none
 * bought and n means tiers 0 to n are bought. The counts drive next-tier cost lookups, the states
 * of sixteen LinkedUIButtons found by name in Awake, achievement credit at tier 3, and a
 * comma-separated save string. Saves go to a temporary or a permanent PlayerPrefs key, and a
 * permanent save first reloads the temporary data so that is what gets committed.
 */
using UnityEngine;
using System.Collections.Generic;

public class UpgradeFacilityManager : MonoBehaviour
{
	/// <summary>
	/// 1.20 raises a value by 20% and 0.80 lowers one by 20%; neither is read in this class.
	/// </summary>
	public const float SIEGE_LOOT_IMPROVE_MULTIPLIER = 1.20f;
	public const float SIEGE_COST_REDUCTION_MULTIPLIER = 0.80f;
	
	public enum UpgradeType {
		ADMIN,
		TRAINING,
		BATTLE,
		QUEST
	}
	public enum UpgradeItem {
		//ADMIN	
		ADMIN_1,
		ADMIN_2,
		ADMIN_3,
		ADMIN_4,
		//TRAINING
		TRAINING_1,
		TRAINING_2,
		TRAINING_3,
		TRAINING_4,
		//BATTLE
		BATTLE_1,
		BATTLE_2,
		BATTLE_3,
		BATTLE_4,
		//QUEST
		QUEST_1,
		QUEST_2,
		QUEST_3,
		QUEST_4
	}
	
	/// <summary>
	/// Lookups rebuild this through PopulateDatas only when it is empty, so an Inspector-filled
	/// list is used as it stands.
	/// </summary>
	public List<UpgradeFacilityData> datas;
	
	public ActiveGameObjectButton initButton;
	
	public delegate void OnUpgradeEvent(UpgradeType upgradeType);
	public event OnUpgradeEvent OnUpgrade;
	
	/// <summary>
	/// Tier costs per track, where index 0 is the first tier and matches a count of 0.
	/// </summary>
	public int[] adminUpgradeCosts;
	public int[] trainingUpgradeCosts;
	public int[] battleUpgradeCosts;
	public int[] questUpgradeCosts;
	
	/// <summary>
	/// Highest bought tier index per track; Upgrade stops at the last index of the matching cost
	/// array.
	/// </summary>
	public int currentAdminCount = -1;
	public int currentTrainingCount = -1;
	public int currentBattleCount = -1;
	public int currentQuestCount = -1;
	
	public bool reset = false;
	
	/// <summary>
	/// Element i holds the button for tier i+1, so indices line up with the count fields.
	/// </summary>
	private LinkedUIButton[] adminButtons;
	private LinkedUIButton[] trainingButtons;
	private LinkedUIButton[] questButtons;
	private LinkedUIButton[] battleButtons;

	private static UpgradeFacilityManager instance;

	/// <summary>
	/// Clears subscribers and the cached instance, so a later GetInstance searches the scene again.
	/// </summary>
	void OnDestroy(){
		OnUpgrade = null;
		instance = null;
		initButton.OnClickButton -= OnClickButton;
	}
	
	/// <summary>
	/// Lookups return the first entry whose item name appears in a button name, so list order
	/// matters only if a name holds more than one item.
	/// </summary>
	void PopulateDatas()
	{
		datas = new List<UpgradeFacilityData>();
		datas.Add(new UpgradeFacilityData(UpgradeItem.ADMIN_1, "Far Reach", "ui_upgfac_upgtier_admin1", 1500, "Recruits can be hired from the Forest and Mountain."));
		datas.Add(new UpgradeFacilityData(UpgradeItem.ADMIN_2, "Royal Scout", "ui_upgfac_upgtier_admin2", 3000, "Recruits can be hired from the City."));
		datas.Add(new UpgradeFacilityData(UpgradeItem.ADMIN_3, "Prime Tributes", "ui_upgfac_upgtier_admin3", 12000, "Conquered territories provide 20% more income."));
		datas.Add(new UpgradeFacilityData(UpgradeItem.ADMIN_4, "Crystaville", "ui_upgfac_upgtier_admin4", 30000, "Conquered territories provide double the amount of crystals."));
		
		datas.Add(new UpgradeFacilityData(UpgradeItem.TRAINING_1, "Train Hard", "ui_upgfac_upgtier_train1", 1500, "Increases maximum training points by 3."));
		datas.Add(new UpgradeFacilityData(UpgradeItem.TRAINING_2, "Workout", "ui_upgfac_upgtier_train2", 3000, "Increases maximum training points by 6."));
		datas.Add(new UpgradeFacilityData(UpgradeItem.TRAINING_3, "Buff Up", "ui_upgfac_upgtier_train3", 12000, "Unlocks Advanced Training."));
		datas.Add(new UpgradeFacilityData(UpgradeItem.TRAINING_4, "Muscle Mania", "ui_upgfac_upgtier_train4", 30000, "Doubles the effectiveness of trainings."));
		
		datas.Add(new UpgradeFacilityData(UpgradeItem.BATTLE_2, "Lavish Returns", "ui_upgfac_upgtier_battle1", 3000, "Siege loot is increased by 20%."));
		datas.Add(new UpgradeFacilityData(UpgradeItem.BATTLE_1, "Upperclass", "ui_upgfac_upgtier_battle2", 1500, "Unlocks Class Upgrades."));
		datas.Add(new UpgradeFacilityData(UpgradeItem.BATTLE_3, "Rapid Fire", "ui_upgfac_upgtier_battle3", 12000, "Costs and days spent on sieges are slightly reduced."));
		datas.Add(new UpgradeFacilityData(UpgradeItem.BATTLE_4, "Breakthrough", "ui_upgfac_upgtier_battle4", 30000, "Unlocks Final Class Advancements."));
		
		datas.Add(new UpgradeFacilityData(UpgradeItem.QUEST_1, "Glorify", "ui_upgfac_upgtier_quest1", 1500, "Unlocks Quests from Blades of Glory."));
		datas.Add(new UpgradeFacilityData(UpgradeItem.QUEST_2, "Karma", "ui_upgfac_upgtier_quest3", 3000, "Quests give more rewards."));
		datas.Add(new UpgradeFacilityData(UpgradeItem.QUEST_3, "Shady Deals", "ui_upgfac_upgtier_quest2", 12000, "Unlocks Quests from Shadow Corps."));
		datas.Add(new UpgradeFacilityData(UpgradeItem.QUEST_4, "Favourable", "ui_upgfac_upgtier_quest4", 30000, "Quests give double the amount of reputation points."));
	}

	/// <summary>
	/// Compares lowercased names, so btnAdmin_1 matches ADMIN_1; the scan stops at the first null
	/// entry, leaving later buttons unchecked.
	/// </summary>
	public bool IsUpgradeActivated(UpgradeItem upgradeItem)
	{
		bool isActivated = false;

		List<LinkedUIButton> buttons = LinkedUIButton.GetActivatedButtons();

		if (buttons == null || buttons.Count == 0)
			return false;

		for (int i = 0; i < buttons.Count; i++)
		{
			if (buttons[i] == null)
				break;

			if (buttons[i].name.ToLower().Contains(upgradeItem.ToString().ToLower()))
			{
				return true;
			}
		}

		return isActivated;
	}

	/// <summary>
	/// Checks each track separately against the same gold: with 2000 gold and next costs 1500,
	/// 3000, 3000, 3000 it returns 1, not a combined purchase count.
	/// </summary>
	public int GetUpgradesCount() {
		int gold = GoldManager.Gold;
		int count = 0;
		foreach (UpgradeType upgradeType in System.Enum.GetValues(typeof(UpgradeType))) {
			if (gold >= GetUpgradeCost(upgradeType)) {
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Objects objectBaseName1 to objectBaseName4 must exist with a LinkedUIButton, since
	/// GameObject.Find returns null for a missing one.
	/// </summary>
	LinkedUIButton[] GetButtons(string objectBaseName)
	{
		LinkedUIButton[] buttons = new LinkedUIButton[4];
		for(int i=0; i<buttons.Length; i++)
		{
			buttons[i] = GameObject.Find(objectBaseName + (i + 1)).GetComponent<LinkedUIButton>();
		}
		return buttons;
	}

	void Awake()
	{
		adminButtons = GetButtons("btnAdmin_");
		trainingButtons = GetButtons("btnTraining_");
		questButtons = GetButtons("btnQuest_");
		battleButtons = GetButtons("btnBattle_");
	}
	void Start () 
	{
		initButton.OnClickButton += OnClickButton;
	}

	void OnClickButton (GameObject go)
	{
		foreach(var button in adminButtons){
			button.Refresh();
		}

		foreach(var button in trainingButtons){
			button.Refresh();
		}

		foreach(var button in questButtons){
			button.Refresh();
		}

		foreach(var button in battleButtons){
			button.Refresh();
		}
	}

	/// <summary>
	/// Only the next tier of a track becomes Available, e.g. admin count 1 with enough gold marks
	/// adminButtons[2].
	/// </summary>
	private void CheckAndEnableAvailableButtons()
	{
		int gold = GoldManager.Gold;

		if (gold >= GetUpgradeCost(UpgradeType.ADMIN)){
			adminButtons[currentAdminCount + 1].SetState(LinkedUIButton.LinkedUIButtonState.Available);
		}
		
		if (gold >= GetUpgradeCost(UpgradeType.BATTLE)){
			battleButtons[currentBattleCount + 1].SetState(LinkedUIButton.LinkedUIButtonState.Available);
		}
		
		if (gold >= GetUpgradeCost(UpgradeType.QUEST)){
			questButtons[currentQuestCount + 1].SetState(LinkedUIButton.LinkedUIButtonState.Available);
		}

		if (gold >= GetUpgradeCost(UpgradeType.TRAINING)){
			trainingButtons[currentTrainingCount + 1].SetState(LinkedUIButton.LinkedUIButtonState.Available);
		}
	}
	
	/// <summary>
	/// Marks tiers 0 through each count Activated; a count of -1 skips the loop, and higher buttons
	/// are left untouched.
	/// </summary>
	private void ApplyDataToButtons()
	{
		for (int i = 0; i <= currentAdminCount; i++) {
			adminButtons[i].SetState(LinkedUIButton.LinkedUIButtonState.Activated, true);
		}

		for (int i = 0; i <= currentBattleCount; i++) {
			battleButtons[i].SetState(LinkedUIButton.LinkedUIButtonState.Activated, true);
		}

		for (int i = 0; i <= currentQuestCount; i++) {
			questButtons[i].SetState(LinkedUIButton.LinkedUIButtonState.Activated, true);
		}

		for (int i = 0; i <= currentTrainingCount; i++) {
			trainingButtons[i].SetState(LinkedUIButton.LinkedUIButtonState.Activated, true);
		}
	}
	
	/// <summary>
	/// An empty save string only logs and returns, leaving counts and buttons unchanged.
	/// </summary>
	private void LoadDataAndApply(bool isTemp)
	{
		string loadData = string.Empty;
		if (isTemp){
			loadData = PreviewLabs.PlayerPrefs.GetString(PrefsName.GetInstance().GetTempUpgradeFacilitySaveName(), string.Empty);
		}
		else {
			loadData = PreviewLabs.PlayerPrefs.GetString(PrefsName.GetInstance().GetUpgradeFacilitySaveName(), string.Empty);
		}

		if (loadData == string.Empty) {
			Debug.Log("Something wrong, it is not suspose to be empty.");
			return;
		}

		string[] phrases = loadData.Split(',');

		// Order is admin, training, battle, quest, matching GetSaveDataString; "1,-1,3,0" gives
		// admin 1, training -1, battle 3, quest 0.
		currentAdminCount = int.Parse(phrases[0]);
		currentTrainingCount = int.Parse(phrases[1]);
		currentBattleCount = int.Parse(phrases[2]);
		currentQuestCount = int.Parse(phrases[3]);

		ApplyDataToButtons();

	}
	
	private string GetSaveDataString() {
		return (currentAdminCount.ToString() + "," + currentTrainingCount.ToString() + "," + currentBattleCount.ToString() + "," + currentQuestCount.ToString());
	}

	public string GetSummary() {
		return "currentAdminCount : " + currentAdminCount + 
				",currentTrainingCount : " + currentTrainingCount + 
				",currentBattleCount : " + currentBattleCount +
				",currentQuestCount : " + currentQuestCount;
	}
	
	/// <summary>
	/// With four costs, count 2 returns costs[3], while count 3 gets the 999999999 sentinel.
	/// </summary>
	public int GetUpgradeCost(UpgradeType upgradeType)
	{
		int cost = 999999999;
		switch (upgradeType) 
		{
		case UpgradeType.ADMIN:
			if (currentAdminCount < adminUpgradeCosts.Length - 1) { //Not yet 3
				cost = adminUpgradeCosts [currentAdminCount + 1];
			}
			break;
			
		case UpgradeType.TRAINING:
			if (currentTrainingCount < trainingUpgradeCosts.Length - 1) { //Not yet 3
				cost = trainingUpgradeCosts [currentTrainingCount + 1];
			}
			break;
		case UpgradeType.BATTLE:
			if (currentBattleCount < battleUpgradeCosts.Length - 1) { //Not yet 3
				cost = battleUpgradeCosts [currentBattleCount + 1];
			}
			break;
		case UpgradeType.QUEST:
			if (currentQuestCount < questUpgradeCosts.Length - 1) { //Not yet 3
				cost = questUpgradeCosts [currentQuestCount + 1];
			}
			break;
		}
		
		return cost;
	}
	
	/// <summary>
	/// The index is not range-checked, so it must lie within the track's cost array.
	/// </summary>
	public int GetUpgradeCost(UpgradeType upgradeType, int index)
	{
		int cost = 999999999;
		switch (upgradeType) 
		{
		case UpgradeType.ADMIN:
			cost = adminUpgradeCosts [index];
			break;
		case UpgradeType.TRAINING:
			cost = trainingUpgradeCosts [index];
			break;
		case UpgradeType.BATTLE:
			cost = battleUpgradeCosts [index];
			break;
		case UpgradeType.QUEST:
			cost = questUpgradeCosts [index];
			break;
		}
		
		return cost;
	}
	
	/// <summary>
	/// Splits the item name at the underscore into track and 1-based tier, e.g. BATTLE_3 gives
	/// BATTLE and index 2.
	/// </summary>
	public int GetUpgradeCost(UpgradeItem upgradeItem)
	{
		string[] parts = upgradeItem.ToString().Split('_');
		UpgradeType upgradeType = (UpgradeType) System.Enum.Parse (typeof (UpgradeType), parts[0]);
		
		return GetUpgradeCost(upgradeType, (int.Parse(parts[1])-1) );
		
	}
	
	/// <summary>
	/// Advances a track by one tier if one remains; gold is neither checked nor spent here, and
	/// OnUpgrade fires only on success.
	/// </summary>
	public bool Upgrade(UpgradeType upgradeType)
	{
		bool isUpgrade = false;
		switch (upgradeType) 
		{
		case UpgradeType.ADMIN:
			if (currentAdminCount < adminUpgradeCosts.Length - 1) {
				currentAdminCount++;
				// Reaching tier index 3 credits the track's achievement (admin U1, training U2,
				// battle U3, quest U4), then tests for all four.
				if (currentAdminCount == 3){
					BaseManager<AchievementManager>.Instance.AddAchievementCount("U1", 1f);
					CheckAchievementUnlock();
				}
				isUpgrade = true;
			}
			break;
		case UpgradeType.BATTLE:
			if (currentBattleCount < battleUpgradeCosts.Length - 1) {
				currentBattleCount++;
				if (currentBattleCount == 3){
					BaseManager<AchievementManager>.Instance.AddAchievementCount("U3", 1f);
					CheckAchievementUnlock();
				}
				isUpgrade = true;
			}
			break;
		case UpgradeType.QUEST:
			if (currentQuestCount < questUpgradeCosts.Length - 1) {
				currentQuestCount++;
				if (currentQuestCount == 3){
					BaseManager<AchievementManager>.Instance.AddAchievementCount("U4", 1f);
					CheckAchievementUnlock();
				}
				isUpgrade = true;
			}
			break;
		case UpgradeType.TRAINING:
			if (currentTrainingCount < trainingUpgradeCosts.Length - 1) {
				currentTrainingCount++;
				if (currentTrainingCount == 3){
					BaseManager<AchievementManager>.Instance.AddAchievementCount("U2", 1f);
					CheckAchievementUnlock();
				}
				isUpgrade = true;
			}
			break;
		}
		
		if (isUpgrade && OnUpgrade != null) {
			OnUpgrade(upgradeType);
		}
		
		return isUpgrade;
	}

	/// <summary>
	/// Each count is one below its bought tiers, so adding 4 corrects all four: all -1 gives 0, all
	/// 3 gives 16.
	/// </summary>
	public int GetUpgradedFacilitiesCount()
	{
		return currentAdminCount + currentBattleCount + currentQuestCount + currentTrainingCount + 4;
	}

	/// <summary>
	/// Searches the scene only when the cache is empty and returns null if no manager exists.
	/// </summary>
	public static UpgradeFacilityManager GetInstance() {
		if (!instance)
		{
			instance = FindObjectOfType(typeof(UpgradeFacilityManager)) as UpgradeFacilityManager;
			if (!instance){
				return null;
			}
		}
		return instance;
	}


	/// <summary>
	/// Uppercases the name, so btnQuest_2 becomes BTNQUEST_2 and matches QUEST_2; returns empty
	/// when nothing matches.
	/// </summary>
	public string GetIconSpriteName(string buttonName)
	{
		string name = buttonName.ToUpper();
		if (datas.Count == 0){
			PopulateDatas();
		}

		foreach (UpgradeFacilityData data in datas)
		{
			if (name.Contains(data.upgradeItem.ToString()))
			{
				return data.iconSpriteName;
			}
		}
					
		return string.Empty;
	}

	public UpgradeFacilityData GetUpgradeFacilityData(string buttonName)
	{
		string name = buttonName.ToUpper();
		if (datas.Count == 0){
			PopulateDatas();
		}

		foreach (UpgradeFacilityData data in datas)
		{
			if (name.Contains(data.upgradeItem.ToString()))
			{
				return data;
			}
		}
		
		return null;
	}	

	/// <summary>
	/// A new game writes the current counts to the temporary key and reads them back; otherwise
	/// temporary data wins over permanent when present.
	/// </summary>
	public void LoadData(bool isNewGame, bool isTempDataExist) 
	{
		if (isNewGame){
			SaveData(true);
			LoadDataAndApply(true);
		}
		else if (isTempDataExist){
			LoadDataAndApply(true);
		}
		else {
			LoadDataAndApply(false);
		}
		
		// Runs even when loading returned early, so buttons then reflect the counts already held;
		// available tiers are marked after activated ones.
		ApplyDataToButtons();
		CheckAndEnableAvailableButtons();
	}

	/// <summary>
	/// A permanent save reloads the temporary data into the counts first, so temporary progress is
	/// what reaches the permanent key.
	/// </summary>
	public void SaveData(bool isTemp) 
	{
		if (isTemp){
			PreviewLabs.PlayerPrefs.SetString(PrefsName.GetInstance().GetTempUpgradeFacilitySaveName(), GetSaveDataString());
		}
		else {
			LoadData(false, true);
			PreviewLabs.PlayerPrefs.SetString(PrefsName.GetInstance().GetUpgradeFacilitySaveName(), GetSaveDataString());
		}
		
	}

	/// <summary>
	/// Credits U5 only when all four tracks sit at tier index 3.
	/// </summary>
	private void CheckAchievementUnlock(){
		
		if (currentAdminCount == 3 && currentBattleCount == 3 && 
		    currentQuestCount == 3 && currentTrainingCount == 3){
			BaseManager<AchievementManager>.Instance.AddAchievementCount("U5", 1f);
		}
		
	}
	
}
