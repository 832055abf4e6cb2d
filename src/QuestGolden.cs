/*
 * Builds a fixed catalogue of twenty-four bandit quests, marks each one completed or not from
 * saved preferences, and tracks a reputation level and point total for the quest group identified
 * by questId. Initialization is the entry point. It sets the reputation and the key prefixes from
 * a new game, a temporary save or a regular save. It then has InitializeData fill the event,
 * story, friendly, respected and honoured lists and passes the reputation to GetQuesList.
 * GetEventQuesList filters the event quests, and AddReputationPoints raises reputation up to level
 * 3. Awake must run first so the static instance and the QuestRoyal reference are set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Quest giver built on BaseQuest. The lists, reputation fields, questId, _prefsName and
/// reputationRequiredPoints it uses come from that base class.
/// </summary>
public class QuestGolden : BaseQuest{	  
	/// <summary>
	/// Scratch fields from here to requiredDays are overwritten for each quest and passed by value
	/// into each Quest constructor. Reassigning them for the next quest does not change arguments
	/// already passed.
	/// </summary>
	private int storyPkid;
	int id;
	string title;
	string description;
	int difficulty;
	int gold;
	int kurestal;
	int repPoints;
	int requirement;
	int location;
	/// <summary>
	/// Quests 0 to 12 set this to true and quests 13 to 23 set it to false. The initializer is
	/// overwritten before the first Quest is built.
	/// </summary>
	bool unique = true;
	int enemyUnits;
	int enemyFormation;
	int enemyStats;
	string enemyType = "BANDIT";
	int requiredDays;
	
	/// <summary>
	/// Per-quest completion scratch: iCompleted holds the stored int and isCompleted is true only
	/// when that int is above zero. A missing key is read the same way as a stored zero, so it
	/// counts as not completed.
	/// </summary>
	bool isCompleted;
	int iCompleted;
	/// <summary>
	/// Key of the quest being loaded, rebuilt before every read as prefsQuestStoryId + questId +
	/// storyPkid.
	/// </summary>
	string prefsStoryId = string.Empty;
	/// <summary>
	/// Key prefix chosen by Initialization, temporary or regular. It must be set before
	/// InitializeData runs, because every completion key starts with it.
	/// </summary>
	string prefsQuestStoryId = string.Empty;
	
	/// <summary>
	/// Found by Awake on this same GameObject. It is used only when reputation is 3, to check
	/// achievement unlocks.
	/// </summary>
	QuestRoyal _questRoyal;

	/// <summary>
	/// Enemy stat base indexed by difficulty, so difficulty 1 to 5 gives 20, 25, 40, 60, 80.
	/// </summary>
	int[] difficultyStats = { 0,20,25,40,60,80 };
	
	/// <summary>
	/// Sets the static instance; if several of these components exist, the last Awake to run wins.
	/// </summary>
	void Awake(){
		instance = this;
		// Returns null when the GameObject has no QuestRoyal. AddReputationPoints then has no
		// target once reputation reaches 3.
		_questRoyal = transform.GetComponent<QuestRoyal>();
	}

	/// <summary>
	/// Appends twenty-four quests, storyPkid 0 to 23, each built by the same steps: set the scratch
	/// fields, build the completion key, read it, then add a new Quest. It only appends and never
	/// clears a list, so each call adds another full set.
	/// </summary>
	void InitializeData(){
        // Fetches the active save slot again before any preference key is read.
        _prefsName.GetGameSlot();
        storyPkid=0;
		// Every quest shares this giver's questId and is told apart only by storyPkid.
		id=questId;
		title="All That Glitters";
		description="We've been wanting to work on some gold mines, but due to bandits, it hasn't been easy.\n\nIf you would help us keep an eye on the mines, we'd be glad to let you have one for your profit.";
		difficulty=4;
		gold=4000;
		kurestal=10;
		repPoints=100;
		requirement=2;
		location=5;
		unique=true;
		enemyUnits=5;
		enemyFormation=6;
		// Boosted above the table: difficultyStats[4] + 10 = 60 + 10 = 70.
		enemyStats=difficultyStats[4] + 10;
		enemyType="BANDIT";
		requiredDays=3;

		// Example: with questId 3 and storyPkid 0, the key is prefsQuestStoryId followed by "3"
		// and then "0".
		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		// Quests 0 and 1 go to the event list, which GetEventQuesList filters.
		questEventList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=1;
		id=questId;
		title="Treasure Hunt";
		description="We've heard news of a treasure-filled cave! They say it belonged to a wealthy merchant who recently passed.\n\nHeadquarters could use some renovations!";
		difficulty=5;
		gold=5000;
		kurestal=20;
		repPoints=100;
		requirement=2;
		location=5;
		unique=true;
		enemyUnits=5;
		enemyFormation=6;
		// Boosted above the table: difficultyStats[5] + 20 = 80 + 20 = 100.
		enemyStats=difficultyStats[5] + 20;
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		questEventList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));

		storyPkid=2;
		id=questId;
		title="Lost Goods";
		description="We have an important trade that went lost on it's way over. The last we heard from the caravan was when it passed Drogus Valley. Can you retrieve our stock?";	
		difficulty=1;
		gold=400;
		kurestal=0;
		repPoints=20;
		requirement=1;
		location=0;
		unique=true;
		enemyUnits=2;
		enemyFormation=0;
		enemyStats=difficultyStats[1];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		// Quests 2 to 12 go to the story list, a unique chain ordered by storyPkid.
		questStoryList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=3;
		id=questId;
		title="Keep The Goods Good";
		description="A group of bandits have been following one of our caravans around recently. We fear for the safety of our goods - could you make sure it reaches here safely?";
		difficulty=2;
		gold=600;
		kurestal=0;
		repPoints=40;
		requirement=1;
		location=5;
		unique=true;
		enemyUnits=3;
		enemyFormation=1;
		enemyStats=difficultyStats[2];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		questStoryList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=4;
		id=questId;
		title="Through The Gloom";
		description="Some goods we will be receiving will have to travel through the Forest Of Gloom. The other party fears their journey through the forest and has requested extra security. Will you go?";		
		difficulty=2;
		gold=700;
		kurestal=0;
		repPoints=40;
		requirement=1;
		location=4;
		unique=true;
		enemyUnits=3;
		enemyFormation=2;
		enemyStats=difficultyStats[2];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		questStoryList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=5;
		id=questId;
		title="Docking Blues";
		description="A shipment has just arrived at Jemsworth Harbour. A group of plunderers have been actively causing trouble there. Can we trust you to get our shipment here safely?";
		difficulty=2;
		gold=800;
		kurestal=0;
		repPoints=40;
		requirement=1;
		location=6;
		unique=true;
		enemyUnits=3;
		enemyFormation=3;
		enemyStats=difficultyStats[2];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		questStoryList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=6;
		id=questId;
		title="Give And Take";
		description="A very important shipment has been intercepted! Witnesses say that the notorious Forty Thieves took our goods.Will you please retrieve it for us?";
		difficulty=3;
		gold=900;
		kurestal=0;
		repPoints=60;
		requirement=2;
		location=5;
		unique=true;
		enemyUnits=4;
		enemyFormation=4;
		enemyStats=difficultyStats[3];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		questStoryList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=7;
		id=questId;
		title="Won't Happen Twice";
		description="After you retrieved our goods from the Forty Thieves - they have been threatening us. Would you please overlook the delivery of our next huge shipment?";
		difficulty=3;
		gold=1200;
		kurestal=0;
		repPoints=60;
		requirement=2;
		location=4;
		unique=true;
		enemyUnits=4;
		enemyFormation=5;
		enemyStats=difficultyStats[3];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		questStoryList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=8;
		id=questId;
		title="Under Safe Wings";
		description="We have an important parcel that needs to be sent to the mayor of the next district. Many people are eyeing this item - and we need it to be delivered safely, will you help us?";
		difficulty=3;
		gold=1000;
		kurestal=0;
		repPoints=60;
		requirement=2;
		location=6;
		unique=true;
		enemyUnits=4;
		enemyFormation=0;
		enemyStats=difficultyStats[3];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		questStoryList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=9;
		id=questId;
		title="Time To Put A Stop";
		description="The chief of our merchant's guild has decided to call for an end to the Forty Thieves' activities.\n\nWe have a few leads on their hideouts - would you like to take a look?";
		difficulty=4;
		gold=1500;
		kurestal=4;
		repPoints=80;
		requirement=2;
		location=5;
		unique=true;
		enemyUnits=5;
		enemyFormation=1;
		enemyStats=difficultyStats[4];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		questStoryList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=10;
		id=questId;
		title="Once You Start, You Can't Stop";
		description="The guild is rejoicing over the fall of the Forty Thieves' hideout - but that is but one of their sub-hideouts. We would still need to snuff out the others.\n\nThere are already some leads, do you want to go?";
		difficulty=4;
		gold=1500;
		kurestal=0;
		repPoints=80;
		requirement=3;
		location=6;
		unique=true;
		enemyUnits=5;
		enemyFormation=2;
		enemyStats=difficultyStats[4];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		questStoryList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=11;
		id=questId;
		title="Reducing Forty";
		description="That's two down. Many others have joined in the fight, we will just have to capture the leader to end it all.\n\n In the meantime, are you interested in checking out another one of their hideouts?";
		difficulty=4;
		gold=1500;
		kurestal=0;
		repPoints=80;
		requirement=3;
		location=5;
		unique=true;
		enemyUnits=5;
		enemyFormation=3;
		enemyStats=difficultyStats[4];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		questStoryList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=12;
		id=questId;
		title="The Larcenist";
		description="The Forty Thieves are no more! It's a pity the leader wasn't there... regardless, the guild extends their deepest thanks.\n\nWe will compensate your efforts luxuriously if you ever bring him to us in the future.";
		difficulty=5;
		gold=2000;
		kurestal=10;
		repPoints=100;
		requirement=3;
		location=4;
		unique=true;
		enemyUnits=5;
		enemyFormation=4;
		enemyStats=difficultyStats[5];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		questStoryList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=13;
		id=questId;
		title="A Trader's Life";
		description="We need an escort for an upcoming trade.";
		difficulty=1;
		gold=400;
		kurestal=0;
		repPoints=20;
		requirement=1;
		location=4;
		// From quest 13 on, quests are not unique and go to the reputation-tier lists.
		unique=false;
		enemyUnits=2;
		enemyFormation=5;
		enemyStats=difficultyStats[1];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		// Quests 13 to 16 go to the friendly list.
		questFriendlyList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=14;
		id=questId;
		title="Safeguard";
		description="It's so hard to get bodyguards to come with us these days.";
		difficulty=1;
		gold=450;
		kurestal=0;
		repPoints=20;
		requirement=1;
		location=6;
		unique=false;
		enemyUnits=2;
		enemyFormation=0;
		enemyStats=difficultyStats[1];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		questFriendlyList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=15;
		id=questId;
		title="Right Time";
		description="A warehouse of ours has just been ransacked! Please retrieve our goods!";
		difficulty=2;
		gold=650;
		kurestal=0;
		repPoints=40;
		requirement=1;
		location=0;
		unique=false;
		enemyUnits=3;
		enemyFormation=1;
		enemyStats=difficultyStats[2];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		questFriendlyList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=16;
		id=questId;
		title="Golden Chance";
		description="We're holding a warehouse sale today, can you be there to keep our traders safe?";
		difficulty=2;
		gold=600;
		kurestal=0;
		repPoints=40;
		requirement=1;
		location=6;
		unique=false;
		enemyUnits=3;
		enemyFormation=2;
		enemyStats=difficultyStats[2];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		questFriendlyList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=17;
		id=questId;
		title="Ridding The Weeds";
		description="A group of thieves have been harassing our traders, can you help us put a stop to them?";
		difficulty=3;
		gold=800;
		kurestal=0;
		repPoints=60;
		requirement=2;
		location=4;
		unique=false;
		enemyUnits=4;
		enemyFormation=3;
		enemyStats=difficultyStats[3];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		// Quests 17 to 20 go to the respected list.
		questRespectedList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=18;
		id=questId;
		title="Guardian";
		description="An important item is to be sold to another city today. Our appointed bodyguard couldn't make it. Can you help?";
		difficulty=3;
		gold=800;
		kurestal=0;
		repPoints=60;
		requirement=2;
		location=4;
		unique=false;
		enemyUnits=4;
		enemyFormation=4;
		enemyStats=difficultyStats[3];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		questRespectedList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=19;
		id=questId;
		title="Night Watcher";
		description="Up for an all-nighter? An important crate has just arrived. It's staying here for the night before the buyer arrives.";
		difficulty=4;
		gold=1000;
		kurestal=0;
		repPoints=80;
		requirement=2;
		location=6;
		unique=false;
		enemyUnits=4;
		enemyFormation=5;
		enemyStats=difficultyStats[4];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		questRespectedList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=20;
		id=questId;
		title="Sugar and Spice";
		description="The spices we're trading has not only attracted mice, but also thieves!";
		difficulty=4;
		gold=1200;
		kurestal=0;
		repPoints=80;
		requirement=2;
		location=6;
		unique=false;
		enemyUnits=5;
		enemyFormation=0;
		enemyStats=difficultyStats[4];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		questRespectedList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=21;
		id=questId;
		title="Fair Eye";
		description="The Merchant Fair is happening later today. We need someone to look out for the prized goods.";
		difficulty=4;
		gold=1300;
		kurestal=0;
		repPoints=100;
		requirement=3;
		location=6;
		unique=false;
		enemyUnits=5;
		enemyFormation=0;
		// Uses difficultyStats[5] = 80 while difficulty is 4.
		enemyStats=difficultyStats[5];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		// Quests 21 to 23 go to the honoured list.
		questHonouredList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=22;
		id=questId;
		title="Chief Matters";
		description="The Chief Trader is picking up something important tonight. We'll pay well if you come back safely with him and the goods.";
		difficulty=5;
		gold=1400;
		kurestal=0;
		repPoints=100;
		requirement=3;
		location=4;
		unique=false;
		enemyUnits=5;
		enemyFormation=1;
		enemyStats=difficultyStats[5];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		questHonouredList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		storyPkid=23;
		id=questId;
		title="Goods From The Sea";
		description="A package is arriving at the port tonight. Can you pick it up for us?";
		difficulty=5;
		gold=1500;
		kurestal=0;
		repPoints=80;
		requirement=3;
		location=6;
		unique=false;
		enemyUnits=5;
		enemyFormation=2;
		enemyStats=difficultyStats[5];
		enemyType="BANDIT";
		requiredDays=3;

		prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
		iCompleted = PlayerPrefs.GetInt(prefsStoryId);
		if(iCompleted > 0) isCompleted = true ;
		else isCompleted = false;
		questHonouredList.Add (new Quest (storyPkid,id, title, description, difficulty, gold, kurestal, repPoints, requirement, location,unique,enemyUnits, enemyFormation, enemyStats, enemyType,isCompleted,requiredDays));
		
		// Runs only after all twenty-four Adds, so it sees every tier's quests.
		AddAllQuestsIntoOneList ();
	}
	   
	
	/// <summary>
	/// Hides the BaseQuest method of the same name with new, so it runs only when called through a
	/// QuestGolden reference. The order matters: the prefixes and reputation are set first, then
	/// InitializeData reads completion keys with the prefix, then GetQuesList receives the
	/// reputation.
	/// </summary>
	public new void Initialization(bool isNewGame, bool isTempDataExist){
		// New game: starts at reputation 1 with no points. The key prefixes are left as they are,
		// so InitializeData's completion reads use the current prefsQuestStoryId.
		if (isNewGame)
		{
			reputation=1;
			reputationPoints=0;						
		}
		else
		{
			// Selects the save slot before the _prefsName key getters are used.
			_prefsName.GetGameSlot();
			// Reads from the temporary key set when it exists, otherwise from the regular set.
			// Reputation keys get questId appended, while the story prefix does not, because
			// InitializeData appends questId itself.
			if(isTempDataExist){
				prefsReputation = _prefsName.TempQuestReputation() + questId.ToString() ;
				prefsReputationPoint = _prefsName.TempQuestReputationPoint() + questId.ToString() ;
				prefsQuestStoryId = _prefsName.TempQuestStoryPkid() ;
			}
			else{
				prefsReputation = _prefsName.QuestReputation() + questId.ToString() ;
				prefsReputationPoint = _prefsName.QuestReputationPoint() + questId.ToString() ;
				prefsQuestStoryId = _prefsName.QuestStoryPkid() ;
			}
			
			// Absent keys read as 0, so a save without these keys loads reputation 0 and 0 points.
			reputation = PlayerPrefs.GetInt(prefsReputation);
			reputationPoints = PlayerPrefs.GetInt(prefsReputationPoint);
		}
		
		// Must follow the prefix assignment above, or completion would be read under the wrong
		// keys.
		InitializeData ();
		GetQuesList(reputation);				
	}
	
	/// <summary>
	/// Returns a new list, so callers can change it without touching questEventList.
	/// </summary>
	public List<Quest> GetEventQuesList(){
		List<Quest> newQuesList = new List<Quest> ();
		for (int i=0; i<questEventList.Count; i++) {
			// A quest is kept only if reputation is at least its Requirement and it is not
			// completed. Example: at reputation 2, an uncompleted quest with Requirement 2 is
			// returned, and a completed one is skipped.
			if(reputation >= questEventList[i].Requirement && !questEventList[i].IsCompleted){
				newQuesList.Add(questEventList[i]);
			}
		}
		return newQuesList;
	}
	
	/// <summary>
	/// Adds points and raises reputation by at most one level per call.
	/// </summary>
	public void AddReputationPoints(int iPoints){
		// Points are added only below level 3. A reputation above 3 skips both blocks.
		if (reputation < 3) {
			int reputationLimit = 0;
			reputationPoints = reputationPoints + iPoints;
			// Threshold for the current level, indexed by reputation (for example index 1 at level
			// 1), taken from the base class array.
			reputationLimit = reputationRequiredPoints[reputation];
			// On reaching the threshold, the level goes up and points restart at 0, dropping any
			// excess. Example with a limit of 100: 90 + 30 = 120 gives the next level with 0
			// points, not 20.
			if(reputationPoints >= reputationLimit){
				reputation+=1 ;
				reputationPoints = 0;
				// At the top level, points are pinned to the last limit instead of 0, so the
				// stored total stays full.
				if(reputation == 3){
					reputationPoints = reputationLimit;
				}

			}
		}
		// Runs on every call while reputation is 3, including the call that reaches it. Each call
		// adds 1 to the "Q5" achievement count and asks QuestRoyal to check unlocks.
		if (reputation == 3) {
			// Goes through the AchievementManager singleton exposed by BaseManager.
			BaseManager<AchievementManager>.Instance.AddAchievementCount("Q5",1);
			_questRoyal.CheckAchievementUnlock();
		}
		
	}
	
	#region Instance
	/// <summary>
	/// Set by Awake, not by the region. It stays null until an instance has awoken.
	/// </summary>
	public static QuestGolden instance;
	#endregion

}
