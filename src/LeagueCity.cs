/*
 * Holds one league's fixed tables and picks an opponent for a given match. The tables cover
 * rewards, opponent line-ups and stat totals per match. RetrieveGeneral first writes the match's
 * stat total into the public totalStats field. It then returns one of two slash-separated number
 * strings for that match, chosen at random, so callers should read totalStats only after the call.
 */
using UnityEngine; 

public class LeagueCity : MonoBehaviour
{		
	//game time
	public int battleDays;
	public int league;
	public int currentMatch;
	
	public int daysB4Match;
	public int extraDaysB4Match; //if team win, advances savetime
	public int leagueLocation;

	public string leagueName = string.Empty;
	public int totalMatch = 5;
	public int minRanking = 2;
	public int rankingPointBase = 1200;
	
	/// <summary>
	/// Each row is a {gil, exp} pair; this league has six rows.
	/// </summary>
	public int[,] leagueAward = new int[,]{{3000, 50},{2000, 40},{1500, 30},{800, 20},{800, 20},{800, 20}}; //x gil, x exp (champ, second, third, semiFinal)
	public int[,] matchAward = new int[,]{{300, 0}}; 

	/// <summary>
	/// Each match has two candidate strings: matches 1 to 3 hold three numbers each, and matches 4
	/// and 5 hold four.
	/// </summary>
	private string[] general1stM = new string []{0+"/"+3+"/"+3, 0+"/"+0+"/"+3};
	private string[] general2ndM = new string []{0+"/"+3+"/"+10, 3+"/"+3+"/"+10};
	private string[] general3rdM = new string []{3+"/"+3+"/"+15, 0+"/"+3+"/"+15};	
	private string[] general4thM = new string []{3+"/"+3+"/"+3+"/"+3, 0+"/"+0+"/"+3+"/"+3};
	private string[] general5thM = new string []{0+"/"+3+"/"+3+"/"+10, 0+"/"+3+"/"+15+"/"+10};
	
	public string[] generalNameList = {"William", "Drake", "Corbiel", "Athalos", "Norbert"}; 
	
	private int[] totalStatsList = {50, 52, 54, 56, 58}; //for LOCAL
	public float totalStats;
	
	/// <summary>
	/// iMatch must be 0 to 4, because any other index throws at the totalStatsList lookup. For
	/// example, iMatch 2 sets totalStats to 54 and returns "3/3/15" or "0/3/15".
	/// </summary>
	public string RetrieveGeneral(int iMatch)
	{				
		string retrieveTurnOut = string.Empty;		
		int randomTable = 0;
		
		totalStats = totalStatsList[iMatch];
		
		switch(iMatch)
		{
			case 0: 
				// Integer Random.Range excludes its upper bound, so this gives 0 or 1.
				randomTable = Random.Range(0, 2); //randomize team table 
				retrieveTurnOut = general1stM[randomTable];
				break; 
				
			case 1: 
				randomTable = Random.Range(0, 2); //randomize team table 
				retrieveTurnOut = general2ndM[randomTable];
				break; 	
				
			case 2: 
				randomTable = Random.Range(0, 2); //randomize team table 
				retrieveTurnOut = general3rdM[randomTable];
				break; 	
				
			case 3: 
				randomTable = Random.Range(0, 2); //randomize team table 
				retrieveTurnOut = general4thM[randomTable];
				break; 	
						
			case 4: 
				randomTable = Random.Range(0, 2); //randomize team table 
				retrieveTurnOut = general5thM[randomTable];
				break; 	
		}
		
		return retrieveTurnOut;
	}
}
