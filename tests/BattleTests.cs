using Xunit;

namespace Tests
{
	// Jobs 29 and 30 of shared/JOBS.md: from a new game with one recruit, the league's first match ("TO BATTLE") runs
	// in TKL2 until one side is gone and returns to the lobby, where the ranking records it.
	public class BattleTests
	{
		static readonly string[] NewGameWithRecruit = { "wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 2",
			"tap Hard", "wait 1", "tap PlayerFlagButton3", "tap Next", "wait 1", "tap Input", "type Lions", "tap Next",
			"wait 1", "tap Next", "wait 8", "tap OK", "wait 1", "tap RecruitButton", "wait 1", "tap Village", "tap Village",
			"wait 7", "tap Unit1", "wait 0.5", "tap Recruit", "wait 1", "tap TutorialManager/OK", "wait 0.5",
			"tap RecruitmentList/Exit", "wait 31", "tap LeagueAnnouncement/OK", "wait 16" };

		[Fact]
		public void A_league_match_is_fought_in_TKL2_and_the_ranking_records_it_back_in_the_lobby()
		{
			string[] commands = new string[NewGameWithRecruit.Length + 6];
			NewGameWithRecruit.CopyTo(commands, 0);
			new[] { "show", "tap OKButton/OK", "wait 4", "show", "wait 26", "show" }.CopyTo(commands, NewGameWithRecruit.Length);
			string output = HostRun.Run(HostRun.NewSave(), commands);
			string[] s = HostRun.Shows(output);
			Assert.DoesNotContain("[exception]", output);
			Assert.Contains("Announcement/Player/General: \"LIONS\"", s[0]);
			Assert.StartsWith("scene: TKL2", s[1]);
			Assert.Contains("music: TKL War", s[1]);
			// One level-1 recruit against the league's side: the enemy wins by the units' stats.
			Assert.StartsWith("scene: OptimizedLobby", s[2]);
			Assert.Contains("Row3/Name: \"LIONS\"", s[2]);
			Assert.Contains("Row3/Win: \"0\"", s[2]);
			Assert.Contains("Row3/Loss: \"1\"", s[2]);
			Assert.Contains("Row3/Rating: \"984\"", s[2]);
			Assert.Contains("Date/Month: \"02\"", s[2]);
		}

		// Jobs 6 and 29: a game left on its first match day (the "TO BATTLE" announcement up, the week's save made) and
		// continued puts the unfought match off a month: the countdown runs from 28 days, the match comes on 1810/03
		// week 01, is fought, and the next one is 28 days on.
		[Fact]
		public void A_match_left_unfought_on_its_day_comes_a_month_later_in_the_continued_game()
		{
			string save = HostRun.NewSave();
			string[] seed = { "--seed", "9" };
			string output = HostRun.Run(seed, save, "wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 2", "tap Normal",
				"wait 1", "tap PlayerFlagButton2", "tap Next", "wait 1", "tap Input", "type Owls", "tap Next", "wait 1", "tap Next",
				"wait 8", "tap OK", "wait 1", "tap RecruitButton", "wait 1", "tap Village", "tap Village", "wait 1",
				"tap TutorialManager/OK", "wait 5", "tap Recruit", "tap TutorialManager/OK", "tap RecruitmentList/Exit", "wait 12",
				"tap LeagueAnnouncement/OK", "wait 20", "show");
			Assert.Contains("NextLeague: \"0 Day\"", HostRun.Shows(output)[0]);
			output = HostRun.Run(seed, save, "wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 8",
				"tap MonthlyReport/OK", "tap TutorialManager/OK", "wait 0.5", "show", "wait 14", "tap Announcement/BottomBar/OKButton/OK",
				"wait 16", "show", "tap OKButton/OK", "wait 30", "show");
			string[] s = HostRun.Shows(output);
			Assert.DoesNotContain("[exception]", output);
			Assert.Contains("Date/Month: \"02\"", s[0]);
			Assert.Contains("NextLeague: \"28 Days\"", s[0]);
			Assert.Contains("OKButton/OK: \"TO BATTLE\"", s[1]);
			Assert.Contains("Date/Month: \"03\"", s[1]);
			Assert.Contains("Date/Week: \"01\"", s[1]);
			Assert.Contains("Row3/Name: \"OWLS\"", s[2]);
			Assert.Contains("Row3/Loss: \"1\"", s[2]);
			Assert.Contains("NextLeague: \"28 Days\"", s[2]);
		}

		// Jobs 27 and 30: on Normal the tutorial's warrior, levelled twice with the gold booster's kurestal (job 38), wins
		// the league's first match (level 1, it loses, as the tutorial's three do); in month 2 the Royal Contingent's
		// first story quest is open; "Engage" fights it in TKL2, and back in the lobby the quest's 3 battle days have
		// passed, its gold is paid, the quest is gone from the board and the party is as it was.
		[Fact]
		public void A_won_quest_pays_its_reward_takes_its_days_and_leaves_the_board()
		{
			string output = HostRun.Run(HostRun.NewSave(), "wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 2", "tap Normal",
				"wait 1", "tap PlayerFlagButton3", "tap Next", "wait 1", "tap Input", "type Lions", "tap Next", "wait 1",
				"tap Next", "wait 8", "tap OK", "wait 1", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster",
				"tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap RecruitButton", "wait 1", "tap Village",
				"tap Village", "wait 7", "tap Unit2", "wait 0.5", "tap Recruit", "wait 1", "tap TutorialManager/OK", "wait 0.5",
				"tap RecruitmentList/Exit", "wait 1", "tap Unit1/UnitSlot", "wait 1", "tap LevelUp", "tap LevelUp", "tap ExitTraining",
				"wait 0.5", "tap Speed3", "wait 10", "tap LeagueAnnouncement/OK", "wait 5",
				"tap OKButton/OK", "wait 30", "show", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK",
				"wait 0.5", "tap QuestButton", "wait 0.5", "show", "tap RoyalContingent", "wait 0.5", "show",
				"tap Speed1", "wait 0.1", "tap Engage", "wait 11.5", "show", "tap QuestButton", "wait 0.5", "show");
			string[] s = HostRun.Shows(output);
			Assert.DoesNotContain("[exception]", output);
			// The league match: the warrior wins it.
			Assert.Contains("Row1/Name: \"LIONS\"", s[0]);
			Assert.Contains("Row1/Win: \"1\"", s[0]);
			Assert.Contains("Unit1/Details/Name: \"GALVARIO\"", s[0]);
			// The board in month 2: the Royal Contingent (Friendly) offers its first story quest.
			Assert.Contains("RoyalContingent/Info/OpenQuests: \"1\"", s[1]);
			Assert.Contains("Money/Gold: \"20950\"", s[1]);
			Assert.Contains("NextLeague: \"28 Days\"", s[1]);
			Assert.Contains("QuestSelection/General: \"A MYSTERIOUS SEARCH\"", s[2]);
			Assert.Contains("QuestSelection/Gold: \"+500\"", s[2]);
			Assert.Contains("QuestSelection/Time: \"3 DAYS\"", s[2]);
			// Back from the won quest: 3 days later, 500 gold more, the same unit at the same level.
			Assert.StartsWith("scene: OptimizedLobby", s[3]);
			Assert.Contains("NextLeague: \"25 Days\"", s[3]);
			Assert.Contains("Money/Gold: \"21450\"", s[3]);
			Assert.Contains("Unit1/Details/Name: \"GALVARIO\"", s[3]);
			Assert.Contains("Unit1/Details/Level: \"LV 3\"", s[3]);
			Assert.Contains("RoyalContingent/Info/OpenQuests: \"0\"", s[4]);
		}

		// Jobs 29 and 28: the warrior (as above) wins the Village league's three matches (a second warrior recruited in
		// month 3);
		// at the season's end LeagueRewardManager pays first place's gold and kurestal and promotes to the City league.
		// In month 4 the two-unit party lays siege to Hilltown Hamlet from its popup, wins, and the settlement is held
		// (its captured icon) with its reward paid after the siege's cost.
		[Fact]
		public void A_won_season_pays_and_promotes_and_a_won_siege_captures_the_settlement()
		{
			string output = HostRun.Run(HostRun.NewSave(), "wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 2",
				"tap Normal", "wait 1", "tap PlayerFlagButton3", "tap Next", "wait 1", "tap Input", "type Lions", "tap Next",
				"wait 1", "tap Next", "wait 8", "tap OK", "wait 1", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster",
				"tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap RecruitButton", "wait 1",
				"tap Village", "tap Village", "wait 7", "tap Unit2", "wait 0.5", "tap Recruit", "wait 1", "tap TutorialManager/OK",
				"wait 0.5", "tap RecruitmentList/Exit", "wait 0.5", "tap Unit1/UnitSlot", "wait 1", "tap LevelUp", "tap LevelUp",
				"tap ExitTraining", "wait 0.5", "tap Speed3", "wait 10", "tap LeagueAnnouncement/OK", "wait 5",
				"tap OKButton/OK", "wait 30", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5",
				"tap TutorialManager/OK", "wait 6", "tap OKButton/OK", "wait 4", "tap OKButton/OK", "wait 30",
				"tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5", "tap TutorialManager/OK",
				"wait 0.5", "tap RecruitButton", "wait 1", "tap Village", "tap Village", "wait 7", "tap Unit2", "wait 0.5",
				"tap Recruit", "wait 1", "tap RecruitmentList/Exit", "wait 0.5", "wait 6", "tap OKButton/OK", "wait 4",
				"tap OKButton/OK", "wait 30", "show", "tap LeagueRanking/Exit", "wait 0.5", "show", "tap LeagueAward/OK",
				"wait 0.5", "tap MonthlyReport/OK", "wait 0.5", "tap Hilltown Hamlet", "wait 0.5", "show",
				"tap EngageSiege", "wait 20", "show");
			string[] s = HostRun.Shows(output);
			Assert.DoesNotContain("[exception]", output);
			Assert.Contains("Row1/Name: \"LIONS\"", s[0]);
			Assert.Contains("Row1/Win: \"3\"", s[0]);
			Assert.Contains("NextLeague: \"TBA\"", s[0]);
			// First place: 2000 gold and 30 kurestal (19500 gold before the last match, which paid 250), the City league next.
			Assert.Contains("LeagueAward/Rank: \"FIRST\"", s[1]);
			Assert.Contains("LeagueAward/Gold: \"+2000\"", s[1]);
			Assert.Contains("LeagueAward/NextLeague: \"CITY LEAGUE\"", s[1]);
			Assert.Contains("Money/Gold: \"21750\"", s[1]);
			Assert.Contains("Money/Kurestal: \"500\"", s[1]);
			// The siege popup of an open village, then the won siege: the village is held, 340 paid and 500 gained.
			Assert.Contains("Siege/SiegeTitleValue: \"HILLTOWN HAMLET\"", s[2]);
			Assert.Contains("Siege/SiegeCostValue: \"-340\"", s[2]);
			Assert.Contains("Hilltown Hamlet/Icon [sprite] map_icon_settlement_village_av", s[2]);
			Assert.Contains("Money/Gold: \"22150\"", s[2]);
			Assert.StartsWith("scene: OptimizedLobby", s[3]);
			Assert.Contains("Hilltown Hamlet/Icon [sprite] map_icon_settlement_village_idle", s[3]);
			Assert.Contains("Money/Gold: \"22310\"", s[3]);
		}
	}
}
