/*
 * Keeps one quest giver's reputation level and points, sorts its quests into story, event and four
 * reputation-tier lists, and builds the list of offered quests from them. GetQuesList picks the
 * tier list from the current reputation. It adds the first open story quest whose requirement is
 * met, then up to two random quests from that tier, all appended to questList. SaveTempData writes
 * the reputation values per questId to temporary PlayerPrefs keys, and SaveTempDataIntoActualData
 * copies them to the permanent keys, so SaveTempData has to run first for the copy to carry the
 * current values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public abstract class BaseQuest : MonoBehaviour
{
	public int reputationPoints = 0;

	public int questId = 1;

	/// <summary>
	/// Used both as a Reputation enum value and as an index into reputationRequiredPoints, so it is
	/// expected to stay within 0 to 3.
	/// </summary>
	public int reputation = 1;

    protected string prefsReputation = string.Empty;

    protected string prefsReputationPoint = string.Empty;

    /// <summary>
    /// Points needed at each reputation index; reputation 1 needs 300, and the last two levels both
    /// need 600.
    /// </summary>
    protected int[] reputationRequiredPoints = new int[] { 100, 300, 600, 600 };
	

    public List<Quest> questTotalList = new List<Quest>();

    /// <summary>
    /// Offered quests; GetQuesList fills it and nothing in this class clears it, so each call adds
    /// to what is already there.
    /// </summary>
    public List<Quest> questList = new List<Quest>();

    public List<Quest> questStoryList = new List<Quest>();

    public List<Quest> questEventList = new List<Quest>();
    
    public List<Quest> questNeutralList = new List<Quest>();

    public List<Quest> questFriendlyList = new List<Quest>();

    public List<Quest> questRespectedList = new List<Quest>();

    public List<Quest> questHonouredList = new List<Quest>();

    public List<Quest> allQuests = new List<Quest>();

    protected PrefsName _prefsName = PrefsName.GetInstance();

    /// <summary>
    /// Appends the six lists in a fixed order without clearing allQuests, so a second call adds
    /// every quest again.
    /// </summary>
    protected virtual void AddAllQuestsIntoOneList()
    {

        allQuests.AddRange(questStoryList);
        allQuests.AddRange(questEventList);
        allQuests.AddRange(questNeutralList);
        allQuests.AddRange(questFriendlyList);
        allQuests.AddRange(questRespectedList);
        allQuests.AddRange(questHonouredList);

    }


    #region ----- QUEST LOAD AND SAVE DATA -----

    /// <summary>
    /// Every tier first offers an eligible story quest, then random tier quests; a value outside
    /// the four named Reputation members matches no case and adds nothing.
    /// </summary>
    protected virtual void GetQuesList(int reputation)
	{
		switch ((Reputation) reputation)
		{
			case Reputation.Neutral :
                CheckStoryQuestRequirement();
				GetRandomQuest(questNeutralList);
				break;
			case Reputation.Friendly :
                CheckStoryQuestRequirement();
				GetRandomQuest(questFriendlyList);
				break;
			case Reputation.Respected :
                CheckStoryQuestRequirement();
				GetRandomQuest(questRespectedList);
				break;
			case Reputation.Honoured :
                CheckStoryQuestRequirement();
				GetRandomQuest(questHonouredList);
				break;

		}
	}
    protected virtual void CheckStoryQuestRequirement()
    {
        //*************************** CHECK IF STORY QUEST REQUIREMENT IS FULLFILLED ***************************
        for (int i = 0; i < questStoryList.Count; i++)
        {
            // A story quest counts once reputation reaches its Requirement and it is not
            // completed; for example, reputation 2 qualifies quests with Requirement 0, 1 or 2.
            if (reputation >= questStoryList[i].Requirement && !questStoryList[i].IsCompleted)
            {
                //ADD ONLY THE FIRST STORY QUEST THAT SATISFIES THE REQUIREMENT
                questList.Add(questStoryList[i]);
                // Stopping here keeps at most one story quest per call, the first in list order.
                break;
            }
        }
    }

    public List<Quest> GetEventQuestList() {
        // This local list shadows the questList field, so the offered quests are left untouched
        // and the caller gets a fresh list of eligible, uncompleted event quests.
        List<Quest> questList = new List<Quest>();
        for (int i = 0; i < questEventList.Count; i++)
        {
            if (reputation >= questEventList[i].Requirement && !questEventList[i].IsCompleted)
            {
                questList.Add(questEventList[i]);
            }
        }
        return questList;
    }

    /// <summary>
    /// Linear search by PkId; returns the first match, or null if no event quest has that id.
    /// </summary>
    public virtual Quest GetEventQuest(int pkid) {
        for (int i = 0; i < questEventList.Count; i++)
        {
            if (questEventList[i].PkId == pkid)
            {
                return questEventList[i];
            }
        }

        return null;
    }

    public virtual int GetReputationPointsRequired()
    {
        // Throws if reputation is outside 0 to 3, the array's index range.
        return reputationRequiredPoints[reputation];
    }

    public virtual void SaveTempData()
    {
        _prefsName.GetGameSlot();

        // Keys end with questId, so each quest giver keeps its own values; questId 1 gives the
        // TempQuestReputation prefix followed by "1".
        prefsReputation = _prefsName.TempQuestReputation() + questId.ToString();
        prefsReputationPoint = _prefsName.TempQuestReputationPoint() + questId.ToString();

        PlayerPrefs.SetInt(prefsReputation, reputation);
        PlayerPrefs.SetInt(prefsReputationPoint, reputationPoints);
    }

    //For Choosing a random quest in a given tempList with a declared number of quest in equal probability
    protected virtual void GetRandomQuest(List<Quest> tempList)
	{
        // At most two quests are drawn; a list of one gives that quest, and an empty list gives
        // none.
        int maxAllowedQuest = Mathf.Min(2, tempList.Count);
        int randomer = 0;
		ArrayList randomList = new ArrayList(); 
		for (int i = 0; i < maxAllowedQuest; i++)
		{
            randomer = Random.Range(0, tempList.Count);
			// Redraws until an unused index comes up, so the chosen quests are distinct; this ends
			// because at most Count distinct indices are requested.
			while (randomList.Contains(randomer))
			{
                randomer = Random.Range(0, tempList.Count);
			}
			randomList.Add(randomer);
			questList.Add(tempList[randomer]); 
		}
	}

	public virtual void SaveTempDataIntoActualData()
	{
		_prefsName.GetGameSlot();

		// Copies the temporary reputation values into the permanent keys for this questId.
		PlayerPrefs.SetInt(_prefsName.QuestReputation() + questId.ToString(), PlayerPrefs.GetInt(_prefsName.TempQuestReputation() + questId.ToString()));
		PlayerPrefs.SetInt(_prefsName.QuestReputationPoint() + questId.ToString(), PlayerPrefs.GetInt(_prefsName.TempQuestReputationPoint() + questId.ToString()));

        // Rebuilt from scratch each time so its count, saved below, does not include earlier
        // entries twice.
        questTotalList.Clear();

        for (int i = 0; i < questStoryList.Count; i++)
        {
            questTotalList.Add(questStoryList[i]);
        }

        for (int i = 0; i < questEventList.Count; i++)
        {
            questTotalList.Add(questEventList[i]);
        }

        for (int i = 0; i < questNeutralList.Count; i++)
        {
            questTotalList.Add(questNeutralList[i]);
        }

        for (int i = 0; i < questFriendlyList.Count; i++)
        {
            questTotalList.Add(questFriendlyList[i]);
        }

        for (int i = 0; i < questRespectedList.Count; i++)
        {
            questTotalList.Add(questRespectedList[i]);
        }

        for (int i = 0; i < questHonouredList.Count; i++)
        {
            questTotalList.Add(questHonouredList[i]);
        }

        for (int i = 0; i < questTotalList.Count; i++)
        {
            // Each quest's permanent key copies the value held under the matching temporary key,
            // built from questId and the quest's PkId.
            PlayerPrefs.SetInt(_prefsName.QuestStoryPkid() + questId.ToString() + questTotalList[i].PkId.ToString(), PlayerPrefs.GetInt(_prefsName.TempQuestStoryPkid() + questId.ToString() + questTotalList[i].PkId.ToString()));
        }

        // Stores how many quests were copied, counting all six lists.
        PlayerPrefs.SetInt(_prefsName.QuestTotalStory() + questId.ToString(), questTotalList.Count);
    }
    #endregion
}
