using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Achievement progress of the current game slot. Each achievement counts what its callers add
/// (AddAchievementCount) and is achieved when the count reaches its target; the set depends on
/// the difficulty. Progress is saved per achievement as "count/achievedOrder" under
/// GetTempAchManagerSave() or GetAchManagerSave() followed by the achievement id.
/// </summary>
public class AchievementManager : BaseManager<AchievementManager>
{
	public delegate void OnAchievementAchievedEvent(AchievementModel achModel);
	public event OnAchievementAchievedEvent OnAchievementAchieved;

	private Dictionary<string, AchievementModel> achievements = new Dictionary<string, AchievementModel>();
	private PrefsName _prefsName = PrefsName.GetInstance();

	private void Awake()
	{
		_instance = this;
	}

	private void OnDestroy()
	{
		OnAchievementAchieved = null;
	}

	/// <summary>
	/// Builds a fresh set of achievements, none counted. Dungeon 5 can only be opened on Insane,
	/// so its medal exists only there; Insane therefore holds every id.
	/// </summary>
	public Dictionary<string, AchievementModel> GenerateAchievements(DifficultySetting difficulty)
	{
		Dictionary<string, AchievementModel> achList = new Dictionary<string, AchievementModel>();

		// Recruitment
		Add(achList, "R1", "Recruiter", "Recruit 10 units.", 10, 10);
		Add(achList, "R2", "Captain of Recruits", "Recruit 25 units.", 20, 25);
		Add(achList, "R3", "Army Builder", "Recruit 50 units.", 30, 50);
		Add(achList, "R4", "Quins Recruited", "Recruit Quins.", 10, 1);
		Add(achList, "R5", "Tybolt Recruited", "Recruit Tybolt.", 10, 1);
		Add(achList, "R6", "Adela Recruited", "Recruit Adela.", 10, 1);
		Add(achList, "R7", "Corthello Recruited", "Recruit Corthello.", 10, 1);
		Add(achList, "R8", "Irvine Recruited", "Recruit Irvine.", 10, 1);
		Add(achList, "R9", "Christabel Recruited", "Recruit Christabel.", 10, 1);
		Add(achList, "R10", "Gustav Recruited", "Recruit Gustav.", 10, 1);
		Add(achList, "R11", "Jeanne Recruited", "Recruit Jeanne.", 10, 1);
		Add(achList, "R12", "Katrine Recruited", "Recruit Katrine.", 10, 1);
		Add(achList, "R13", "Malzahra Recruited", "Recruit Malzahra.", 10, 1);
		Add(achList, "R14", "Veizer Recruited", "Recruit Veizer.", 10, 1);
		Add(achList, "R15", "Unique Find", "Recruit a unique unit.", 10, 1);
		Add(achList, "R16", "Unique Collector", "Recruit 5 unique units.", 30, 5);
		Add(achList, "R17", "Haerick Recruited", "Recruit Haerick.", 10, 1);

		// League
		Add(achList, "L1", "First League Win", "Win a league match.", 10, 1);
		Add(achList, "L2", "Village League Passed", "Pass the Village League.", 10, 1);
		Add(achList, "L3", "City League Passed", "Pass the City League.", 20, 1);
		Add(achList, "L4", "Capital League Passed", "Pass the Capital League.", 20, 1);
		Add(achList, "L5", "King's League Passed", "Pass the King's League.", 30, 1);
		Add(achList, "L6", "Unbeaten Season", "Win every match of a league season.", 30, 1);
		Add(achList, "L7", "League Veteran", "Win 20 league matches.", 30, 20);

		// Conquest
		Add(achList, "C1", "Conqueror", "Capture 3 cities.", 10, 1);
		Add(achList, "C2", "Great Conqueror", "Capture 7 cities.", 20, 1);
		Add(achList, "C3", "Ruler of Cities", "Capture 13 cities.", 30, 1);
		Add(achList, "C4", "Defender", "Defend a settlement from a siege.", 10, 1);
		Add(achList, "C5", "Great Defender", "Defend settlements from 10 sieges.", 20, 10);

		// Upgrades
		Add(achList, "U1", "Administration Upgraded", "Upgrade the administration facility 3 times.", 10, 1);
		Add(achList, "U2", "Training Upgraded", "Upgrade the training facility 3 times.", 10, 1);
		Add(achList, "U3", "Battle Upgraded", "Upgrade the battle facility 3 times.", 10, 1);
		Add(achList, "U4", "Quest Upgraded", "Upgrade the quest facility 3 times.", 10, 1);
		Add(achList, "U5", "Fully Upgraded", "Upgrade every facility 3 times.", 30, 1);
		Add(achList, "U6", "Knight Upgrades", "Buy 5 knight class upgrades.", 20, 1);
		Add(achList, "U7", "Warrior Upgrades", "Buy 5 warrior class upgrades.", 20, 1);
		Add(achList, "U8", "Magician Upgrades", "Buy 5 magician class upgrades.", 20, 1);
		Add(achList, "U9", "Archer Upgrades", "Buy 5 archer class upgrades.", 20, 1);
		Add(achList, "U10", "Rogue Upgrades", "Buy 5 rogue class upgrades.", 20, 1);
		Add(achList, "U11", "Master of Classes", "Buy 5 class upgrades for every class.", 30, 1);

		// Quests
		Add(achList, "Q1", "First Quest", "Complete a quest.", 10, 1);
		Add(achList, "Q2", "Adventurer", "Complete 10 quests.", 10, 10);
		Add(achList, "Q3", "Seasoned Adventurer", "Complete 25 quests.", 20, 25);
		Add(achList, "Q4", "Legendary Adventurer", "Complete 50 quests.", 30, 50);
		Add(achList, "Q5", "Friend of the Golden", "Reach the highest reputation with the Golden faction.", 20, 1);
		Add(achList, "Q6", "Friend of the Blades", "Reach the highest reputation with the Blades faction.", 20, 1);
		Add(achList, "Q7", "Friend of the Shadow", "Reach the highest reputation with the Shadow faction.", 20, 1);
		Add(achList, "Q8", "Friend of the Royals", "Reach the highest reputation with the Royal faction.", 20, 1);
		Add(achList, "Q9", "Friend of All", "Reach the highest reputation with all four factions.", 30, 1);

		// Battlethon
		Add(achList, "B1", "Battlethon Victor", "Win a Battlethon match.", 10, 1);
		Add(achList, "B2", "Battlethon Fighter", "Win 10 Battlethon matches.", 20, 10);
		Add(achList, "B3", "Battlethon Veteran", "Win 25 Battlethon matches.", 20, 25);
		Add(achList, "B4", "Battlethon Master", "Win 50 Battlethon matches.", 30, 50);

		// Dungeons
		Add(achList, "D1", "Dungeon 1 Cleared", "Complete dungeon 1.", 20, 1);
		Add(achList, "D2", "Dungeon 2 Cleared", "Complete dungeon 2.", 20, 1);
		Add(achList, "D3", "Dungeon 3 Cleared", "Complete dungeon 3.", 20, 1);
		Add(achList, "D4", "Dungeon 4 Cleared", "Complete dungeon 4.", 20, 1);
		if (difficulty == DifficultySetting.Insane)
		{
			Add(achList, "D5", "Dungeon 5 Cleared", "Complete dungeon 5.", 30, 1);
		}
		Add(achList, "D6", "Dungeon 6 Cleared", "Complete dungeon 6.", 20, 1);
		Add(achList, "D7", "Dungeon 7 Cleared", "Complete dungeon 7.", 30, 1);

		return achList;
	}

	private void Add(Dictionary<string, AchievementModel> achList, string achievementName, string displayName, string description, int point, float targetCount)
	{
		achList.Add(achievementName, new AchievementModel(achievementName, displayName, description, point, targetCount));
	}

	/// <summary>
	/// Sets up the uncounted achievements of a difficulty (the start menu uses it before counting
	/// a slot's medals).
	/// </summary>
	public void InsertData(DifficultySetting difficulty)
	{
		achievements = GenerateAchievements(difficulty);
	}

	/// <summary>
	/// Loads the slot's progress for the slot's difficulty; a new game starts with nothing counted.
	/// </summary>
	public void LoadData(bool isNewGame, bool isTemp)
	{
		InsertData(BaseManager<PlayerInfoManager>.Instance.Difficulty);

		if (isNewGame)
		{
			return;
		}

		string prefsAch = GetPrefsAch(isTemp);

		foreach (AchievementModel achModel in achievements.Values)
		{
			ReadProgress(achModel, PreviewLabs.PlayerPrefs.GetString(prefsAch + achModel.achievementName));
		}
	}

	public void SaveData(bool isTemp)
	{
		string prefsAch = GetPrefsAch(isTemp);

		foreach (AchievementModel achModel in achievements.Values)
		{
			PreviewLabs.PlayerPrefs.SetString(prefsAch + achModel.achievementName, 
				achModel.count.ToString(CultureInfo.InvariantCulture) + "/" + achModel.achievedOrder.ToString());
		}
	}

	private string GetPrefsAch(bool isTemp)
	{
		return isTemp ? _prefsName.GetTempAchManagerSave() : _prefsName.GetAchManagerSave();
	}

	/// <summary>
	/// An empty string (nothing saved) leaves the achievement uncounted.
	/// </summary>
	private void ReadProgress(AchievementModel achModel, string progress)
	{
		if (progress == string.Empty)
		{
			return;
		}
		string[] strSplit = progress.Split('/');
		achModel.count = float.Parse(strSplit[0], CultureInfo.InvariantCulture);
		achModel.achievedOrder = int.Parse(strSplit[1]);
	}

	/// <summary>
	/// Adds to the count of an achievement of this difficulty; reaching the target achieves it
	/// once and raises OnAchievementAchieved. Counts added after that change nothing.
	/// </summary>
	public void AddAchievementCount(string achievementName, float count)
	{
		AchievementModel achModel = GetAchievementModel(achievementName);
		if (achModel == null || achModel.isAchieved)
		{
			return;
		}

		achModel.count += count;
		if (achModel.count >= achModel.targetCount)
		{
			achModel.achievedOrder = GetLastAchievedOrder() + 1;
			if (OnAchievementAchieved != null)
			{
				OnAchievementAchieved(achModel);
			}
		}
	}

	private int GetLastAchievedOrder()
	{
		int last = 0;
		foreach (AchievementModel achModel in achievements.Values)
		{
			if (achModel.achievedOrder > last)
			{
				last = achModel.achievedOrder;
			}
		}
		return last;
	}

	/// <summary>
	/// Null for an id this difficulty does not have.
	/// </summary>
	public AchievementModel GetAchievementModel(string achievementName)
	{
		AchievementModel achModel = null;
		achievements.TryGetValue(achievementName, out achModel);
		return achModel;
	}

	/// <summary>
	/// Sorted: the achieved ones first, the most recent first, then the rest in their list order.
	/// </summary>
	public List<AchievementModel> GetAchievements(bool sorted)
	{
		List<AchievementModel> achList = new List<AchievementModel>(achievements.Values);
		if (sorted)
		{
			List<AchievementModel> unsorted = new List<AchievementModel>(achList);
			achList.Sort(delegate(AchievementModel a1, AchievementModel a2)
			{
				int result = a2.achievedOrder.CompareTo(a1.achievedOrder);
				if (result == 0)
				{
					result = unsorted.IndexOf(a1).CompareTo(unsorted.IndexOf(a2));
				}
				return result;
			});
		}
		return achList;
	}

	/// <summary>
	/// Sum of the points of the achieved achievements.
	/// </summary>
	public int GetAchievementPoint()
	{
		int point = 0;
		foreach (AchievementModel achModel in achievements.Values)
		{
			if (achModel.isAchieved)
			{
				point += achModel.achievementPoint;
			}
		}
		return point;
	}

	/// <summary>
	/// Counts the achieved medals that a slot's committed save holds, among the achievements set
	/// up by InsertData (LoadData).
	/// </summary>
	public int GetAchievedAchievementsCount(int gameSlot)
	{
		int achieved = 0;
		AchievementModel slotModel;
		foreach (AchievementModel achModel in achievements.Values)
		{
			slotModel = new AchievementModel(achModel.achievementName, achModel.achievementDisplayName, achModel.achievementDescription, achModel.achievementPoint, achModel.targetCount);
			ReadProgress(slotModel, PreviewLabs.PlayerPrefs.GetString(_prefsName.GetAchManagerSave(gameSlot) + achModel.achievementName));
			if (slotModel.isAchieved)
			{
				achieved++;
			}
		}
		return achieved;
	}
}
