/*
 * Holds the settings for one league: match and day counts, a base rating, a reward table of four
 * finishing places with two columns, and a one-row per-match award. RetrieveGeneral picks a random
 * entry from fixed two-entry string tables for the given match and records that match's stat total
 * in totalStats.
 */
using UnityEngine;

public class LeagueVillage : MonoBehaviour
{
    public string leagueName = string.Empty;
    public int battleDays;
    public int league;
    public int totalMatch = 3;
    public int currentMatch;
    public int minRanking = 2;
    public int daysB4Match;
    public int extraDaysB4Match;
    public int rankingPointBase = 1000;
    public int leagueLocation;
    public int[,] leagueAward = new int[,] { { 2000, 30 }, { 1500, 20 }, { 1000, 15 }, { 500, 10 } };
    public int[,] matchAward = new int[,] { { 250, 0 } };
    public float totalStats;

    private string[] general1stM = new string[] { 3.ToString() + "/" + 3.ToString(), 0.ToString() + "/" + 3.ToString() };
    private string[] general2ndM = new string[] { 0.ToString() + "/" + 3.ToString(), 0.ToString() + "/" + 10.ToString() };
    private string[] general3rdM = new string[] { 3.ToString() + "/" + 10.ToString(), 0.ToString() + "/" + 10.ToString() };
    public string[] generalNameList = new string[] { "Osmon", "Mack", "Charles" };
    private int[] totalStatsList = new int[] { 22, 20, 24 };

    /// <summary>
    /// iMatch must be 0, 1 or 2, because totalStatsList is read before the switch and a larger
    /// value throws there. Random.Range with integer bounds excludes the upper bound, so the index
    /// is 0 or 1. Example: iMatch 1 sets totalStats to 20 and returns "0/3" or "0/10".
    /// </summary>
    public string RetrieveGeneral(int iMatch)
    {
        string name = string.Empty;
        int rand = 0;
        totalStats = totalStatsList[iMatch];
        switch (iMatch)
        {
            case 0:
                rand = UnityEngine.Random.Range(0, 2);
                name = general1stM[rand];
                break;
            case 1:
                rand = UnityEngine.Random.Range(0, 2);
                name = general2ndM[rand];
                break;
            case 2:
                rand = UnityEngine.Random.Range(0, 2);
                name = general3rdM[rand];
                break;
        }
        return name;
    }
}
