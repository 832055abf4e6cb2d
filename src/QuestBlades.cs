/*
 * Builds a fixed set of twenty-seven quests for one quest giver and sorts them into event, story,
 * neutral, friendly, respected and honoured lists. It also tracks the reputation rank that decides
 * which of those quests are offered. Initialization is the entry point: it subscribes to facility
 * upgrades, loads or resets reputation and picks the preference key prefix. It then calls
 * InitializeData, which builds every quest and reads its saved completion flag, and finally passes
 * the rank to the inherited GetQuesList. Afterwards, AddReputationPoints raises the rank up to 3,
 * GetEventQuesList filters event quests by that rank once an upgrade is active, and the Upgrade
 * handler reacts to the first quest facility upgrade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Publishes the active component through the static instance. The quest lists, questId, reputation
/// fields and preference-name helper it fills are declared in the base class, not here.
/// </summary>
public class QuestBlades : BaseQuest {
	//pkid in story table
	private int storyPkid;
	//id in quest table
	private int id;
	/// <summary>
	/// The fields from storyPkid down to requiredDays are scratch values that InitializeData
	/// overwrites for each quest before passing them to a new Quest. Ints and bools are passed by
	/// value and strings are immutable, so reusing these fields does not change quests already
	/// built. After initialization they hold the last quest's values.
	/// </summary>
	private string title;
	private string description;
	private int difficulty;
	private int gold;
	private int kurestal;
	private int repPoints;
	private int requirement;
	private int location;
	private int enemyUnits;
	private int enemyFormation;
	private int enemyStats;
	private int requiredDays;
	private bool isCompleted;
	/// <summary>
	/// Raw saved completion value. Only a value above zero counts as completed.
	/// </summary>
	private int iCompleted;
	/// <summary>
	/// Only a default: InitializeData sets it for each quest, true for storyPkid 0 to 13 and false
	/// for 14 to 26.
	/// </summary>
	private bool unique = true;
	private string enemyType = "BANDIT";
	/// <summary>
	/// Full preference key for the quest being read. It is rebuilt for each quest from
	/// prefsQuestStoryId, the quest id and that quest's storyPkid.
	/// </summary>
	private string prefsStoryId = string.Empty;
	/// <summary>
	/// Prefix chosen in Initialization from either the temporary or the main save names. It has to
	/// be set before InitializeData runs, because every completion key starts with it.
	/// </summary>
	private string prefsQuestStoryId = string.Empty;
	
	/// <summary>
	/// Looked up only when the first quest facility upgrade fires, not in Awake.
	/// </summary>
	private QuestControl _questControl;
	//difficultyStats = values are the levels for each unit in the encounter
	private int[] difficultyStats = new int[] {0, 35, 45, 55, 75, 95};

	//quest royal status
	private QuestRoyal _questRoyal;
	
	/// <summary>
	/// Set in Awake and cleared in OnDestroy. If several of these components exist, the one that
	/// woke last is stored.
	/// </summary>
	public static QuestBlades instance;
	
	private void Awake()
	{
		instance = this;
		// QuestRoyal is expected on the same GameObject. AddReputationPoints calls it whenever the
		// rank is 3, so without it that call would fail.
		_questRoyal = transform.GetComponent<QuestRoyal>();
	}
	
	private void OnDestroy()
	{
        // Cleared so the static field stops pointing at this component once it is destroyed.
        instance = null;
		// Removes the handler added in Initialization, so the upgrade manager no longer calls into
		// a destroyed component. Delegate equality compares target and method, so this new
		// delegate matches the one that was added. Removing a handler that was never added leaves
		// the event unchanged.
		UpgradeFacilityManager.GetInstance().OnUpgrade -= new UpgradeFacilityManager.OnUpgradeEvent(Upgrade);
	}

	/// <summary>
	/// Each quest is built in the same fixed block: assign the scratch fields, derive the
	/// completion key, read the saved flag, then add a new Quest to the list for its storyPkid
	/// range. Every block must set every field, or a value left over from the previous quest would
	/// be copied into the next one.
	/// </summary>
	private void InitializeData()
	{
		_prefsName.GetGameSlot();
		//STORY PKID 0 - 13
		
		//before accept
		storyPkid = 0;
		//accept
		id = (int)questId;
		// Every quest gets the same id from questId, so the quests of this giver are told apart by
		// storyPkid, not by id.
		title = "Glory Of The Blades";
		description = "Every year, we take up the challenge from our rival guild to see who has the better fighters when taken to dangerous heights.";
		difficulty = 4;
		gold = 4000;
		kurestal = 10;
		repPoints = 50;
		// requirement is the minimum reputation rank. GetEventQuesList offers an event quest only
		// when reputation is at least this value.
		requirement = 1;
		// The background enum member is stored as its integer value.
		location = (int) BattleSceneBackground.QuestTown;
		unique = true;
		
		// Enemy unit counts in this catalogue range from 2 to 5.
		enemyUnits = 5;
		// Formation values used here run from 0 to 5.
		enemyFormation = 1;
		// Index 4 of difficultyStats is 75, so this gives 75 + 20 = 95, the same level as index 5.
		enemyStats = difficultyStats[4] + 20;
		// Every quest here is created with enemy type "BANDIT".
		enemyType = "BANDIT";
		// Every quest here uses 3 required days.
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		// The key is the prefix, then the quest id as text, then storyPkid as text. For storyPkid
		// 0 the key ends in "0", and for storyPkid 13 it ends in "13".
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		// Only a stored value above zero marks the quest done; zero or a negative value leaves it
		// open.
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		// storyPkid 0 and 1 go to the event list, which GetEventQuesList filters by rank.
		// storyPkid 2 to 13 go to the story list.
		questEventList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 1;
		//accept
		id = (int)questId;
		title = "Gold Diggers";
		description = "Flocks of bandits have been harassing the miners at the Valley Of Gold. There's been a call for aid with a very handsome rewards.\n\nAnd by handsome, we mean shiny.";
		difficulty = 5;
		gold = 8000;
		kurestal = 0;
		repPoints = 80;
		requirement = 2;
		location = (int) BattleSceneBackground.QuestTown;
		unique = true;
		
		enemyUnits = 5;
		enemyFormation = 2;
		// Uses the same level-95 enemies as the first event quest but needs reputation rank 2
		// instead of 1.
		enemyStats = difficultyStats[4] + 20;
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		questEventList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 2;
		//accept
		id = (int)questId;
		title = "A Mysterious Search";
		description = "The Chief Magician senses dark energy from the West of Mount Aldor. Would you take up the task to investigate?";
		difficulty = 1;
		gold = 500;
		kurestal = 0;
		repPoints = 20;
		requirement = 0;
		location = (int) BattleSceneBackground.QuestJungle;
		unique = true;
		
		enemyUnits = 2;
		enemyFormation = 0;
		// Index 1 of difficultyStats gives level 35, the lowest level any quest here uses.
		enemyStats = difficultyStats[1];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		// First entry of the story list. Every storyPkid from 2 to 13 is added here in ascending
		// order.
		questStoryList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 3;
		//accept
		id = (int)questId;
		title = "Big Bad Wolves";
		description = "There's a request from one of the largest farms around - they've been attacked by giant wolves recently. Our best huntsmen are out on another errand - care to try your hand at animal control?";
		difficulty = 2;
		gold = 500;
		kurestal = 0;
		repPoints = 40;
		requirement = 0;
		location = (int) BattleSceneBackground.QuestJungle;
		unique = true;
		
		enemyUnits = 3;
		enemyFormation = 1;
		enemyStats = difficultyStats[2];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		questStoryList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 4;
		//accept
		id = (int)questId;
		title = "Gather The Lost";
		description = "I heard you did a great job back at the farm. They were really generous to us with their produce ever since.\n\nWe've got a call to save some look for some scholars who entered the Forest Of Gloom a few days ago. Interested?";
		difficulty = 2;
		gold = 600;
		kurestal = 0;
		repPoints = 40;
		requirement = 0;
		location = (int) BattleSceneBackground.QuestJungle;
		unique = true;
		
		enemyUnits = 3;
		enemyFormation = 2;
		enemyStats = difficultyStats[2];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		questStoryList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 5;
		//accept
		id = (int)questId;
		title = "To The Top";
		description = "Ready for another task? \n\nI've got news of a damsel in distress down the road. Tall tower, and a group of hooligans at the only exit.";
		difficulty = 3;
		gold = 700;
		kurestal = 0;
		repPoints = 40;
		requirement = 0;
		location = (int) BattleSceneBackground.QuestCave;
		unique = true;
		
		enemyUnits = 3;
		enemyFormation = 3;
		enemyStats = difficultyStats[3];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		questStoryList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 6;
		//accept
		id = (int)questId;
		title = "Falling Bridge";
		description = "A troll has made the busy Waldron Bridge his new home. Many travellers have not been able to use that bridge safely. You think you can knock some sense into the troll?";
		difficulty = 3;
		gold = 800;
		kurestal = 0;
		repPoints = 60;
		requirement = 0;
		location = (int) BattleSceneBackground.QuestJungle;
		unique = true;
		
		enemyUnits = 3;
		enemyFormation = 4;
		enemyStats = difficultyStats[3];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		questStoryList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 7;
		//accept
		id = (int)questId;
		title = "No Naps For You";
		description = "A group of children have been kidnapped from the Kurestal Orphanage! The kidnappers haven't gone far - but we need to send someone out. Immediately!";
		difficulty = 3;
		gold = 800;
		kurestal = 0;
		repPoints = 60;
		requirement = 1;
		location = (int) BattleSceneBackground.QuestTown;
		unique = true;
		
		enemyUnits = 4;
		enemyFormation = 5;
		enemyStats = difficultyStats[3];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		questStoryList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 8;
		//accept
		id = (int)questId;
		title = "No Magic Here";
		description = "A cult of dark mages have been leaving a trail of disturbing scenes in Hortforde Valley. There have been pleas to chase them away.";
		difficulty = 4;
		gold = 1200;
		kurestal = 0;
		repPoints = 80;
		requirement = 1;
		location = (int) BattleSceneBackground.QuestTown;
		unique = true;
		
		enemyUnits = 4;
		enemyFormation = 5;
		enemyStats = difficultyStats[3];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		questStoryList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 9;
		//accept
		id = (int)questId;
		title = "Wild Wide West";
		description = "Wild beasts have been terrorizing the hamlets to the West of Stragnold Town. Go rid those beasts of civilian areas.";
		difficulty = 4;
		gold = 1400;
		kurestal = 0;
		repPoints = 80;
		requirement = 1;
		location = (int) BattleSceneBackground.QuestJungle;
		unique = true;
		
		enemyUnits = 5;
		enemyFormation = 1;
		enemyStats = difficultyStats[4];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		questStoryList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 10;
		//accept
		id = (int)questId;
		title = "Guardian To The Sea";
		description = "The mayor is heading to Serpina Port for the grand opening. The road there has never been a safe one, do escort him there safely.";
		difficulty = 4;
		gold = 1400;
		kurestal = 0;
		repPoints = 80;
		requirement = 2;
		location = (int) BattleSceneBackground.QuestCave;
		unique = true;
		
		enemyUnits = 5;
		enemyFormation = 2;
		enemyStats = difficultyStats[4];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		questStoryList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 11;
		//accept
		id = (int)questId;
		title = "Burning Struggles";
		description = "A fire razed a great part of the Gladery Plains. Apparently the two farming clans there had a fallout. Their struggle to overthrow each other resulted in the fire.\n\nGo put and end to their fighting before we lose what's left of the plains!";
		difficulty = 4;
		gold = 1600;
		kurestal = 0;
		repPoints = 80;
		requirement = 2;
		location = (int) BattleSceneBackground.QuestJungle;
		unique = true;
		
		enemyUnits = 5;
		enemyFormation = 3;
		enemyStats = difficultyStats[4];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		questStoryList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 12;
		//accept
		id = (int)questId;
		title = "Raining Pelts And Bullets";
		description = "There's an uproar in the Valley of Gold. Miners are invading the distressed natives' territories in search for richer mines.\n\nWe've been called to stop  the advances of those greedy miners.";
		difficulty = 5;
		gold = 2000;
		kurestal = 0;
		repPoints = 100;
		requirement = 2;
		location = (int) BattleSceneBackground.QuestTown;
		unique = true;
		
		enemyUnits = 5;
		enemyFormation = 4;
		// Index 5 gives level 95, the highest value in difficultyStats.
		enemyStats = difficultyStats[5];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		questStoryList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 13;
		//accept
		id = (int)questId;
		// Shares its title with the storyPkid 0 event quest. Its different storyPkid gives it its
		// own completion key, so finishing one does not mark the other done.
		title = "Glory Of The Blades";
		description = "We have decided to join a tournament held between local mercenaries. Would you do us the honour of representing us - The Royal Blades?";
		difficulty = 5;
		gold = 2500;
		kurestal = 10;
		repPoints = 100;
		requirement = 3;
		location = (int) BattleSceneBackground.QuestCave;
		unique = true;
		
		enemyUnits = 5;
		enemyFormation = 5;
		enemyStats = difficultyStats[5];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		questStoryList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
        //STORY PKID 14 - 17
		//Neutral quests
		
		//before accept
		storyPkid = 14;
		//accept
		id = (int)questId;
		title = "Knock Knock";
		description = "We have some troublemakers on the outskirts of town. They've been harassing visitors.\n\nCan you knock some courtesy into their heads?";
		difficulty = 2;
		gold = 300;
		kurestal = 0;
		repPoints = 40;
		requirement = 0;
		location = (int) BattleSceneBackground.QuestCave;
		// Quests from storyPkid 14 onward are created with unique set to false, while all earlier
		// ones use true.
		unique = false;
		
		enemyUnits = 3;
		enemyFormation = 0;
		enemyStats = difficultyStats[2];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		// storyPkid 14 to 17 go to the neutral list, all with requirement 0.
		questNeutralList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 15;
		//accept
		id = (int)questId;
		title = "Teens In Distress";
		description = "Some kids who went adventuring haven't been back yet. Their distressed parents fear that they might have run into trouble - especially with the Hauty Hooligans running around lately.";
		difficulty = 2;
		gold = 400;
		kurestal = 0;
		repPoints = 40;
		requirement = 0;
		location = (int) BattleSceneBackground.QuestCave;
		unique = false;
		
		enemyUnits = 3;
		enemyFormation = 1;
		enemyStats = difficultyStats[2];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		questNeutralList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 16;
		//accept
		id = (int)questId;
		title = "Race For Riches";
		description = "We're off to treasure hunting in the mountains nearby. Are you game?";
		difficulty = 3;
		gold = 800;
		kurestal = 0;
		repPoints = 60;
		requirement = 0;
		location = (int) BattleSceneBackground.QuestJungle;
		unique = false;
		
		enemyUnits = 4;
		enemyFormation = 2;
		enemyStats = difficultyStats[3];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		questNeutralList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 17;
		//accept
		id = (int)questId;
		title = "They Be Trollin'";
		description = "Trolls have been attacking Hilltown Hamlet again.\nWould you like to lend a helping hand?";
		difficulty = 3;
		gold = 900;
		kurestal = 0;
		repPoints = 60;
		requirement = 0;
		location = (int) BattleSceneBackground.QuestTown;
		unique = false;
		
		enemyUnits = 4;
		enemyFormation = 3;
		enemyStats = difficultyStats[3];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		questNeutralList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		
		//STORY PKID 18 - 20
		//Friendly quests
		
		//before accept
		storyPkid = 18;
		//accept
		id = (int)questId;
		title = "Tower Of Torment";
		description = "A tower that attracts evil has been erected on Mount Luohg by some cultists. Stop them before they bring about more trouble to the land!";
		difficulty = 3;
		gold = 1000;
		kurestal = 0;
		repPoints = 60;
		requirement = 1;
		location = (int) BattleSceneBackground.QuestJungle;
		unique = false;
		
		enemyUnits = 4;
		enemyFormation = 4;
		enemyStats = difficultyStats[3];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		// storyPkid 18 to 20 go to the friendly list, each requiring rank 1.
		questFriendlyList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 19;
		//accept
		id = (int)questId;
		title = "Outcries";
		description = "A rampaging riot has damaged some parts of the city. Do put an end to it before more damage is done!";
		difficulty = 4;
		gold = 1250;
		kurestal = 0;
		repPoints = 80;
		requirement = 1;
		location = (int) BattleSceneBackground.QuestCave;
		unique = false;
		
		enemyUnits = 5;
		enemyFormation = 5;
		enemyStats = difficultyStats[4];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		questFriendlyList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 20;
		//accept
		id = (int)questId;
		title = "Unappetizing";
		description = "There have been numerous reports of cannibal attacks. Please head over to where the reports have been made and make sure no one gets eaten!";
		difficulty = 4;
		gold = 1300;
		kurestal = 0;
		repPoints = 80;
		requirement = 1;
		location = (int) BattleSceneBackground.QuestJungle;
		unique = false;
		
		enemyUnits = 5;
		enemyFormation = 0;
		enemyStats = difficultyStats[4];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		questFriendlyList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		
		//STORY PKID 21 - 23
		//Respected quests
		
		//before accept
		storyPkid = 21;
		//accept
		id = (int)questId;
		title = "Necromanners";
		description = "The Cult of Jandrix is trying to revive the evil necromancer again. His evil deeds should not be brought back to life, please go put an end to the efforts of his resurrection!";
		difficulty = 4;
		gold = 1400;
		kurestal = 0;
		repPoints = 80;
		requirement = 2;
		location = (int) BattleSceneBackground.QuestTown;
		unique = false;
		
		enemyUnits = 5;
		enemyFormation = 1;
		enemyStats = difficultyStats[4];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		// storyPkid 21 to 23 go to the respected list, each requiring rank 2.
		questRespectedList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 22;
		//accept
		id = (int)questId;
		title = "Fish On Land";
		description = "A group of pirates seem to have forgotten they belong on sea, and have been frequently wrecking havoc in the local markets.\n\nGo restore order and sent those sea-lovers back where they should be.";
		difficulty = 4;
		gold = 1400;
		kurestal = 0;
		repPoints = 80;
		requirement = 2;
		location = (int) BattleSceneBackground.QuestCave;
		unique = false;
		
		enemyUnits = 5;
		enemyFormation = 2;
		enemyStats = difficultyStats[4];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		questRespectedList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 23;
		//accept
		id = (int)questId;
		title = "Sacrifices To Be Made";
		description = "Another girl has been kidnapped by cultists to be a sacrifice to the demon they worship.\n\nPlease bring her back safely!";
		difficulty = 5;
		gold = 1500;
		kurestal = 0;
		repPoints = 100;
		requirement = 2;
		location = (int) BattleSceneBackground.QuestTown;
		unique = false;
		
		enemyUnits = 5;
		enemyFormation = 3;
		enemyStats = difficultyStats[5];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		questRespectedList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//STORY PKID 24 - 26
		//Honoured quests
		
		//before accept
		storyPkid = 24;
		//accept
		id = (int)questId;
		title = "Creatures From The Swamp";
		description = "More reports of creepy creatures from the swamps that feed on the farmer's livestock. Time for some pest control!";
		difficulty = 5;
		gold = 1600;
		// The honoured quests are the only non-unique quests that give kurestal: 2 here and for
		// storyPkid 25, and 1 for storyPkid 26.
		kurestal = 2;
		repPoints = 100;
		requirement = 3;
		location = (int) BattleSceneBackground.QuestTown;
		unique = false;
		
		enemyUnits = 5;
		enemyFormation = 4;
		enemyStats = difficultyStats[5];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		// storyPkid 24 to 26 go to the honoured list, each requiring rank 3, the highest rank
		// AddReputationPoints reaches.
		questHonouredList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 25;
		//accept
		id = (int)questId;
		title = "No Skin, Just Bones";
		description = "Skeletal creatures have been seen scurrying around the cemetery.\n\nIt's rather disturbing for those who are out at night and the villagers have called for help.";
		difficulty = 5;
		gold = 1700;
		kurestal = 2;
		repPoints = 100;
		requirement = 3;
		location = (int) BattleSceneBackground.QuestCave;
		unique = false;
		
		enemyUnits = 5;
		enemyFormation = 0;
		enemyStats = difficultyStats[5];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		questHonouredList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		//before accept
		storyPkid = 26;
		//accept
		id = (int)questId;
		title = "Greater Good";
		description = "There are rumours of a powerful artifact buried in the valley to the west. As much as I doubt it, it would be better to get it than to let it fall into the hands of others who might not use it for better means.";
		difficulty = 5;
		gold = 1800;
		kurestal = 1;
		repPoints = 100;
		requirement = 3;
		location = (int) BattleSceneBackground.QuestJungle;
		unique = false;
		
		enemyUnits = 5;
		enemyFormation = 1;
		enemyStats = difficultyStats[5];
		enemyType = "BANDIT";
		requiredDays = 3;
		
		//check for completion, using story pkid
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PreviewLabs.PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0)
		{
			isCompleted = true;
		}
		else
		{
			isCompleted = false;
		}
		questHonouredList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		// Called after all twenty-seven quests are added, so the combined list built by the base
		// class includes every category.
		AddAllQuestsIntoOneList();
	}

	/// <summary>
	/// Has to run before the quest lists are used. It picks the preference names, loads reputation,
	/// builds the quests and then selects the offered quests for the current rank. isTempDataExist
	/// chooses between temporary and main save keys; it is not read for a new game.
	/// </summary>
	public void Initialization(bool isNewGame, bool isTempDataExist)
	{
		// Paired with the removal in OnDestroy.
		UpgradeFacilityManager.GetInstance().OnUpgrade += new UpgradeFacilityManager.OnUpgradeEvent(Upgrade);
		
		//new game
		if(isNewGame)
		{
			// A new game starts at rank 0 with no points and reads no saved values.
			// prefsQuestStoryId is not assigned on this path, so completion keys use whatever
			// prefix the field already holds.
			reputation = 0;
			reputationPoints = 0;

		}
		else
		{
			//get saved quest reputation and ins from preferences
			_prefsName.GetGameSlot();

			//get data from preference
			if(isTempDataExist)
			{
				//store current quest system data temporarily
				//to store this data into main preference when save is called.
				prefsReputation = _prefsName.TempQuestReputation() + questId.ToString();
				// Appending the quest id gives each quest system its own reputation keys under the
				// shared prefix.
				prefsReputationPoint = _prefsName.TempQuestReputationPoint() + questId.ToString();
				
				//for story
				prefsQuestStoryId = _prefsName.TempQuestStoryPkid();
			}
			else
			{
				//store quest system data
				prefsReputation = _prefsName.QuestReputation() + questId.ToString();
				// Without temporary data, the main save names are used instead.
				prefsReputationPoint = _prefsName.QuestReputationPoint() + questId.ToString();
				
				//for story
				prefsQuestStoryId = _prefsName.QuestStoryPkid();
			}
			// Both values are read from whichever key set was chosen above.
			reputation = PreviewLabs.PlayerPrefs.GetInt(prefsReputation);
			reputationPoints = PreviewLabs.PlayerPrefs.GetInt(prefsReputationPoint);
		}
		
		// Must come after the prefix assignment above, because every completion key is built from
		// prefsQuestStoryId.
		InitializeData();
		
		// Runs last, once all lists are filled, so the offered quests match the loaded rank.
		GetQuesList(reputation);
	}
	
	//event quest status
	protected override void GetRandomQuest(List<Quest> tempList)
	{
		//random quest
		int number = 2;
		// Draws two different indexes from tempList and appends those quests to questList.
		// Random.Range with int bounds excludes the upper bound, so indexes run from 0 to Count -
		// 1.
		int randomNumber = 0;
		ArrayList randomUsedList = new ArrayList();
		
		for(int i = 0; i < number; i++)
		{
			randomNumber = Random.Range(0, tempList.Count);
			// Redraws until the index is new. For example, with five quests, a first draw of 3
			// followed by another 3 is rejected and drawn again, so one call does not add the same
			// quest twice.
			while(randomUsedList.Contains(randomNumber))
			{
				randomNumber = Random.Range(0, tempList.Count);
			}
			
			// Recording the index is what lets the check above reject it on the next pass.
			randomUsedList.Add(randomNumber);
			// Appends to questList without clearing it here, so entries added before this call
			// stay in place.
			questList.Add(tempList[randomNumber]);
		}
	}
	
	public List<Quest> GetEventQuesList()
	{
		// Starts empty, so callers get an empty list rather than null when the upgrade is inactive
		// or nothing matches.
		List<Quest> tempList = new List<Quest>();
		
		//hidden feature
		if(UpgradeFacilityManager.GetInstance().IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.QUEST_1))
		{
			//check event quest reputation
			for(int i = 0; i < questEventList.Count; i++)
			{
				//matching event quest reputation
				if(reputation >= questEventList[i].Requirement &&
					!questEventList[i].IsCompleted)
				{
					// Kept only if the rank meets the requirement and the saved flag is not set.
					// With reputation 1, storyPkid 0 (requirement 1) qualifies while storyPkid 1
					// (requirement 2) does not.
					tempList.Add(questEventList[i]);
				}
			}
		}
		
		return tempList;
	}

	/// <summary>
	/// Raises reputation by at most one rank per call. Points build up until they reach the current
	/// rank's threshold from reputationRequiredPoints; then the rank goes up and the count restarts
	/// at zero, so any surplus is dropped. For example, at rank 1 with 70 points and a threshold of
	/// 100, adding 50 gives 120, which moves to rank 2 with 0 points.
	/// </summary>
	public void AddReputationPoints(int iPoints)
	{
		//not max reputation
		if(reputation < 3)
		{
			int maxPoints = 0;

			//add points
			reputationPoints += iPoints;

			// reputation is below 3 inside this branch, so only the thresholds for ranks 0 to 2
			// are read.
			maxPoints = reputationRequiredPoints[reputation];

			//max reputation points
			if(reputationPoints >= maxPoints)
			{
				reputation++;
				reputationPoints = 0;

				//max reputation?
				if(reputation == 3)
				{
					// At the top rank the counter is set to the last threshold instead of zero, so
					// the points equal that requirement.
					reputationPoints = maxPoints;
				}
			}	
		}

		//max reputation
		if(reputation == 3)
		{
			//set achievement count
			BaseManager<AchievementManager>.Instance.AddAchievementCount("Q6", 1f);
			// Runs on every call made at rank 3, both the call that first reaches it and every
			// later one. Each such call adds one to the Q6 achievement count before QuestRoyal
			// checks for an unlock.
			_questRoyal.CheckAchievementUnlock();
		}
	}
	
	/// <summary>
	/// Handler for the upgrade manager's OnUpgrade event. It acts only on a quest upgrade while
	/// currentQuestCount is still 0 and ignores every other upgrade type.
	/// </summary>
	private void Upgrade(UpgradeFacilityManager.UpgradeType upgradeType)
	{
		//first time
		if(upgradeType == UpgradeFacilityManager.UpgradeType.QUEST &&
			UpgradeFacilityManager.GetInstance().currentQuestCount == 0)
		{
			// QuestControl is taken from the calendar manager's quest object each time this branch
			// runs, and LoadQuestListUnlockUpgrade is then called on it with 2.
			_questControl = BaseManager<CalendarManager>.Instance.quest.GetComponent<QuestControl>();
			
			//event quest
			_questControl.LoadQuestListUnlockUpgrade(2);
		}
	}
}
