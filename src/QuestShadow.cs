/*
 * Builds and serves the quest catalogue for this quest component. Initialization subscribes to
 * facility upgrades, then either starts reputation at zero or loads it and the save-key prefixes
 * from PlayerPrefs. InitializeData then fills the event list, the story list and four
 * reputation-tier lists with fixed Quest entries, marking each one completed from its own saved
 * flag. GetQuesList uses the rank to have GetRandomQuest copy two distinct quests from the
 * matching tier into questList. Initialization must run before the lists are read, because the key
 * prefix it loads feeds every completion key. Afterwards AddReputationPoints climbs the rank
 * toward 3, GetEventQuesList offers unfinished event quests behind the QUEST_3 upgrade, and
 * Upgrade forwards a quest-facility upgrade to the calendar's QuestControl.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// The quest lists, reputation, reputationPoints, questId, _prefsName and the prefs key fields used
/// below are not declared in this class and are reached through BaseQuest.
/// </summary>
public class QuestShadow : BaseQuest {

	#region Variables
	
	/// <summary>
	/// Scratch fields reused by every entry in InitializeData. Each block overwrites them and then
	/// passes their current values to a new Quest, so an entry gets exactly the values set just
	/// before its own Add call.
	/// </summary>
	private int storyPkid;
	private int id;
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
	/// <summary>
	/// isCompleted is the boolean form of iCompleted, the raw flag read from PlayerPrefs for the
	/// entry being built.
	/// </summary>
	private bool isCompleted;
	private int iCompleted;

	/// <summary>
	/// Assigned only inside Upgrade, from the calendar manager's quest object, and only when the
	/// condition there holds; it stays null until then.
	/// </summary>
	private QuestControl _questControl;
	/// <summary>
	/// Looked up on the same GameObject in Awake; AddReputationPoints calls it once the rank
	/// reaches 3, so that component has to be present by then.
	/// </summary>
	private QuestRoyal _questRoyal;
	/// <summary>
	/// Set to this object in Awake and reset to null in OnDestroy, so after a destroy it no longer
	/// points at a dead object.
	/// </summary>
	public static QuestShadow instance;

	/// <summary>
	/// Both start values are overwritten by every entry in InitializeData before any Quest is built
	/// from them.
	/// </summary>
	private bool unique = true;
	private string enemyType = "BANDIT";
	
	/// <summary>
	/// Completion key for the entry being built: prefsQuestStoryId followed by questId and
	/// storyPkid, each written as decimal text.
	/// </summary>
	private string prefsStoryId = string.Empty;
	/// <summary>
	/// Key prefix chosen in Initialization from either the temporary or the regular save names; the
	/// new-game branch does not assign it.
	/// </summary>
	private string prefsQuestStoryId = string.Empty;
	
	/// <summary>
	/// Stat baseline per difficulty, indexed 0 to 5. InitializeData reads it at the index equal to
	/// each quest's difficulty: difficulty 3 gives 60, 4 gives 80 and 5 gives 100. The two event
	/// quests add 10 to index 4 and get 90.
	/// </summary>
	private int[] difficultyStats = new int[] {0, 40, 50, 60, 80, 100};
	#endregion

	public QuestShadow() {}
	
	/// <summary>
	/// Runs before any outside call can reach Initialization or AddReputationPoints, so the static
	/// handle and the QuestRoyal reference are ready when those methods need them.
	/// </summary>
	private void Awake() {
		instance = this;

		_questRoyal = transform.GetComponent<QuestRoyal>();
	}

	/// <summary>
	/// Removes the OnUpgrade handler added in Initialization, so the upgrade manager does not call
	/// Upgrade on an object that has been destroyed.
	/// </summary>
	private void OnDestroy() {
		UpgradeFacilityManager.GetInstance().OnUpgrade -= Upgrade;
		instance = null;
	}

	//Initialization of necessary stuff
	private void InitializeData() {
		// Creates 29 entries with storyPkid 0 to 28: two event quests, twelve story quests, then
		// four neutral, three friendly, four respected and four honoured quests. Every entry uses
		// this component's questId, enemy type BANDIT and three required days.
		_prefsName.GetGameSlot();
		
		// storyPkid both identifies the entry and ends its completion key, so under one questId
		// each value has to stay distinct, or two quests would share one saved flag.
		storyPkid = 0;
		id = questId;
		title = "Alice's Maze";
		description = "Alice's Maze is a tournament where contestants traverse a cavern filled with death-traps. Survivors earn respect and gold.";
		difficulty = 4;
		gold = 2000;
		kurestal = 30; //kurestal = song pieces
		repPoints = 80;
		requirement = 2;
		location = 5; //cave map
		unique = true;
		enemyUnits = 5;
		enemyFormation = 6;
		// difficultyStats[4] + 10 = 80 + 10 = 90, which is 10 more than ordinary difficulty-4
		// entries receive.
		enemyStats = difficultyStats[4] + 10;
		enemyType = "BANDIT";
		requiredDays = 3;
		// Worked example: if prefsQuestStoryId were "P" and questId were 3, this entry's key would
		// be "P30", and the entry with storyPkid 14 further down would use "P314".
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		// Any positive stored value marks the quest done; zero or a negative value leaves it open.
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		// Entries in questEventList are returned only through GetEventQuesList. GetQuesList never
		// hands this list to GetRandomQuest, so event quests are never among the random daily
		// picks.
		questEventList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));

		// This is the second and last event entry. It shares requirement 2 with the first, so
		// GetEventQuesList unlocks both at the same rank.
		storyPkid = 1;
		id = questId;
		title = "Crystal Forest";
		description = "There has been frequent kidnappings in the Crystal Forest. It's getting quite out of hand - especially with one of our member's family being a victim.\nLet's go stop this madness!";
		difficulty = 4;
		gold = 0;
		kurestal = 100; //kurestal = song pieces
		repPoints = 80;
		requirement = 2;
		location = 5; //forest map
		unique = true;
		enemyUnits = 5;
		enemyFormation = 1;
		enemyStats = difficultyStats[4] + 10;
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questEventList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));

		// storyPkid 2 to 13 go into questStoryList. Like the event entries they are unique, and
		// their requirement never falls as storyPkid rises: 0 for 2 to 5, 1 for 6 to 8, 2 for 9 to
		// 11 and 3 for 12 and 13.
		storyPkid = 2;
		id = questId;
		title = "Pirated Heirloom";
		description = "Think you can work in the shadows?\n\nWe need to retrieve a family heirloom that was forcefully taken by a Duke. We've prepared a replica, can you make the switch? Be careful of the Duke's guards though.";
		difficulty = 3;
		gold = 800;
		kurestal = 0;
		repPoints = 60;
		requirement = 0;
		location = 4; //castle
		unique = true;
		enemyUnits = 3;
		enemyFormation = 2;
		enemyStats = difficultyStats[3];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		// GetRandomQuest is never given questStoryList in this class, so story entries are not
		// part of the random daily draw.
		questStoryList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		storyPkid = 3;
		id = questId;
		title = "Precious Memories";
		description = "The town of Gladery has been raided recently. A man's memento of his wife was taken.\n\nHe wishes to get it back. We have the details, are you up for a chase?";
		difficulty = 3;
		gold = 500;
		kurestal = 0;
		repPoints = 60;
		requirement = 0;
		location = 5; //forest map
		unique = true;
		enemyUnits = 3;
		enemyFormation = 3;
		enemyStats = difficultyStats[3];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questStoryList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		storyPkid = 4;
		id = questId;
		title = "Two Crowns";
		description = "A client recently sold a Crown to the mayor, but realized he gave a replica instead.\n\nWe need you to sneak the real one in and make sure no one notices it. There are other parties after the Crown too, so you might run into some with similar interest.";
		difficulty = 3;
		gold = 700;
		kurestal = 0;
		repPoints = 60;
		requirement = 0;
		location = 6; //city
		unique = true;
		enemyUnits = 3;
		enemyFormation = 4;
		enemyStats = difficultyStats[3];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questStoryList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));

		storyPkid = 5;
		id = questId;
		title = "Are You Ninja Enough";
		description = "There is a medicinal herb that only grows in the Caldemount Cave. A dragon has taken up residence in it recently, stopping further collection.\n\nGo get some, for the physicians need it for their work.";
		difficulty = 3;
		gold = 800;
		kurestal = 0;
		repPoints = 60;
		requirement = 0;
		location = 5; //caves
		unique = true;
		enemyUnits = 3;
		enemyFormation = 5;
		enemyStats = difficultyStats[3];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questStoryList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		storyPkid = 6;
		id = questId;
		title = "Gloomy Scrolls";
		description = "Some silly thieves have taken the Kurestal Scrolls into the Forest Of Gloom and lost them there. There is a great reward for the retrieval of the scrolls.\n\nPlease retrieve them!";
		difficulty = 3;
		gold = 750;
		kurestal = 0;
		repPoints = 60;
		requirement = 1;
		location = 4; //castle
		unique = true;
		enemyUnits = 3;
		enemyFormation = 1;
		enemyStats = difficultyStats[3];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questStoryList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));

		storyPkid = 7;
		id = questId;
		title = "Twinkle Twinkle Little Crystals";
		description = "The Koofmin Tribe has a lake of growing crystals. They're not too generous with sharing it though.\n\nSomeone has requested for a crystal bud. I doubt it'll grow outside the tribe lands, but let's get him what he wants.";
		difficulty = 3;
		gold = 800;
		kurestal = 5;
		repPoints = 60;
		requirement = 1;
		location = 4; //castle
		unique = true;
		enemyUnits = 4;
		enemyFormation = 2;
		enemyStats = difficultyStats[3];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questStoryList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));

		storyPkid = 8;
		id = questId;
		title = "Road To Nowhere";
		description = "We have a persistent request to find some lost goods on Misty Road. Most people who venture there never return.\n\nIf you do go, we'll pay you handsomely. If you do return, that is.";
		difficulty = 3;
		gold = 900;
		kurestal = 0;
		repPoints = 60;
		requirement = 1;
		location = 4; //castle
		unique = true;
		enemyUnits = 4;
		enemyFormation = 3;
		enemyStats = difficultyStats[3];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questStoryList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		storyPkid = 9;
		id = questId;
		title = "Karma To You";
		description = "The Grey Thorns have been on a stealing spree. Normally we would care less, but they've been sent sarcastic notes our way.\n\nWould you like to join in the fun of taking back what they stole?";
		// Difficulty rises to 4 here and enemyStats follows it to difficultyStats[4]; storyPkid 12
		// and 13 later move to difficulty 5 and difficultyStats[5].
		difficulty = 4;
		gold = 1200;
		kurestal = 0;
		repPoints = 80;
		requirement = 2;
		location = 5;
		unique = true;
		enemyUnits = 5;
		enemyFormation = 4;
		enemyStats = difficultyStats[4];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questStoryList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));

		storyPkid = 10;
		id = questId;
		title = "Statues Don't Walk";
		description = "Word has it that the Grey Thorns are going to steal the Statue of the King located in the center of Kurestal's Fountain tonight. Shall we be good citizens and keep the King's statue where it is?";
		difficulty = 4;
		gold = 1300;
		kurestal = 0;
		repPoints = 80;
		requirement = 2;
		location = 6;
		unique = true;
		enemyUnits = 5;
		enemyFormation = 5;
		enemyStats = difficultyStats[4];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questStoryList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		storyPkid = 11;
		id = questId;
		title = "Trimming The Roses";
		description = "Word has it that the Grey Thorns are going to steal the Statue of the King located in the center of Kurestal's Fountain tonight. Shall we be good citizens and keep the King's statue where it is?";
		difficulty = 4;
		gold = 1500;
		kurestal = 0;
		repPoints = 80;
		requirement = 2;
		location = 6;
		unique = true;
		enemyUnits = 5;
		enemyFormation = 1;
		enemyStats = difficultyStats[4];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questStoryList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		storyPkid = 12;
		id = questId;
		title = "Burning The Bush";
		description = "A week of childish ambushes isn't getting us anywhere. We're taking it to the Grey Thorns' headquarters.\n\nLet's put an end to this.";
		difficulty = 5;
		gold = 1500;
		kurestal = 0;
		repPoints = 100;
		requirement = 3;
		location = 5;
		unique = true;
		enemyUnits = 5;
		enemyFormation = 2;
		enemyStats = difficultyStats[5];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questStoryList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));

		storyPkid = 13;
		id = questId;
		title = "Enjoying The Dark";
		description = "That's that with the Grey Thorns, disappeared into  the night.\n\nWe're going on a treasure hunt this week, care to tag along for some sparkling riches? We've already saved you a space!";
		difficulty = 5;
		gold = 3000;
		kurestal = 10;
		repPoints = 100;
		requirement = 3;
		location = 4;
		unique = true;
		enemyUnits = 5;
		enemyFormation = 3;
		enemyStats = difficultyStats[5];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questStoryList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));

		/////////////////// Neutral Quests ///////////////////
		
		storyPkid = 14;
		// From storyPkid 14 on, every entry sets unique to false, while the event and story
		// entries above set it to true. Each tier list below is the list GetQuesList passes to
		// GetRandomQuest for the matching reputation.
		id = questId;
		title = "An Eye For An Eye";
		description = "Mayor Medief's reading glasses are always stolen due to its jewel-encrusted frame.\n\nUnlike his servants, I wish it happened more often so we'd get paid to retrieve them!";
		difficulty = 3;
		gold = 700;
		kurestal = 0;
		repPoints = 60;
		requirement = 0;
		location = 4;
		unique = false;
		enemyUnits = 3;
		enemyFormation = 4;
		enemyStats = difficultyStats[3];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		// The neutral tier holds storyPkid 14 to 17, four entries, each with requirement 0.
		questNeutralList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		storyPkid = 15;
		id = questId;
		title = "Feline Fetish";
		description = "One of Lady Mineota's cat has gone missing again. Although we all know it's been catnapped.\n\nThose cat-nappers never give up. They must really like her cats.";
		difficulty = 3;
		gold = 800;
		kurestal = 0;
		repPoints = 60;
		requirement = 0;
		location = 4;
		unique = false;
		enemyUnits = 3;
		enemyFormation = 5;
		enemyStats = difficultyStats[3];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questNeutralList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));

		storyPkid = 16;
		id = questId;
		title = "Sweet Teeth";
		description = "Bristie's Bakery has encountered many stolen goods in the last week.\n\nI personally  think she should start hiring guards for her shop. But in the meantime, let's catch someone who couldn't pay for his sweet tooth.";
		difficulty = 4;
		gold = 650;
		kurestal = 0;
		repPoints = 80;
		requirement = 0;
		location = 5;
		unique = false;
		enemyUnits = 4;
		enemyFormation = 1;
		enemyStats = difficultyStats[4];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questNeutralList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		storyPkid = 17;
		id = questId;
		title = "Freaky Fading";
		description = "Whenever the Freak Show comes to town, a landmark goes missing.\n\nIt's an amazing feat, but I personally don't like people messing with the buildings here.";
		difficulty = 4;
		gold = 900;
		kurestal = 0;
		repPoints = 80;
		requirement = 0;
		location = 6;
		unique = false;
		enemyUnits = 4;
		enemyFormation = 2;
		enemyStats = difficultyStats[4];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questNeutralList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));

		/////////////////// Friendly Quests ///////////////////
		
		storyPkid = 18;
		// The friendly tier holds storyPkid 18 to 20. At three entries it is the smallest tier,
		// yet GetRandomQuest can still find its two distinct indices.
		id = questId;
		title = "A Tooth For A Tooth";
		description = "Children have been crying over missing teeth, but no money under their pillows.\n\nI ain't no believer of the Tooth Fairy, but I ain't a believer of bullies picking on kids either!";
		difficulty = 4;
		gold = 1100;
		kurestal = 0;
		repPoints = 80;
		requirement = 1;
		location = 5;
		unique = false;
		enemyUnits = 5;
		enemyFormation = 3;
		enemyStats = difficultyStats[4];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questFriendlyList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));

		storyPkid = 19;
		id = questId;
		title = "Need For Steeds";
		description = "A victim who had his horses stolen by the Riding Hooligans would wish to have a few of their best horses back.\n\nNot the best thing he could do, but we're getting paid!";
		difficulty = 4;
		gold = 1000;
		kurestal = 0;
		repPoints = 80;
		requirement = 1;
		location = 4;
		unique = false;
		enemyUnits = 5;
		enemyFormation = 4;
		enemyStats = difficultyStats[4];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questFriendlyList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));

		storyPkid = 20;
		id = questId;
		title = "Bounty Heist";
		description = "A fugitive with a bounty on his head has been spotted in the forest nearby.\n\nLet's take him from those bounty hunters and claim the bounty for ourselves.";
		difficulty = 4;
		gold = 1200;
		kurestal = 0;
		repPoints = 80;
		requirement = 1;
		location = 4;
		unique = false;
		enemyUnits = 5;
		enemyFormation = 5;
		enemyStats = difficultyStats[4];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questFriendlyList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		/////////////////// Respected Quests ///////////////////

		storyPkid = 21;
		// The respected tier holds storyPkid 21 to 24, each at difficulty 5 with requirement 2.
		id = questId;
		title = "Gold Under The Waves";
		description = "Every week, the entrance to the Underwater Cavern will open. If we manage to get through the guards, there will be tons of treasures waiting for us!";
		difficulty = 5;
		gold = 1400;
		kurestal = 0;
		repPoints = 100;
		requirement = 2;
		location = 5;
		unique = false;
		enemyUnits = 5;
		enemyFormation = 1;
		enemyStats = difficultyStats[5];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questRespectedList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));

		storyPkid = 22;
		id = questId;
		title = "Rainy Raid";
		description = "There are some jobs done best on rainy days where the guards put up less of a fight.\n\nCare to join one? The clouds are getting darker by the second.";
		difficulty = 5;
		gold = 1300;
		kurestal = 0;
		repPoints = 100;
		requirement = 2;
		location = 4;
		unique = false;
		enemyUnits = 5;
		enemyFormation = 2;
		enemyStats = difficultyStats[5];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questRespectedList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));

		storyPkid = 23;
		id = questId;
		title = "End Of The Rainbow";
		description = "We're off to claim another pot of gold at the end of the rainbow. Those leprechaun warriors won't go  easy on us  for sure.";
		difficulty = 5;
		gold = 1500;
		kurestal = 0;
		repPoints = 100;
		requirement = 2;
		location = 4;
		unique = false;
		enemyUnits = 5;
		enemyFormation = 3;
		enemyStats = difficultyStats[5];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questRespectedList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));

		storyPkid = 24;
		id = questId;
		title = "Golden Fields";
		description = "Smugglers often hide illegal goods in the corn fields. We have word that another shipment just got in.";
		difficulty = 5;
		gold = 1500;
		kurestal = 0;
		repPoints = 100;
		requirement = 2;
		location = 4;
		unique = false;
		enemyUnits = 5;
		enemyFormation = 4;
		enemyStats = difficultyStats[5];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questRespectedList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
		
		/////////////////// Honoured Quests ///////////////////

		storyPkid = 25;
		// The honoured tier holds storyPkid 25 to 28, each with requirement 3, the highest rank
		// AddReputationPoints can reach.
		id = questId;
		title = "Rare Treats";
		description = "The demand for Blue Hawk eggs is high, but a tribe always claims those nesting grounds as theirs.\n\nGo get us some eggs, will ya?";
		difficulty = 5;
		gold = 1800;
		kurestal = 0;
		repPoints = 100;
		requirement = 3;
		location = 5;
		unique = false;
		enemyUnits = 5;
		enemyFormation = 5;
		enemyStats = difficultyStats[5];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questHonouredList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));

		storyPkid = 26;
		id = questId;
		title = "Sticky Business";
		description = "A hoarder who lives outside town likes keeping his stolen goods in a room filled with spider webs and well... spiders.\n\nWe need something from his collection, so prepare to free yourself from some webs!";
		difficulty = 5;
		gold = 1700;
		kurestal = 0;
		repPoints = 100;
		requirement = 3;
		location = 4;
		unique = false;
		enemyUnits = 5;
		enemyFormation = 5;
		enemyStats = difficultyStats[5];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questHonouredList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));

		storyPkid = 27;
		id = questId;
		title = "Do A Robin";
		description = "You've heard of people stealing from the rich and giving to the poor? Well, we do that too.\n\nOur next target is a swindling tax collector.";
		difficulty = 5;
		gold = 1800;
		kurestal = 0;
		repPoints = 100;
		requirement = 3;
		location = 6;
		unique = false;
		enemyUnits = 5;
		enemyFormation = 0;
		enemyStats = difficultyStats[5];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questHonouredList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));

		storyPkid = 28;
		id = questId;
		title = "Shimmering Statues";
		description = "The peak of Mount Aldor is home to a creature that turns people to stone with her stare.\n\nIronically, a plant that grows there heals those who are crippled. Getting them means bags of gold for us.";
		difficulty = 5;
		gold = 1800;
		kurestal = 0;
		repPoints = 100;
		requirement = 3;
		location = 6;
		unique = false;
		enemyUnits = 5;
		enemyFormation = 1;
		enemyStats = difficultyStats[5];
		enemyType = "BANDIT";
		requiredDays = 3;
		prefsStoryId = prefsQuestStoryId + (questId).ToString () + (storyPkid).ToString();
		iCompleted = PlayerPrefs.GetInt (prefsStoryId); //check if the quest is completed (0 in the beginning)
		if (iCompleted > 0) {
			isCompleted = true;
		} else {
			isCompleted = false;
		}
		questHonouredList.Add (new Quest (storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement,
			location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));

		// Runs after all 29 Add calls, so it sees every list in its filled state.
		AddAllQuestsIntoOneList ();
	}
	
	//initialization setup
	public void Initialization (bool isNewGame, bool isTempDataExist) {
		// The handler is attached before any data is loaded, so an upgrade raised at any later
		// point reaches Upgrade. OnDestroy removes it again.
		UpgradeFacilityManager.GetInstance().OnUpgrade += Upgrade;

		// A new game starts at rank 0 with no points and leaves the reputation and story key names
		// as they are.
		if (isNewGame) {
			reputation = 0;
			reputationPoints = 0; 
		} else {	//is loaded game
			_prefsName.GetGameSlot();
			// isTempDataExist chooses the temporary key set over the regular one. The reputation
			// keys append questId, so each quest component reads its own values.
			if (isTempDataExist) {
				prefsReputation = (_prefsName.TempQuestReputation()) + (questId).ToString ();
				prefsReputationPoint = (_prefsName.TempQuestReputationPoint()) + (questId).ToString ();
				prefsQuestStoryId = _prefsName.TempQuestStoryPkid ();
			} else {
				prefsReputation = (_prefsName.QuestReputation()) + (questId).ToString ();
				prefsReputationPoint = (_prefsName.QuestReputationPoint()) + (questId).ToString ();
				prefsQuestStoryId = _prefsName.QuestStoryPkid ();
			}
			// Both values are used exactly as stored, with no range check here. A rank that
			// matches no case in GetQuesList leads to no daily quests being picked.
			reputation = PlayerPrefs.GetInt (prefsReputation);
			reputationPoints = PlayerPrefs.GetInt (prefsReputationPoint);
		}

		// InitializeData has to follow the branch above because every completion key starts with
		// prefsQuestStoryId. GetQuesList has to come after InitializeData because it draws from
		// the lists InitializeData has just filled.
		InitializeData ();
		GetQuesList (reputation);
	}
	
	/// <summary>
	/// The parameter hides the reputation field, and Initialization passes the field's value in.
	/// The int is cast to Reputation. A value matching none of the four cases adds no quests and
	/// skips CheckStoryQuestRequirement; otherwise each case draws from its own tier and then runs
	/// the same story check.
	/// </summary>
	protected override void GetQuesList(int reputation){
		
		switch((Reputation)reputation)
		{
		case Reputation.Neutral:
			GetRandomQuest(questNeutralList);
			CheckStoryQuestRequirement();
			break;
			
		case Reputation.Friendly:
			GetRandomQuest(questFriendlyList);
			CheckStoryQuestRequirement();
			break;
			
		case Reputation.Respected:
			GetRandomQuest(questRespectedList);
			CheckStoryQuestRequirement();
			break;
			
		case Reputation.Honoured:
			GetRandomQuest(questHonouredList);
			CheckStoryQuestRequirement();
			break;
		}
	}
	
	protected override void GetRandomQuest (List<Quest> tempList){
		
		// The number of distinct entries this call appends to questList. questList is only added
		// to here, never cleared.
		int questCount = 2; // noOfQuest per day
		int ranNum = 0;
		
		ArrayList usedNum = new ArrayList();
		
		for (int i = 0 ;i < questCount; i ++) {
			// Random.Range with int arguments excludes the upper bound, so the draw is a valid
			// index from 0 to Count - 1.
			ranNum = Random.Range(0, tempList.Count);
			// Indices already used are rejected and drawn again. With four entries and a first
			// pick of 2, later draws of 2 are thrown away until 0, 1 or 3 comes up. The loop can
			// only finish if tempList holds at least questCount entries; each tier list built here
			// holds three or four.
			while (usedNum.Contains(ranNum)){
				ranNum = Random.Range (0, tempList.Count);
			}
			usedNum.Add(ranNum);
			// The entry is added by reference from the tier list, not rebuilt, so questList and
			// the tier list hold the same Quest.
			questList.Add(tempList[ranNum]);
		}
	}
	
	/// <summary>
	/// Builds a new list on each call. It stays empty unless the QUEST_3 upgrade is active;
	/// otherwise it keeps, in list order, each event quest whose Requirement the current rank meets
	/// and that is not completed. Both event entries require 2, so with the upgrade active, rank 2
	/// or 3 returns whichever of the two is still unfinished.
	/// </summary>
	public List<Quest> GetEventQuesList() {
		List<Quest> tempList = new List<Quest> ();
		if (UpgradeFacilityManager.GetInstance().IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.QUEST_3)) {
			for(int index=0; index<questEventList.Count; index ++){
				if( reputation >= questEventList[index].Requirement && !questEventList[index].IsCompleted){
					tempList.Add (questEventList[index]);
				}
			}
		}
		return tempList;
	}

	public void AddReputationPoints (int iPoints) {
		// Points only build up below rank 3. When they reach reputationRequiredPoints[reputation],
		// the rank goes up by exactly one and the points reset to 0, so any surplus is lost and a
		// large award cannot skip a rank. Example: if the rank-1 threshold were 200 and the points
		// stood at 150, adding 80 gives 230, the rank becomes 2 and the points become 0.
		if (reputation < 3) {
			int maxPoints = 0;
			
			reputationPoints += iPoints;
			maxPoints = reputationRequiredPoints[reputation];
			if (reputationPoints >= maxPoints) {
				reputation ++;
				reputationPoints = 0;
				
				// On reaching rank 3, the points are set to the threshold just passed instead of
				// 0, so the stored value at the top rank equals the last requirement.
				if (reputation == 3) {
					reputationPoints = maxPoints;
				}
			}
		}
		
		// This check runs on every call made while the rank is 3, including calls where the branch
		// above did nothing. Each such call adds 1 to the Q7 achievement count and has QuestRoyal
		// check for unlocks.
		if (reputation == 3) {
			BaseManager<AchievementManager>.Instance.AddAchievementCount ("Q7", 1f);
			
			//check for achievement unlock
			_questRoyal.CheckAchievementUnlock ();
		}
	}

	/// <summary>
	/// Only QUEST upgrades are handled, and only when the upgrade manager reports currentQuestCount
	/// of 2 at the moment the event arrives. In that case QuestControl is fetched from the calendar
	/// manager's quest object and LoadQuestListUnlockUpgrade is called with 3.
	/// </summary>
	private void Upgrade(UpgradeFacilityManager.UpgradeType upgradeType) {
		if (upgradeType == UpgradeFacilityManager.UpgradeType.QUEST) {
			if (UpgradeFacilityManager.GetInstance().currentQuestCount == 2) {
				_questControl = BaseManager<CalendarManager>.Instance.quest.GetComponent<QuestControl>();
				_questControl.LoadQuestListUnlockUpgrade(3); 
			}
		}
	}
}
