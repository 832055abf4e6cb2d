/*
 * Holds a seven-match league's fixed tables and hands out an opponent per match. The tables are
 * rewards per row, a per-match reward, two candidate line-ups per match and a stat total per
 * match. RetrieveGeneral stores the match's stat total in the public totalStats field as a side
 * effect. It then returns one of that match's two line-up strings, picked at random, so totalStats
 * is only current after the call.
 */
using UnityEngine; 

public class LeagueKing : MonoBehaviour
{		
	//game time
	public int battleDays;
	public int league;
	public int currentMatch;
	
	public int daysB4Match;
	public int extraDaysB4Match; //if team win, advances savetime
	public int leagueLocation;

	public string leagueName = string.Empty;
	public int totalMatch = 7;
	public int minRanking = 1;
	public int rankingPointBase = 1800;
	
	/// <summary>
	/// Eight rows, each a {gil, exp} pair.
	/// </summary>
	public int[,] leagueAward = new int[,]{{8000, 100},{6000, 80},{4000, 60},{2000, 40},{2000, 40},{2000, 40},{2000, 40},{2000, 40}}; //x gil, x exp (champ, second, third, semiFinal, quarter)
	public int[,] matchAward = new int[,]{{600, 0}}; 

	/// <summary>
	/// Each candidate here is five slash-separated numbers, built by concatenating ints with "/".
	/// </summary>
	private string[] general1stM = new string []{2+"/"+5+"/"+5+"/"+7+"/"+19, 2+"/"+5+"/"+7+"/"+7+"/"+19};
	private string[] general2ndM = new string []{2+"/"+7+"/"+7+"/"+14+"/"+13, 2+"/"+5+"/"+5+"/"+5+"/"+14};
	private string[] general3rdM = new string []{2+"/"+5+"/"+5+"/"+18+"/"+18, 2+"/"+7+"/"+7+"/"+14+"/"+18};
	private string[] general4thM = new string []{2+"/"+7+"/"+7+"/"+18+"/"+19, 2+"/"+5+"/"+5+"/"+18+"/"+13};
	private string[] general5thM = new string []{2+"/"+7+"/"+7+"/"+7+"/"+19, 2+"/"+5+"/"+5+"/"+5+"/"+19};
	private string[] general6thM = new string []{2+"/"+5+"/"+5+"/"+13+"/"+19, 2+"/"+5+"/"+5+"/"+18+"/"+13};
	private string[] general7thM = new string []{2+"/"+5+"/"+7+"/"+18+"/"+19, 2+"/"+5+"/"+7+"/"+18+"/"+13};
	
	public string[] generalNameList = {"Hadrian", "Cyon", "Theomes", "Nicholas", "Ocke", "Hawkin", "Barthol"}; 
	
	/// <summary>
	/// Indexed by match, so its seven entries line up with general1stM through general7thM; the
	/// values do not rise steadily, since 98 is followed by 95.
	/// </summary>
	private int[] totalStatsList = {92, 98, 95, 105, 110, 112, 120}; //for LOCAL
	public float totalStats;
	
	/// <summary>
	/// iMatch must be 0 to 6, because any other value throws at the totalStatsList lookup before
	/// the switch. For example, iMatch 3 sets totalStats to 105 and returns "2/7/7/18/19" or
	/// "2/5/5/18/13".
	/// </summary>
	public string RetrieveGeneral(int iMatch)
	{				
		string retrieveTurnOut = string.Empty;		
		int randomTable = 0;
		
		totalStats = totalStatsList[iMatch];
		
		switch(iMatch)
		{
			case 0: 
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
						
			case 5: 
				randomTable = Random.Range(0, 2); //randomize team table 
				retrieveTurnOut = general6thM[randomTable];
				break; 		
				
			case 6: 
				// Integer Random.Range(0, 2) yields 0 or 1, matching the two entries in each
				// table.
				randomTable = Random.Range(0, 2); //randomize team table 
				retrieveTurnOut = general7thM[randomTable];
				break; 	
		}
		
		// Every index that survives the totalStatsList lookup has a case, so the string.Empty
		// start value is not what gets returned.
		return retrieveTurnOut;
	}
}
