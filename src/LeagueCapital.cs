/*
 * Holds one league's settings (match count, minimum ranking, rating base and award tables). It
 * also picks the opposing general's string for a match and records that match's total stats.
 */
using UnityEngine;

public class LeagueCapital : MonoBehaviour {
	
	public string leagueName = string.Empty;
	
	public int battleDays;
	public int league;
	public int currentMatch;
	public int totalMatch = 5; //Default 5
	public int daysB4Match;
	public int extraDaysB4Match;
	public int minRanking = 2; //Default 2
	
	public int rankingPointBase = 1500;
	/// <summary>
	/// Six rows of two values each.
	/// </summary>
	public int[,] leagueAward = new int[,]{{5000, 80}, {3000, 60}, {1500, 40}, 
										{1000, 20}, {1000, 20}, {1000, 20}};
	
	public int[,] matchAward = new int[,]{{600, 0}};
	
	public int leagueLocation;
	
	public float totalStats;

	
	
	/// <summary>
	/// Each match has two slash-separated strings of four numbers; RetrieveGeneral returns one of
	/// them.
	/// </summary>
	private string[] general1stM = new string[] {1 + "/" + 4+ "/" + 4+ "/" + 4, 
												 1 + "/" + 6+ "/" + 6 + "/" + 6};
	private string[] general2ndM = new string[] {1 + "/" + 6+ "/" + 12+ "/" + 12, 
												 1 + "/" + 4+ "/" + 11 + "/" + 11};
	private string[] general3rdM = new string[] {4 + "/" + 4+ "/" + 4+ "/" + 16, 
												 1 + "/" + 4+ "/" + 16 + "/" + 12};
	private string[] general4thM = new string[] {4 + "/" + 4+ "/" + 6+ "/" + 6, 
												 1 + "/" + 6+ "/" + 6 + "/" + 6};
	private string[] general5thM = new string[] {1 + "/" + 4+ "/" + 16+ "/" + 11, 
												 1 + "/" + 4+ "/" + 6 + "/" + 11};
	public string[] generalNameList = new string[] {"Lancelot", "Orken", "Rouget", 
												 "Tafford", "Lottum"};
	
	private int[] totalStatsList = new int[] {70, 68, 70, 72, 75};


	/// <summary>
	/// iMatch must be 0 to 4, because totalStatsList has five entries and is read before the
	/// switch. Random.Range(0, 2) with ints yields 0 or 1, so match 2, for example, returns either
	/// 4/4/4/16 or 1/4/16/12.
	/// </summary>
	public string RetrieveGeneral(int iMatch)
	{
		string general = string.Empty;
		int randomGeneral = 0;
		
		totalStats = totalStatsList[iMatch];
		
		switch (iMatch)
		{
		case 0:
			randomGeneral = Random.Range (0, 2);		//Random choose 1 of the General from the list
			general = general1stM[randomGeneral];
			break;
		case 1:
			randomGeneral = Random.Range (0, 2);		//Random choose 1 of the General from the list
			general = general2ndM[randomGeneral];
			break;
		case 2:
			randomGeneral = Random.Range (0, 2);		//Random choose 1 of the General from the list
			general = general3rdM[randomGeneral];
			break;
		case 3:
			randomGeneral = Random.Range (0, 2);		//Random choose 1 of the General from the list
			general = general4thM[randomGeneral];
			break;
		case 4:
			randomGeneral = Random.Range (0, 2);		//Random choose 1 of the General from the list
			general = general5thM[randomGeneral];
			break;
		
		}
		return general;
	}
}
