/*
 * Holds the Royal faction's quest catalogue and reputation on top of the members it inherits from
 * BaseQuest. Initialization takes reputation from new-game defaults or from temporary or regular
 * save keys, then InitializeData builds one event quest and six story quests, each marked
 * completed when its prefs value is non-zero, and GetQuesList runs the story requirement check.
 * Reputation gains raise the level at most one step per call and feed achievements. The Golden,
 * Blades and Shadow components found in Awake are read for the all-factions achievement and the
 * end-game reputation sum.
 */
using UnityEngine;
using System.Collections.Generic;
using PreviewLabs;

public class QuestRoyal : BaseQuest
{        
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it points at the last awakened live component.
    /// </summary>
    public static QuestRoyal instance;

    /// <summary>
    /// Scratch values reused for each quest definition; the Quest constructor receives their
    /// current values.
    /// </summary>
    int storyPkid = 0, id = 0, difficulty = 0, gold = 0, kurestal = 0, repPoints = 0, requirement 
        = 0, location = 0, enemyUnits = 0, enemyFormation = 0, enemyStats = 0, requiredDays = 0;
    string title = string.Empty, description = string.Empty, enemyType = "BANDIT";
    bool isCompleted = false, unique = true;

    /// <summary>
    /// prefsQuestStoryId is the key prefix chosen in Initialization; prefsStoryId is rebuilt for
    /// each quest from that prefix, questId and the story id.
    /// </summary>
    string prefsStoryId = string.Empty;
    string prefsQuestStoryId = string.Empty;    

    QuestGolden _questGolden;
    QuestBlades _questBlades;
    QuestShadow _questShadow;
    
    /// <summary>
    /// Enemy stat values by tier, e.g. tier 1 is 20 and tier 4 is 70.
    /// </summary>
    int[] difficultyStats = { 0, 20, 30, 45, 70, 90 };

    #region UNITY
    void Awake()
    {
        instance = this;

        // These components must sit on the same object, because the achievement and end-game
        // methods read their reputation directly.
        _questGolden = transform.GetComponent<QuestGolden>();
        _questBlades = transform.GetComponent<QuestBlades>();
        _questShadow = transform.GetComponent<QuestShadow>();
    }

    void OnDestroy()
    {
        instance = null;
    }
    #endregion

    void InitializeData()
    {                
        _prefsName.GetGameSlot();
        //EventQuest 1
        storyPkid = 0;        
        // Every quest built here carries this component's questId.
        id = questId;
        title = "Secure The Perimeter";

        description = "Just to make sure, we've been sending patrols to keep an eye out for suspicious activities." +
                        "\n" +
                        "\nThere's too many areas to cover though, can you help?";
        
        difficulty = 4;
        gold = 5000;
        kurestal = 50;
        repPoints = 150;
        requirement = 2;
        location = 5;
        unique = true;
        enemyUnits = 5;
        enemyFormation = 1;
        // Tier 4 plus 10 gives 80 enemy stats.
        enemyStats = difficultyStats[4] + 10;
        enemyType = "BANDIT";
        requiredDays = 3;

        // The completion key is the prefix followed by questId and story id as text, e.g. questId
        // 1 and story 0 append 10; any stored non-zero int marks the quest completed.
        prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
        isCompleted = (PreviewLabs.PlayerPrefs.GetInt(prefsStoryId) == 0) ? false : true;
        // Story id 0 goes to the event list; story ids 1 to 6 below go to the story list.
        questEventList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));

        //story 1
        storyPkid = 1;        
        id = questId;
        title = "A Mysterious Search";
        description = "The Chief Magician senses dark energy from the West of Mount Aldor. " +				
				        "Would you take up the task to investigate?";        
        difficulty = 1;
        gold = 500;
        kurestal = 0;
        repPoints = 160;
        requirement = 1;
        location = 4;
        unique = true;
        enemyUnits = 2;
        enemyFormation = 2;
        // Tier 1 gives 20 enemy stats.
        enemyStats = difficultyStats[1];
        enemyType = "BANDIT";
        requiredDays = 3;

        prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
        isCompleted = (PreviewLabs.PlayerPrefs.GetInt(prefsStoryId) == 0) ? false : true;
        questStoryList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
        
        //story 2
        storyPkid = 2;        
        id = questId;
        title = "Continue the Search";
        description = "My sources tell me that an unusually high number of dark mages " +				                          
                        "have gathered around the West of Mount Aldor. You seem like a man that I can trust, " +
                        "would you help me to scout the area?";        
        difficulty = 2;
        gold = 800;
        kurestal = 0;
        repPoints = 180;
        requirement = 1;
        location = 5;
        unique = true;
        enemyUnits = 3;
        enemyFormation = 3;
        enemyStats = difficultyStats[2];
        enemyType = "BANDIT";
        requiredDays = 3;

        prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
        isCompleted = (PreviewLabs.PlayerPrefs.GetInt(prefsStoryId) == 0) ? false : true;
        questStoryList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
        
        //story 3
        storyPkid = 3;        
        id = questId;
        title = "Don't Drink";
        description = "The mysterious liquid you retrieved from the Cave interests me. " +
                        "I need more to find out what it really is, will you go get more?";
        difficulty = 3;
        gold = 1000;
        kurestal = 10;
        repPoints = 220;
        requirement = 2;
        location = 5;
        unique = true;
        enemyUnits = 4;
        enemyFormation = 4;
        enemyStats = difficultyStats[2];
        enemyType = "BANDIT";
        requiredDays = 3;

        prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
        isCompleted = (PreviewLabs.PlayerPrefs.GetInt(prefsStoryId) == 0) ? false : true;
        questStoryList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
        
        //story 4
        storyPkid = 4;        
        id = questId;
        title = "The Dark Ritual";
        description = "The liquid is the Essence of a Red Drake's blood! " +
                        "It is used in dark ancient rituals, allowing one to control another person's mind. " +
                        "\n" +
                        "\nSomeone must be up to no good. We must not let the ritual be completed!";
        difficulty = 4;
        gold = 1500;
        kurestal = 15;
        repPoints = 220;
        requirement = 2;
        location = 5;
        unique = true;
        enemyUnits = 5;
        enemyFormation = 5;
        enemyStats = difficultyStats[4];
        enemyType = "BANDIT";
        requiredDays = 3;

        prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
        isCompleted = (PreviewLabs.PlayerPrefs.GetInt(prefsStoryId) == 0) ? false : true;
        questStoryList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
        
        //story 5
        storyPkid = 5;        
        id = questId;
        title = "Going To The Den";
        description = "I have seen mysterious people going back and forth from the castle late at night. " +
                        "Perhaps if we keep an eye out for them we would have a lead." +                        
                        "\n" +
                        "\nI do hope no one in the castle is in danger!";
        difficulty = 4;
        gold = 2000;
        kurestal = 20;
        repPoints = 220;
        requirement = 2;
        location = 5;
        unique = true;
        enemyUnits = 5;
        enemyFormation = 0;
        enemyStats = difficultyStats[4];
        enemyType = "BANDIT";
        requiredDays = 3;

        prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
        isCompleted = (PreviewLabs.PlayerPrefs.GetInt(prefsStoryId) == 0) ? false : true;
        questStoryList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));
        
        //story 6
        storyPkid = 6;        
        id = questId;
        title = "One Step Too Late";
        description = "I heard you found their hideout. Too bad we were late. The potion is finished is it not?" +
                        "\n" +
                        "\nStill, capture those who were involved in this. Such dark acts should not be allowed to repeat itself!";
        difficulty = 5;
        gold = 3000;
        kurestal = 30;
        repPoints = 300;
        requirement = 3;
        location = 5;
        unique = true;
        enemyUnits = 5;
        enemyFormation = 1;
        enemyStats = difficultyStats[5];
        enemyType = "BANDIT";
        requiredDays = 3;
        
        prefsStoryId = prefsQuestStoryId + questId.ToString() + storyPkid.ToString();
        isCompleted = (PreviewLabs.PlayerPrefs.GetInt(prefsStoryId) == 0) ? false : true;
        questStoryList.Add(new Quest(storyPkid, id, title, description, difficulty, gold, kurestal, repPoints, requirement, location, unique, enemyUnits, enemyFormation, enemyStats, enemyType, isCompleted, requiredDays));

        // Runs only after all seven quests have been added to their lists.
        AddAllQuestsIntoOneList();
    }

    public void Initialization(bool isNewGame, bool isTempDataExist)
    {
        // A new game starts at Friendly with zero points and reads nothing from prefs.
        if (isNewGame == true)
        {
            reputation = (int)Reputation.Friendly;
            reputationPoints = 0;
        }
        else
        {			
			_prefsName.GetGameSlot();
            // Temporary keys are used when temp data exists, otherwise the regular save keys. The
            // reputation keys end with questId, and the story prefix set here must be in place
            // before InitializeData builds the completion keys.
            if (isTempDataExist == true)
            {
                prefsReputation = _prefsName.TempQuestReputation() + questId.ToString();
                prefsReputationPoint = _prefsName.TempQuestReputationPoint() + questId.ToString();
                prefsQuestStoryId = _prefsName.TempQuestStoryPkid();
            }
            else
            {
                prefsReputation = _prefsName.QuestReputation() + questId.ToString();
                prefsReputationPoint = _prefsName.QuestReputationPoint() + questId.ToString();
                prefsQuestStoryId = _prefsName.QuestStoryPkid();
            }

            reputation = PreviewLabs.PlayerPrefs.GetInt(prefsReputation);            
            reputationPoints = PreviewLabs.PlayerPrefs.GetInt(prefsReputationPoint);
        }

        // Quest data is built after reputation is known and before GetQuesList uses it.
        InitializeData();
        GetQuesList(reputation);
    }

    protected override void GetQuesList(int reputation)
    {
        // All four reputation levels run the same requirement check; any other value runs nothing.
        switch ((Reputation)reputation)
        {
            case Reputation.Neutral:                                
                CheckStoryQuestRequirement();
                break;
            case Reputation.Friendly:                                
                CheckStoryQuestRequirement();
                break;
            case Reputation.Respected:                                
                CheckStoryQuestRequirement();
                break;
            case Reputation.Honoured:                                
                CheckStoryQuestRequirement();
                break;
        }
    }

    public List<Quest> GetEventQuesList()
    {
        List<Quest> eventQuestList = new List<Quest>();

        for (int i = 0; i < questEventList.Count; i++)
        {
            // An event quest is offered when reputation meets its requirement and the quest is not
            // completed; e.g. the requirement-2 quest is offered at reputation 2 or 3 but not at
            // 1.
            if (reputation >= questEventList[i].Requirement && questEventList[i].IsCompleted == false)
                eventQuestList.Add(questEventList[i]);
        }

        return eventQuestList;
    }

    public void AddReputationPoints(int iPoints)
    {        
        int requiredPoints = 0;

        // Points accumulate only below Honoured, and the level rises at most one step per call
        // with leftover points dropped. Example: at reputation 1 with 90 points and a requirement
        // of 100, adding 30 gives 120, so reputation becomes 2 with 0 points.
        if (reputation < (int)Reputation.Honoured)
        {
            reputationPoints = reputationPoints + iPoints;

            requiredPoints = reputationRequiredPoints[reputation];                            

            if (reputationPoints >= requiredPoints)
            {
                reputation = reputation + 1;
                reputationPoints = 0;
                if (reputation == (int)Reputation.Honoured)
                {
                    // Reaching Honoured fills the bar by setting the points to the last
                    // requirement.
                    reputationPoints = requiredPoints;
                }
            }
        }

        // Every call made at or on reaching Honoured adds 1 to Q8 and rechecks Q9, including calls
        // that add no points.
        if (reputation == (int)Reputation.Honoured)
        {            
            BaseManager<AchievementManager>.Instance.AddAchievementCount("Q8", 1f);            
            CheckAchievementUnlock();
        }
    }

    public void CheckAchievementUnlock() {
        // Q9 counts only when this faction and all three sibling factions are Honoured.
        if (reputation == (int)Reputation.Honoured && _questGolden.reputation == (int)Reputation.Honoured 
            && _questBlades.reputation == (int)Reputation.Honoured && _questShadow.reputation == (int)Reputation.Honoured) {
            BaseManager<AchievementManager>.Instance.AddAchievementCount("Q9", 1f);
        }
    }

    public int GetQuestRepForEndGameResult() {
        int repForEndGame = 0;
        // Sum of the four reputation ints, e.g. levels 1, 2, 3 and 0 give 6.
        repForEndGame = reputation + _questGolden.reputation + _questBlades.reputation + _questShadow.reputation;
        return repForEndGame;
    }
}
