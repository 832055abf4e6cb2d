using UnityEngine;
using System.Collections.Generic;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// The league season over the four tiers (Village, City, Capital, King), whose data components
/// (LeagueVillage, LeagueCity, LeagueCapital, LeagueKing) sit on this object. A tier is a round
/// robin: the player meets each general once, one match every 28 days, while the other generals
/// meet each other (the stronger line-up wins). The ranking is worked out again from the match
/// record whenever it is compiled. After the last match the placing pays the tier's award, and a
/// placing above minRanking moves the player up; otherwise the tier is repeated. Passing the
/// King's league completes the league.
/// The record of a tier is kept under LeagueStatus + tier name as "1/-1/0" (1 won, -1 lost, 0 not
/// played yet); a failed run's record is kept under RepeatLeagueStatus + tier name + run.
/// A league battle's result is read on the return: BackFromBattle 2 is a win, 1 a loss.
/// </summary>
public class LeagueManager : MonoBehaviour
{
	private const int DAYS_B4_FIRST_MATCH = 14;		// announced in week 3, first match in week 1 of the next month
	private const int DAYS_BETWEEN_MATCHES = 28;
	private const int MATCH_WON = 1;
	private const int MATCH_LOST = -1;
	private const float RATING_K = 32f;
	private const int MAX_REPEAT_RECORD = 10;
	private const int FIRST_YEAR = 1810;
	private const string PLAYER_NAME = "YOU";
	private static string[] leagueKeyNames = new string[] {"Village", "City", "Capital", "King"};

	private static LeagueManager _instance;

	public static LeagueManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(LeagueManager)) as LeagueManager;
			}
			return _instance;
		}
	}

	// current league
	public static string leagueName = string.Empty;
	public static string generalName = string.Empty;
	public static int[,] leagueAward;
	public static int minRanking;
	public static int daysB4Match;
	public static bool isNewLeague;

	// the league whose record and ranking are kept (the current one in season, the one just
	// finished until the next is declared)
	public static int prevLeagueId;
	public static string prevLeagueName = string.Empty;
	public static int totalMatch;
	public static int[] matchRecord = new int[0];

	public int league;
	public int currentMatch;
	public int leagueRepeat;
	public bool isLocalMatchDeclared;
	public int battleYear = FIRST_YEAR;
	public int battleMonth = 1;
	public int battleWeek = 1;
	public int battleDay = 1;
	public int[,] previousLeagueAward;
	public List<Ranking> rankingDisplay = new List<Ranking>();

	private int totalLeaguePassed;
	private bool isLeagueComplete;

	public int TotalLeaguePassed
	{
		get { return totalLeaguePassed; }
	}

	private LeagueVillage _leagueVillage;
	private LeagueCity _leagueCity;
	private LeagueCapital _leagueCapital;
	private LeagueKing _leagueKing;
	private int[][] generalStrength = new int[4][];

	private PrefsName _prefsName = PrefsName.GetInstance();

	void Awake()
	{
		_instance = this;
		_leagueVillage = GetComponent<LeagueVillage>();
		_leagueCity = GetComponent<LeagueCity>();
		_leagueCapital = GetComponent<LeagueCapital>();
		_leagueKing = GetComponent<LeagueKing>();
	}

	#region League data

	// Past the King's league (league 4) the King's data stays in use.
	private int GetDataId(int iLeague)
	{
		return Mathf.Min(iLeague, leagueKeyNames.Length - 1);
	}

	private string GetLeagueName(int iLeague)
	{
		string name = string.Empty;
		switch (GetDataId(iLeague))
		{
		case 0: name = _leagueVillage.leagueName; break;
		case 1: name = _leagueCity.leagueName; break;
		case 2: name = _leagueCapital.leagueName; break;
		case 3: name = _leagueKing.leagueName; break;
		}
		if (name == string.Empty)
		{
			name = leagueKeyNames[GetDataId(iLeague)];
		}
		return name;
	}

	private int GetTotalMatch(int iLeague)
	{
		switch (GetDataId(iLeague))
		{
		case 0: return _leagueVillage.totalMatch;
		case 1: return _leagueCity.totalMatch;
		case 2: return _leagueCapital.totalMatch;
		default: return _leagueKing.totalMatch;
		}
	}

	private int GetMinRanking(int iLeague)
	{
		switch (GetDataId(iLeague))
		{
		case 0: return _leagueVillage.minRanking;
		case 1: return _leagueCity.minRanking;
		case 2: return _leagueCapital.minRanking;
		default: return _leagueKing.minRanking;
		}
	}

	private int GetRankingPointBase(int iLeague)
	{
		switch (GetDataId(iLeague))
		{
		case 0: return _leagueVillage.rankingPointBase;
		case 1: return _leagueCity.rankingPointBase;
		case 2: return _leagueCapital.rankingPointBase;
		default: return _leagueKing.rankingPointBase;
		}
	}

	private int[,] GetLeagueAward(int iLeague)
	{
		switch (GetDataId(iLeague))
		{
		case 0: return _leagueVillage.leagueAward;
		case 1: return _leagueCity.leagueAward;
		case 2: return _leagueCapital.leagueAward;
		default: return _leagueKing.leagueAward;
		}
	}

	private int[,] GetMatchAward(int iLeague)
	{
		switch (GetDataId(iLeague))
		{
		case 0: return _leagueVillage.matchAward;
		case 1: return _leagueCity.matchAward;
		case 2: return _leagueCapital.matchAward;
		default: return _leagueKing.matchAward;
		}
	}

	private string[] GetGeneralNameList(int iLeague)
	{
		switch (GetDataId(iLeague))
		{
		case 0: return _leagueVillage.generalNameList;
		case 1: return _leagueCity.generalNameList;
		case 2: return _leagueCapital.generalNameList;
		default: return _leagueKing.generalNameList;
		}
	}

	/// <summary>
	/// The line-up of a match's general: unit class ids joined by "/", each unit with totalStats.
	/// </summary>
	private string RetrieveGeneral(int iLeague, int iMatch, out float totalStats)
	{
		string general = string.Empty;
		switch (GetDataId(iLeague))
		{
		case 0:
			general = _leagueVillage.RetrieveGeneral(iMatch);
			totalStats = _leagueVillage.totalStats;
			break;
		case 1:
			general = _leagueCity.RetrieveGeneral(iMatch);
			totalStats = _leagueCity.totalStats;
			break;
		case 2:
			general = _leagueCapital.RetrieveGeneral(iMatch);
			totalStats = _leagueCapital.totalStats;
			break;
		default:
			general = _leagueKing.RetrieveGeneral(iMatch);
			totalStats = _leagueKing.totalStats;
			break;
		}
		return general;
	}

	/// <summary>
	/// A general's strength is the stats of the whole line-up (units times stats per unit). Both
	/// line-ups of a match have the same number of units, so the random pick does not change it.
	/// </summary>
	private int[] GetGeneralStrength(int iLeague)
	{
		int id = GetDataId(iLeague);
		if (generalStrength[id] == null)
		{
			int iTotalMatch = GetTotalMatch(id);
			generalStrength[id] = new int[iTotalMatch];
			float totalStats = 0;
			for (int i = 0; i < iTotalMatch; i++)
			{
				string general = RetrieveGeneral(id, i, out totalStats);
				generalStrength[id][i] = general.Split('/').Length * (int)totalStats;
			}
		}
		return generalStrength[id];
	}

	/// <summary>
	/// Sets the statics of the current league: name, award table, minimum ranking and the
	/// general of the next match.
	/// </summary>
	private void LoadLeagueData()
	{
		leagueName = GetLeagueName(league);
		leagueAward = GetLeagueAward(league);
		minRanking = GetMinRanking(league);
		generalName = GetGeneralNameList(league)[currentMatch];
	}

	#endregion

	#region Season

	/// <summary>
	/// Days before the next match. Within a league it is a multiple of 28; before a league is
	/// declared it is not, so the calendar shows the date as TBA until it declares the league.
	/// A match whose day has come without being fought (a game continued from its match day) is
	/// put off to the same day a month on.
	/// </summary>
	public int GetLeague()
	{
		LoadLeagueData();
		if (daysB4Match <= 0)
		{
			daysB4Match += DAYS_BETWEEN_MATCHES;
		}
		SetBattleDate();
		return daysB4Match;
	}

	/// <summary>
	/// A league declared on a later day of the week starts its countdown the days already spent
	/// shorter, so the first match still falls on the first day of a month.
	/// </summary>
	public void AdjustDaysBeforeMatch(int actDay)
	{
		daysB4Match = DAYS_B4_FIRST_MATCH - actDay;
	}

	/// <summary>
	/// The next match's date: the calendar's date plus daysB4Match (7 days a week, 4 weeks a
	/// month, 12 months a year).
	/// </summary>
	public void SetBattleDate()
	{
		string[] strDate = BaseManager<CalendarManager>.Instance.GetDate().Split('/');
		int year = int.Parse(strDate[0]);
		int month = int.Parse(strDate[1]);
		int week = int.Parse(strDate[2]);
		int day = (int)float.Parse(strDate[3]);

		int total = (((year - FIRST_YEAR) * 12 + (month - 1)) * 4 + (week - 1)) * 7 + (day - 1) + daysB4Match;
		battleYear = FIRST_YEAR + total / 336;
		total = total % 336;
		battleMonth = total / 28 + 1;
		total = total % 28;
		battleWeek = total / 7 + 1;
		battleDay = total % 7 + 1;
	}

	/// <summary>
	/// Called when a new league is declared: its run starts with no match played and every rating
	/// at the league's base.
	/// </summary>
	public void ResetRankingPoints()
	{
		StartLeague();
	}

	private void StartLeague()
	{
		currentMatch = 0;
		LoadLeagueData();
		prevLeagueId = league;
		prevLeagueName = leagueName;
		matchRecord = new int[GetTotalMatch(league)];
		totalMatch = matchRecord.Length;
		previousLeagueAward = leagueAward;
		isLocalMatchDeclared = true;
		Compile();
	}

	/// <summary>
	/// Puts the next opponent's line-up into the battle: one unit per class id, its stats drawn
	/// for the match's total stats.
	/// </summary>
	public void LoadUnitIntoBattleSystem()
	{
		if (!isLocalMatchDeclared)
		{
			StartLeague();
		}

		float totalStats = 0;
		string general = RetrieveGeneral(league, currentMatch, out totalStats);
		string[] classIds = general.Split('/');
		foreach (string strClassId in classIds)
		{
			int classId = int.Parse(strClassId);
			int[] stats = UnitGenerator.Instance.GenerateStatsOnly(classId, (int)totalStats);
			Unit unit = Unit.Init((UnitEnum)classId, ((UnitEnum)classId).ToString(), stats[0], stats[1], stats[2], stats[3]);
			EnemyManager.instance.AddBattleUnit(unit);
		}
	}

	/// <summary>
	/// Applies the result of the league battle just fought (BackFromBattle 2 won, 1 lost, with
	/// BattleType League) to the current match.
	/// </summary>
	private void UpdateMatchResult()
	{
		int backFromBattle = PlayerPrefs.GetInt(_prefsName.BackFromBattle());
		int battleType = PlayerPrefs.GetInt(_prefsName.BattleType());
		if (backFromBattle <= 0 || battleType != (int)BattleType.League)
		{
			return;
		}

		if (!isLocalMatchDeclared)
		{
			StartLeague();
		}

		bool isVictory = backFromBattle > 1;
		if (isVictory)
		{
			matchRecord[currentMatch] = MATCH_WON;
			int[,] matchAward = GetMatchAward(league);
			GoldManager.instance.UpdateGold(matchAward[0, 0]);
			GoldManager.instance.UpdateKurestal(matchAward[0, 1]);
			BaseManager<AchievementManager>.Instance.AddAchievementCount("L1", 1);
			BaseManager<AchievementManager>.Instance.AddAchievementCount("L7", 1);
		}
		else
		{
			matchRecord[currentMatch] = MATCH_LOST;
		}

		currentMatch++;
		if (currentMatch >= matchRecord.Length)
		{
			EndLeague();
		}
		else
		{
			daysB4Match = DAYS_BETWEEN_MATCHES;
			generalName = GetGeneralNameList(league)[currentMatch];
		}
	}

	/// <summary>
	/// The last match is played: the placing pays the award; a placing above minRanking moves the
	/// player up a league, any other repeats it. The finished league's record and ranking stay
	/// until the next league is declared.
	/// </summary>
	private void EndLeague()
	{
		int finishedLeague = league;
		Compile();

		int placing = 0;
		for (int i = 0; i < rankingDisplay.Count; i++)
		{
			if (rankingDisplay[i].Name == PLAYER_NAME)
			{
				placing = i;
			}
		}

		previousLeagueAward = GetLeagueAward(finishedLeague);
		GoldManager.instance.UpdateGold(previousLeagueAward[placing, 0]);
		GoldManager.instance.UpdateKurestal(previousLeagueAward[placing, 1]);

		bool isUnbeaten = true;
		for (int i = 0; i < matchRecord.Length; i++)
		{
			if (matchRecord[i] != MATCH_WON)
			{
				isUnbeaten = false;
			}
		}
		if (isUnbeaten)
		{
			BaseManager<AchievementManager>.Instance.AddAchievementCount("L6", 1);
		}

		if (placing < GetMinRanking(finishedLeague))
		{
			league++;
			leagueRepeat = 0;
			totalLeaguePassed++;
			BaseManager<AchievementManager>.Instance.AddAchievementCount("L" + (finishedLeague + 2), 1);
			if (league >= leagueKeyNames.Length)
			{
				isLeagueComplete = true;
				CalendarManager.isLeagueComplete = true;
			}
		}
		else
		{
			if (leagueRepeat <= MAX_REPEAT_RECORD)
			{
				PlayerPrefs.SetString(_prefsName.TempRepeatLeagueStatus() + leagueKeyNames[finishedLeague] + leagueRepeat.ToString(), GetRecordString(matchRecord));
			}
			leagueRepeat++;
		}

		currentMatch = 0;
		isLocalMatchDeclared = false;
		isNewLeague = true;
		daysB4Match = DAYS_B4_FIRST_MATCH;
		LoadLeagueData();
	}

	#endregion

	#region Ranking

	/// <summary>
	/// Works out the ranking of the kept league from its match record: everybody starts at the
	/// league's rating base; in each round played the player meets that round's general and the
	/// other generals meet in pairs, the stronger line-up winning (then the higher rating, then
	/// the earlier general). A win takes rating from the loser (Elo, K 32). The player's row is
	/// "YOU" and holds its rating plus one, so that at equal rating the player is placed first
	/// here and last in the callers' ascending sort before the first match.
	/// A new league announced before its run was started (the calendar skips ResetRankingPoints
	/// while another pop-up is open) starts its run here.
	/// </summary>
	public void CompileRanking()
	{
		if (isNewLeague && !isLocalMatchDeclared)
		{
			StartLeague();
		}
		else
		{
			Compile();
		}
	}

	private void Compile()
	{
		string[] generals = GetGeneralNameList(prevLeagueId);
		int[] strength = GetGeneralStrength(prevLeagueId);
		int pointBase = GetRankingPointBase(prevLeagueId);
		int iGenerals = matchRecord.Length;

		// index 0 is the player, index i + 1 the general of match i
		int[] points = new int[iGenerals + 1];
		int[] win = new int[iGenerals + 1];
		int[] loss = new int[iGenerals + 1];
		for (int i = 0; i <= iGenerals; i++)
		{
			points[i] = pointBase;
		}

		for (int round = 0; round < iGenerals; round++)
		{
			if (matchRecord[round] == 0)
			{
				break;
			}

			if (matchRecord[round] == MATCH_WON)
			{
				PlayMatch(points, win, loss, 0, round + 1);
			}
			else
			{
				PlayMatch(points, win, loss, round + 1, 0);
			}

			for (int k = 1; k <= (iGenerals - 1) / 2; k++)
			{
				int g1 = (round + k) % iGenerals;
				int g2 = (round - k + iGenerals) % iGenerals;
				if (IsFirstGeneralWinner(strength, points, g1, g2))
				{
					PlayMatch(points, win, loss, g1 + 1, g2 + 1);
				}
				else
				{
					PlayMatch(points, win, loss, g2 + 1, g1 + 1);
				}
			}
		}

		List<Ranking> rankList = new List<Ranking>();
		rankList.Add(new Ranking(0, PLAYER_NAME, win[0], loss[0], points[0] + 1));
		for (int i = 0; i < iGenerals; i++)
		{
			rankList.Add(new Ranking(i + 1, generals[i], win[i + 1], loss[i + 1], points[i + 1]));
		}

		rankList.Sort(
delegate(Ranking r1, Ranking r2)
{
	int result = r2.Rating.CompareTo(r1.Rating);
	if (result == 0)
	{
		result = r2.Win.CompareTo(r1.Win);
	}
	if (result == 0)
	{
		result = r1.Player.CompareTo(r2.Player);
	}
	return result;
}
);

		rankingDisplay = rankList;
	}

	private bool IsFirstGeneralWinner(int[] strength, int[] points, int g1, int g2)
	{
		if (strength[g1] != strength[g2])
		{
			return strength[g1] > strength[g2];
		}
		if (points[g1 + 1] != points[g2 + 1])
		{
			return points[g1 + 1] > points[g2 + 1];
		}
		return g1 < g2;
	}

	private void PlayMatch(int[] points, int[] win, int[] loss, int winner, int loser)
	{
		double expected = 1.0 / (1.0 + System.Math.Pow(10.0, (points[loser] - points[winner]) / 400.0));
		int change = (int)System.Math.Round(RATING_K * (1.0 - expected));
		points[winner] += change;
		points[loser] -= change;
		win[winner]++;
		loss[loser]++;
	}

	#endregion

	#region Save Data

	/// <summary>
	/// Loads the season from the temp keys (or the actual ones), then applies a league battle
	/// just fought, compiles the ranking and tells the calendar whether the league is complete and
	/// whether endless mode (after the King's challenge) is on.
	/// </summary>
	public void Initialization(bool isTempDataExist)
	{
		_prefsName.GetGameSlot();
		LoadData(isTempDataExist);
		UpdateMatchResult();
		Compile();

		bool isKingCompleted = false;
		if (isTempDataExist)
		{
			isKingCompleted = PlayerPrefs.GetInt(_prefsName.TempEventKingCompleted()) > 0;
		}
		else
		{
			isKingCompleted = PlayerPrefs.GetInt(_prefsName.EventKingCompleted()) > 0;
		}
		CalendarManager.isLeagueComplete = isLeagueComplete;
		BaseManager<CalendarManager>.Instance.isEndlessModeEnable = isLeagueComplete && isKingCompleted;
	}

	private void LoadData(bool isTempDataExist)
	{
		string prefsLeague, prefsPrevLeague, prefsLeagueStatus, prefsLeagueComplete, prefsBattleDate, prefsCurrentMatch,
			prefsTotalMatch, prefsDaysB4Match, prefsLeagueRepeat, prefsLeagueMatchDeclare, prefsTotalLeaguePassed;

		if (isTempDataExist)
		{
			prefsLeague = _prefsName.TempLeague();
			prefsPrevLeague = _prefsName.TempPrevLeague();
			prefsLeagueStatus = _prefsName.TempLeagueStatus();
			prefsLeagueComplete = _prefsName.TempLeagueComplete();
			prefsBattleDate = _prefsName.TempBattleDate();
			prefsCurrentMatch = _prefsName.TempCurrentMatch();
			prefsTotalMatch = _prefsName.TempTotalMatch();
			prefsDaysB4Match = _prefsName.TempDaysB4Match();
			prefsLeagueRepeat = _prefsName.TempLeagueRepeat();
			prefsLeagueMatchDeclare = _prefsName.TempLeagueMatchDeclare();
			prefsTotalLeaguePassed = _prefsName.TempTotalLeaguePassed();
		}
		else
		{
			prefsLeague = _prefsName.League();
			prefsPrevLeague = _prefsName.PrevLeague();
			prefsLeagueStatus = _prefsName.LeagueStatus();
			prefsLeagueComplete = _prefsName.LeagueComplete();
			prefsBattleDate = _prefsName.BattleDate();
			prefsCurrentMatch = _prefsName.CurrentMatch();
			prefsTotalMatch = _prefsName.TotalMatch();
			prefsDaysB4Match = _prefsName.DaysB4Match();
			prefsLeagueRepeat = _prefsName.LeagueRepeat();
			prefsLeagueMatchDeclare = _prefsName.LeagueMatchDeclare();
			prefsTotalLeaguePassed = _prefsName.TotalLeaguePassed();

			// The records of every league are committed from the temp keys, and the failed runs'
			// records are written there when a run ends, so the temp keys start from the actual ones.
			for (int i = 0; i < leagueKeyNames.Length; i++)
			{
				PlayerPrefs.SetString(_prefsName.TempLeagueStatus() + leagueKeyNames[i], PlayerPrefs.GetString(_prefsName.LeagueStatus() + leagueKeyNames[i]));
				for (int j = 0; j <= MAX_REPEAT_RECORD; j++)
				{
					PlayerPrefs.SetString(_prefsName.TempRepeatLeagueStatus() + leagueKeyNames[i] + j.ToString(), 
						PlayerPrefs.GetString(_prefsName.RepeatLeagueStatus() + leagueKeyNames[i] + j.ToString()));
				}
			}
		}

		league = PlayerPrefs.GetInt(prefsLeague);
		prevLeagueId = PlayerPrefs.GetInt(prefsPrevLeague);
		isLeagueComplete = PlayerPrefs.GetInt(prefsLeagueComplete) > 0;
		currentMatch = PlayerPrefs.GetInt(prefsCurrentMatch);
		daysB4Match = PlayerPrefs.GetInt(prefsDaysB4Match);
		leagueRepeat = PlayerPrefs.GetInt(prefsLeagueRepeat);
		isLocalMatchDeclared = PlayerPrefs.GetInt(prefsLeagueMatchDeclare) > 0;
		totalLeaguePassed = PlayerPrefs.GetInt(prefsTotalLeaguePassed);

		string strBattleDate = PlayerPrefs.GetString(prefsBattleDate);
		if (strBattleDate != string.Empty)
		{
			string[] strSplit = strBattleDate.Split('/');
			battleYear = int.Parse(strSplit[0]);
			battleMonth = int.Parse(strSplit[1]);
			battleWeek = int.Parse(strSplit[2]);
			battleDay = int.Parse(strSplit[3]);
		}

		// No match count saved: a new game, whose first league is yet to be declared.
		if (PlayerPrefs.GetInt(prefsTotalMatch) <= 0)
		{
			matchRecord = new int[GetTotalMatch(prevLeagueId)];
			daysB4Match = DAYS_B4_FIRST_MATCH;
		}
		else
		{
			string[] strRecord = PlayerPrefs.GetString(prefsLeagueStatus + leagueKeyNames[GetDataId(prevLeagueId)]).Split('/');
			matchRecord = new int[PlayerPrefs.GetInt(prefsTotalMatch)];
			for (int i = 0; i < matchRecord.Length; i++)
			{
				matchRecord[i] = int.Parse(strRecord[i]);
			}
		}

		totalMatch = matchRecord.Length;
		prevLeagueName = GetLeagueName(prevLeagueId);
		previousLeagueAward = GetLeagueAward(prevLeagueId);
		LoadLeagueData();
	}

	private string GetRecordString(int[] record)
	{
		string[] strRecord = new string[record.Length];
		for (int i = 0; i < record.Length; i++)
		{
			strRecord[i] = record[i].ToString();
		}
		return string.Join("/", strRecord);
	}

	public void SaveTempData()
	{
		_prefsName.GetGameSlot();
		PlayerPrefs.SetInt(_prefsName.TempLeague(), league);
		PlayerPrefs.SetInt(_prefsName.TempPrevLeague(), prevLeagueId);
		PlayerPrefs.SetString(_prefsName.TempLeagueStatus() + leagueKeyNames[GetDataId(prevLeagueId)], GetRecordString(matchRecord));
		PlayerPrefs.SetInt(_prefsName.TempLeagueComplete(), isLeagueComplete ? 1 : 0);
		PlayerPrefs.SetString(_prefsName.TempBattleDate(), battleYear.ToString() + "/" + battleMonth.ToString() + "/" + battleWeek.ToString() + "/" + battleDay.ToString());
		PlayerPrefs.SetInt(_prefsName.TempCurrentMatch(), currentMatch);
		PlayerPrefs.SetInt(_prefsName.TempTotalMatch(), matchRecord.Length);
		PlayerPrefs.SetInt(_prefsName.TempDaysB4Match(), daysB4Match);
		PlayerPrefs.SetInt(_prefsName.TempLeagueRepeat(), leagueRepeat);
		PlayerPrefs.SetInt(_prefsName.TempLeagueMatchDeclare(), isLocalMatchDeclared ? 1 : 0);
		PlayerPrefs.SetInt(_prefsName.TempTotalLeaguePassed(), totalLeaguePassed);
	}

	public void SaveTempDataIntoActualData()
	{
		_prefsName.GetGameSlot();
		PlayerPrefs.SetInt(_prefsName.League(), PlayerPrefs.GetInt(_prefsName.TempLeague()));
		PlayerPrefs.SetInt(_prefsName.PrevLeague(), PlayerPrefs.GetInt(_prefsName.TempPrevLeague()));
		PlayerPrefs.SetInt(_prefsName.LeagueComplete(), PlayerPrefs.GetInt(_prefsName.TempLeagueComplete()));
		PlayerPrefs.SetString(_prefsName.BattleDate(), PlayerPrefs.GetString(_prefsName.TempBattleDate()));
		PlayerPrefs.SetInt(_prefsName.CurrentMatch(), PlayerPrefs.GetInt(_prefsName.TempCurrentMatch()));
		PlayerPrefs.SetInt(_prefsName.TotalMatch(), PlayerPrefs.GetInt(_prefsName.TempTotalMatch()));
		PlayerPrefs.SetInt(_prefsName.DaysB4Match(), PlayerPrefs.GetInt(_prefsName.TempDaysB4Match()));
		PlayerPrefs.SetInt(_prefsName.LeagueRepeat(), PlayerPrefs.GetInt(_prefsName.TempLeagueRepeat()));
		PlayerPrefs.SetInt(_prefsName.LeagueMatchDeclare(), PlayerPrefs.GetInt(_prefsName.TempLeagueMatchDeclare()));
		PlayerPrefs.SetInt(_prefsName.TotalLeaguePassed(), PlayerPrefs.GetInt(_prefsName.TempTotalLeaguePassed()));
		for (int i = 0; i < leagueKeyNames.Length; i++)
		{
			PlayerPrefs.SetString(_prefsName.LeagueStatus() + leagueKeyNames[i], PlayerPrefs.GetString(_prefsName.TempLeagueStatus() + leagueKeyNames[i]));
			for (int j = 0; j <= MAX_REPEAT_RECORD; j++)
			{
				PlayerPrefs.SetString(_prefsName.RepeatLeagueStatus() + leagueKeyNames[i] + j.ToString(), 
					PlayerPrefs.GetString(_prefsName.TempRepeatLeagueStatus() + leagueKeyNames[i] + j.ToString()));
			}
		}
	}

	/// <summary>
	/// Clears the statics that outlive the lobby scene, so another slot starts without them.
	/// </summary>
	public void ClearStaticData()
	{
		leagueName = string.Empty;
		generalName = string.Empty;
		leagueAward = null;
		minRanking = 0;
		daysB4Match = 0;
		isNewLeague = false;
		prevLeagueId = 0;
		prevLeagueName = string.Empty;
		totalMatch = 0;
		matchRecord = new int[0];
	}

	/// <summary>
	/// Leaving for the start menu also forgets the week the calendar last declared a league or a
	/// match, so the next slot loaded declares its own.
	/// </summary>
	public void OnReturnMainMenu()
	{
		CalendarManager.declaringNextOppoOrLeagueDate = string.Empty;
	}

	#endregion
}
