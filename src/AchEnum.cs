/*
 * Maps achievement data to sprite names and player titles for the UI. GetPlayerTitle picks a title
 * tier from point thresholds. The same title strings are the keys for GetTitleSprite and
 * GetAchPointForNextLevel, so all three switch tables must use identical spelling. Achievement
 * icon names come from a static lookup keyed by short codes, built on first use, with a suffix
 * chosen by whether the achievement is earned. AchievementTitleInfo carries the chosen title and
 * its gold and kurestal amounts.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchHelper : MonoBehaviour {
    private const string ARCHIEVED_EXTENSION = "";
    /// <summary>
    /// Appended to the base icon name for an unearned achievement, e.g. "R1" becomes
    /// "ui_achievements_medals_rec_01_grey".
    /// </summary>
    private const string NOT_ARCHIEVED_EXTENSION = "_grey";

    public static AchHelper instance;
    /// <summary>
    /// Built on first use by GetAchIconDictionary, then shared by all callers for the rest of the
    /// process.
    /// </summary>
    private static Dictionary<string, string> achIconDictionary;

    private static Dictionary<string, int> dh;
    private static Dictionary<string, int> di;

    /// <summary>
    /// Matches the exact uppercase title string; any other input, including a different letter
    /// case, falls through and returns an empty string.
    /// </summary>
    public static string GetTitleSprite(string title) {
        string result = string.Empty;

        switch(title) {
        case "LEAGUE LEGEND":
            result = "ui_achievements_medals_title_06";
            break;
        case "PALACE PALADIN":
            result = "ui_achievements_medals_title_05";
            break;
        case "CASTLE CHAMPION":
            result = "ui_achievements_medals_title_04";
            break;
        case "CAPITAL CRUSADER":
            result = "ui_achievements_medals_title_03";
            break;
        case "CITY CAPTAIN":
            result = "ui_achievements_medals_title_02";
            break;
        case "HAMLET HERO":
            result = "ui_achievements_medals_title_01";
            break;
        }

        return result;
    }

    /// <summary>
    /// Returns the point total at which the next title begins, e.g. "HAMLET HERO" gives 50, the
    /// CITY CAPTAIN threshold in GetPlayerTitle. The top two titles both return 1080, the LEAGUE
    /// LEGEND threshold, so the top tier reports its own start. An unknown title returns 0.
    /// </summary>
    public static int GetAchPointForNextLevel(string titleName) {
        int result = 0;

        switch(titleName) {
        case "HAMLET HERO":
            result = 50;
            break;
        case "CITY CAPTAIN":
            result = 200;
            break;
        case "CAPITAL CRUSADER":
            result = 500;
            break;
        case "CASTLE CHAMPION":
            result = 900;
            break;
        case "PALACE PALADIN":
            result = 1080;
            break;
        case "LEAGUE LEGEND":
            result = 1080;
            break;
        }

        return result;
    }

    /// <summary>
    /// The checks are cumulative rather than else-if: each threshold the point passes overwrites
    /// the earlier fields, so the highest one reached wins. For 600 points, the 0, 50, 200 and 500
    /// checks all pass, giving CASTLE CHAMPION with 1000 gold and 3 kurestal. A negative point
    /// passes none, leaving titleName null and both amounts 0. Keep these thresholds in step with
    /// GetAchPointForNextLevel.
    /// </summary>
    public static AchievementTitleInfo GetPlayerTitle(float point) {
        AchievementTitleInfo achievementTitleInfo = new AchievementTitleInfo();
        if(point >= 0f) {
            achievementTitleInfo.gold = 0;
            achievementTitleInfo.kurestal = 0;
            achievementTitleInfo.titleName = "HAMLET HERO";
        }
        if(point >= 50f) {
            achievementTitleInfo.gold = 200;
            achievementTitleInfo.kurestal = 1;
            achievementTitleInfo.titleName = "CITY CAPTAIN";
        }
        if(point >= 200f) {
            achievementTitleInfo.gold = 600;
            achievementTitleInfo.kurestal = 2;
            achievementTitleInfo.titleName = "CAPITAL CRUSADER";
        }
        if(point >= 500f) {
            achievementTitleInfo.gold = 1000;
            achievementTitleInfo.kurestal = 3;
            achievementTitleInfo.titleName = "CASTLE CHAMPION";
        }
        if(point >= 900f) {
            achievementTitleInfo.gold = 1500;
            achievementTitleInfo.kurestal = 4;
            achievementTitleInfo.titleName = "PALACE PALADIN";
        }
        if(point >= 1080f) {
            achievementTitleInfo.gold = 2000;
            achievementTitleInfo.kurestal = 5;
            achievementTitleInfo.titleName = "LEAGUE LEGEND";
        }

        return achievementTitleInfo;
    }

    /// <summary>
    /// Each key is a category letter plus a number. The numbers do not always follow the sprite
    /// suffixes: R10 maps to rec_13 and R11 to rec_10, and U6 to U11 use the upgunit sprites.
    /// Dictionary.Add throws on a repeated key, so every new key must be unique.
    /// </summary>
    private static Dictionary<string, string> PopulateAchIconSpriteNameList() {
        Dictionary<string, string> nameDict = new Dictionary<string, string>();

        nameDict.Add("R1", "ui_achievements_medals_rec_01");
        nameDict.Add("R2", "ui_achievements_medals_rec_02");
        nameDict.Add("R3", "ui_achievements_medals_rec_03");
        nameDict.Add("R4", "ui_achievements_medals_rec_04");
        nameDict.Add("R5", "ui_achievements_medals_rec_05");
        nameDict.Add("R6", "ui_achievements_medals_rec_06");
        nameDict.Add("R7", "ui_achievements_medals_rec_07");
        nameDict.Add("R8", "ui_achievements_medals_rec_08");
        nameDict.Add("R9", "ui_achievements_medals_rec_09");
        nameDict.Add("R10","ui_achievements_medals_rec_13");
        nameDict.Add("R11","ui_achievements_medals_rec_10");
        nameDict.Add("R12","ui_achievements_medals_rec_14");
        nameDict.Add("R13","ui_achievements_medals_rec_11");
        nameDict.Add("R14","ui_achievements_medals_rec_12");
        nameDict.Add("R15","ui_achievements_medals_rec_15");
        nameDict.Add("R16","ui_achievements_medals_rec_16");
        nameDict.Add("R17","ui_achievements_medals_rec_17");

        nameDict.Add("L1", "ui_achievements_medals_league_01");
        nameDict.Add("L2", "ui_achievements_medals_league_02");
        nameDict.Add("L3", "ui_achievements_medals_league_03");
        nameDict.Add("L4", "ui_achievements_medals_league_04");
        nameDict.Add("L5", "ui_achievements_medals_league_05");
        nameDict.Add("L6", "ui_achievements_medals_league_06");
        nameDict.Add("L7", "ui_achievements_medals_league_07");

        nameDict.Add("C1", "ui_achievements_medals_conquest_01");
        nameDict.Add("C2", "ui_achievements_medals_conquest_02");
        nameDict.Add("C3", "ui_achievements_medals_conquest_03");
        nameDict.Add("C4", "ui_achievements_medals_conquest_04");
        nameDict.Add("C5", "ui_achievements_medals_conquest_05");

        nameDict.Add("U1", "ui_achievements_medals_upgfac_01");
        nameDict.Add("U2", "ui_achievements_medals_upgfac_02");
        nameDict.Add("U3", "ui_achievements_medals_upgfac_03");
        nameDict.Add("U4", "ui_achievements_medals_upgfac_04");
        nameDict.Add("U5", "ui_achievements_medals_upgfac_05");
        nameDict.Add("U6", "ui_achievements_medals_upgunit_01");
        nameDict.Add("U7", "ui_achievements_medals_upgunit_02");
        nameDict.Add("U8", "ui_achievements_medals_upgunit_03");
        nameDict.Add("U9", "ui_achievements_medals_upgunit_04");
        nameDict.Add("U10", "ui_achievements_medals_upgunit_05");
        nameDict.Add("U11", "ui_achievements_medals_upgunit_06");

        nameDict.Add("Q1", "ui_achievements_medals_quest_01");
        nameDict.Add("Q2", "ui_achievements_medals_quest_02");
        nameDict.Add("Q3", "ui_achievements_medals_quest_03");
        nameDict.Add("Q4", "ui_achievements_medals_quest_04");
        nameDict.Add("Q5", "ui_achievements_medals_quest_05");
        nameDict.Add("Q6", "ui_achievements_medals_quest_06");
        nameDict.Add("Q7", "ui_achievements_medals_quest_07");
        nameDict.Add("Q8", "ui_achievements_medals_quest_08");
        nameDict.Add("Q9", "ui_achievements_medals_quest_09");

        nameDict.Add("B1", "ui_achievements_medals_battlethon_01");
        nameDict.Add("B2", "ui_achievements_medals_battlethon_02");
        nameDict.Add("B3", "ui_achievements_medals_battlethon_03");
        nameDict.Add("B4", "ui_achievements_medals_battlethon_04");

        nameDict.Add("D1", "ui_achievements_medals_dungeon_01_bg");
        nameDict.Add("D2", "ui_achievements_medals_dungeon_02_bg");
        nameDict.Add("D3", "ui_achievements_medals_dungeon_03_bg");
        nameDict.Add("D4", "ui_achievements_medals_dungeon_04_bg");
        nameDict.Add("D5", "ui_achievements_medals_dungeon_05_bg");
        nameDict.Add("D6", "ui_achievements_medals_dungeon_06_bg");
         nameDict.Add("D7", "ui_achievements_medals_dungeon_07_bg");

        return nameDict;
    }

    private static Dictionary<string, string> GetAchIconDictionary() {
        // The table is built on the first call and the cached instance is reused after that. The
        // empty dictionary created on the next line is immediately replaced by the populated one.
        if(achIconDictionary == null) {
            achIconDictionary = new Dictionary<string, string>();
            achIconDictionary = PopulateAchIconSpriteNameList();
        }

        return achIconDictionary;
    }

    private static string GetAchIconSpriteName(string achName) {
        string result = null;
        // TryGetValue leaves result null when the code is not in the table.
        GetAchIconDictionary().TryGetValue(achName, out result);
        return result;
    }

    /// <summary>
    /// Combines the looked-up base name with the earned or unearned suffix. For an unknown code the
    /// base is null, and C# concatenation treats null as empty, so an unearned lookup yields just
    /// "_grey".
    /// </summary>
    public static string GetAchIconSpriteName(string achName, bool isAchieved) {
        string result = GetAchIconSpriteName(achName);
        if(isAchieved) {
            result += ARCHIEVED_EXTENSION;
        }
        else {
            result += NOT_ARCHIEVED_EXTENSION;
        }

        return result;
    }
}

/// <summary>
/// Value holder returned by GetPlayerTitle; ToString joins the three fields with spaces, e.g. "CITY
/// CAPTAIN 200 1".
/// </summary>
public class AchievementTitleInfo {
    public string titleName;
    public int gold;
    public int kurestal;

    public override string ToString () {
        return titleName + " " + gold + " " + kurestal;
    }
}
