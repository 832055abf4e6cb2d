using Xunit;

namespace Tests
{
	// Jobs 33 and 32 of shared/JOBS.md, a year into a game: a new game on Normal with two warriors (the tutorial's
	// warrior, levelled once with the gold booster's kurestal, and a village one recruited in month 3, as in BattleTests)
	// plays every league match at Speed3 and taps each popup away; the City league's matches are lost, so the party stays
	// at levels 2 and 1.
	public class BattleEventTests
	{
		// From the start to 1811/2/1, the Lancer or Spearman event's month, the month's league match played.
		static readonly string[] ToFebruary1811 = {
			"wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 2", "tap Normal", "wait 1", "tap PlayerFlagButton3",
			"tap Next", "wait 1", "tap Input", "type Lions", "tap Next", "wait 1", "tap Next", "wait 8", "tap OK", "wait 1",
			"tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster",
			"tap GoldBooster", "tap GoldBooster",
			"tap RecruitButton", "wait 1", "tap Village", "tap Village", "wait 7", "tap Unit2", "wait 0.5", "tap Recruit",
			"wait 1", "tap TutorialManager/OK", "wait 0.5", "tap RecruitmentList/Exit", "wait 0.5", "tap Unit1/UnitSlot", "wait 1",
			"tap LevelUp", "tap ExitTraining", "wait 0.5", "tap Speed3", "wait 10",
			"tap LeagueAnnouncement/OK", "wait 5", "tap OKButton/OK", "wait 30", "tap LeagueRanking/Exit", "wait 0.5",
			"tap MonthlyReport/OK", "wait 0.5", "tap TutorialManager/OK", "wait 6", "tap OKButton/OK", "wait 4",
			"tap OKButton/OK", "wait 30", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5",
			"tap TutorialManager/OK", "wait 0.5", "tap RecruitButton", "wait 1", "tap Village", "tap Village", "wait 7",
			"tap Unit2", "wait 0.5", "tap Recruit", "wait 1", "tap RecruitmentList/Exit", "wait 6.5", "tap OKButton/OK",
			"wait 4", "tap OKButton/OK", "wait 30", "tap LeagueRanking/Exit", "wait 0.5", "tap LeagueAward/OK", "wait 0.5",
			"tap MonthlyReport/OK", "wait 2.5", "tap TutorialManager/OK", "wait 4.5", "tap LeagueAnnouncement/OK", "wait 4.5",
			"tap OKButton/OK", "wait 10.5", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 4.5",
			"tap OKButton/OK", "wait 4.5", "tap OKButton/OK", "wait 8.5", "tap LeagueRanking/Exit", "wait 0.5",
			"tap MonthlyReport/OK", "wait 4.5", "tap OKButton/OK", "wait 4.5", "tap OKButton/OK", "wait 8.5",
			"tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 4.5", "tap OKButton/OK", "wait 4.5",
			"tap OKButton/OK", "wait 8.5", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 4.5",
			"tap OKButton/OK", "wait 4.5", "tap OKButton/OK", "wait 8.5", "tap LeagueRanking/Exit", "wait 0.5",
			"tap LeagueAward/OK", "wait 0.5", "tap MonthlyReport/OK", "wait 4.5", "tap LeagueAnnouncement/OK", "wait 4.5",
			"tap OKButton/OK", "wait 10.5", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 4.5",
			"tap OKButton/OK", "wait 4.5", "tap OKButton/OK", "wait 8.5", "tap LeagueRanking/Exit", "wait 0.5",
			"tap MonthlyReport/OK", "wait 4.5", "tap OKButton/OK", "wait 4.5", "tap OKButton/OK", "wait 12.5",
			"tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 4.5", "tap OKButton/OK", "wait 4.5",
			"tap OKButton/OK", "wait 8.5", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 4.5",
			"tap OKButton/OK", "wait 4.5", "tap OKButton/OK" };

		static string[] With(string[] first, params string[] then)
		{
			string[] all = new string[first.Length + then.Length];
			first.CopyTo(all, 0);
			then.CopyTo(all, first.Length);
			return all;
		}

		// On to May 1811's third week, the month's league match played and the week's announcement closed.
		static readonly string[] ToMay1811 = With(ToFebruary1811,
			"wait 8.5", "tap LeagueRanking/Exit", "wait 0.5", "tap LeagueAward/OK", "wait 0.5", "tap MonthlyReport/OK",
			"wait 4.5", "tap LeagueAnnouncement/OK", "wait 4.5", "tap OKButton/OK", "wait 9.5", "tap LeagueRanking/Exit",
			"wait 0.5", "tap MonthlyReport/OK", "wait 4.5", "tap OKButton/OK", "wait 4.5", "tap OKButton/OK", "wait 8.5",
			"tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 4.5", "tap OKButton/OK", "wait 4.5",
			"tap OKButton/OK", "wait 8.5", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 4.5",
			"tap OKButton/OK");

		// On to 1811/6/1, the battlethon's month, the month's league match played.
		static readonly string[] ToJune1811 = With(ToMay1811, "wait 4.5", "tap OKButton/OK", "wait 0.5",
			"tap OKButton/OK", "wait 30", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5");

		// Job 33: in month 2 of 1811 the Lancer or Spearman marker is on the map; it opens the event's window, and
		// aiding the Lancer is fought in TKL2 against the Spearman's army. Two warriors lose to its five units, so
		// back in the lobby the event is not completed: the marker stays and no reward is paid.
		[Fact]
		public void The_Lancer_event_is_fought_in_TKL2_and_a_loss_leaves_it_open()
		{
			string output = HostRun.Run(HostRun.NewSave(), With(ToFebruary1811,
				"wait 8.5", "tap LeagueRanking/Exit", "wait 0.5", "tap LeagueAward/OK", "wait 0.5", "tap MonthlyReport/OK",
				"wait 1.5",
				"show", "tap LancerSpearmanButton", "wait 1", "show", "tap Lancer", "wait 2", "show", "wait 30", "show"));
			string[] s = HostRun.Shows(output);
			Assert.DoesNotContain("[exception]", output);
			Assert.Contains("Date/Year: \"1811\"", s[0]);
			Assert.Contains("Date/Month: \"02\"", s[0]);
			Assert.Contains("Money/Gold: \"27750\"", s[0]);
			Assert.Contains("Events/LancerSpearmanButton [sprite]", s[0]);
			Assert.Contains("EventLancer/EventSprite [sprite] ui_events_lvs_bg", s[1]);
			Assert.Contains("EventLancer/Lancer [sprite]", s[1]);
			Assert.Contains("EventLancer/Spearman [sprite]", s[1]);
			Assert.StartsWith("scene: TKL2", s[2]);
			Assert.StartsWith("scene: OptimizedLobby", s[3]);
			Assert.Contains("Money/Gold: \"27750\"", s[3]);
			Assert.Contains("Money/Kurestal: \"571\"", s[3]);
			Assert.Contains("Events/LancerSpearmanButton [sprite]", s[3]);
		}

		// Job 32: in month 6 of 1811 the battlethon icon is on the map; its panel starts the run at match 1; the two
		// warriors lose the first match (five units of 30 points), and back in the lobby the panel shows the loss of
		// a first match: a streak of 0 pays nothing and the best record stays 0 wins.
		[Fact]
		public void A_battlethon_lost_at_the_first_match_pays_by_its_streak_of_zero()
		{
			string output = HostRun.Run(HostRun.NewSave(), With(ToJune1811,
				"show", "tap BattlethonButton", "wait 1", "show", "tap BattlethonEngage", "wait 2", "show", "wait 38", "show",
				"tap Collect", "wait 1", "show"));
			string[] s = HostRun.Shows(output);
			Assert.DoesNotContain("[exception]", output);
			Assert.Contains("Date/Month: \"06\"", s[0]);
			Assert.Contains("BattlethonIcon/BattlethonButton [sprite]", s[0]);
			Assert.Contains("Money/Gold: \"29350\"", s[0]);
			Assert.Contains("Battlethon(Clone)/MatchNumber: \"MATCH 1\"", s[1]);
			Assert.Contains("Battlethon(Clone)/BestRecord: \"BEST RECORD : 0 WIN\"", s[1]);
			Assert.Contains("BattlethonEngage/Label: \"START BATTLETHON\"", s[1]);
			Assert.StartsWith("scene: TKL2", s[2]);
			Assert.StartsWith("scene: OptimizedLobby", s[3]);
			Assert.Contains("Battlethon(Clone)/RightPanel/BattleCount/Value: \"0\"", s[3]);
			Assert.Contains("Battlethon(Clone)/RightPanel/Title: \"Everyone faces a loss once in awhile.\"", s[3]);
			Assert.Contains("Battlethon(Clone)/RightPanel/GoldValue: \"+0\"", s[3]);
			Assert.Contains("Battlethon(Clone)/RightPanel/KurestalValue: \"+0\"", s[3]);
			Assert.Contains("Battlethon(Clone)/BestRecord: \"BEST RECORD : 0 WIN\"", s[3]);
			Assert.Contains("Battlethon(Clone)/LostBar/Collect [sprite]", s[3]);
			Assert.DoesNotContain("Battlethon(Clone)", s[4]);
			Assert.DoesNotContain("BattlethonIcon/BattlethonButton", s[4]);
			Assert.Contains("Money/Gold: \"29350\"", s[4]);
		}

		// Job 16 in year 2: the village lists offer tier-2 classes; a search in May's third week offers the Lancer
		// (UnitEnum.Lancer), which the recruitment list names and rates as the Warrior line's tier-2 class (it threw there
		// while Swordsman had a value no list holds).
		[Fact]
		public void A_village_search_in_year_two_lists_a_lancer()
		{
			string output = HostRun.Run(HostRun.NewSave(), With(ToMay1811, "tap RecruitButton", "wait 1", "tap Village", "tap Village",
				"wait 7", "tap Unit1", "wait 0.5", "show"));
			Assert.DoesNotContain("[exception]", output);
			Assert.Contains("RecruitmentList/UnitProfile/Profile/Class: \"LANCER\"", output);
			Assert.Contains("RecruitmentList/UnitProfile/Profile/Level: \"LV 5\"", output);
		}
	}
}
