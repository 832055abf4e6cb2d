using System.Linq;
using Xunit;

namespace Tests
{
	// Jobs 33, 32, 31 and 35 of shared/JOBS.md with a strong party built by play (tests/BattleRunPlay.cs): five
	// level-10 units of the third class tier with the BATTLE facility tiers and the Warrior and Archer class upgrades.
	// It wins every league match, so the Village and City leagues are passed by October 1810, the Capital league by
	// February 1811 and the King's league by September 1811.
	public class BattleRunTests
	{
		static string[] Play(params string[][] parts)
		{
			string output = HostRun.Run(HostRun.NewSave(), parts.SelectMany(p => p).ToArray());
			Assert.DoesNotContain("[exception]", output);
			return HostRun.Shows(output);
		}

		// The King's league match of June 1811, which the last tap of ToJune1811 starts, won and its popups closed (another
		// tap on TO BATTLE while the curtain closes would queue the general's five units a second time).
		static readonly string[] KingsMatch = { "wait 35", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5" };

		// Job 33: aiding the Lancer is won in TKL2; back in the lobby the event is completed (TempEventLancerCompleted):
		// EventLancerManager pays 2000 gold and 10 kurestal and hides the event's marker; the unique Lancer's notice
		// follows.
		[Fact]
		public void The_Lancer_event_won_in_TKL2_is_completed_and_pays_its_reward()
		{
			string[] s = Play(BattleRunPlay.ToFebruary1811, new[] { "tap OKButton/OK", "wait 35", "tap LeagueRanking/Exit", "wait 0.5",
				"tap LeagueAward/OK", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5", "show", "tap LancerSpearmanButton", "wait 1",
				"tap Lancer", "wait 2", "show", "wait 38", "show" });
			Assert.Contains("Date/Month: \"02\"", s[0]);
			Assert.Contains("Money/Gold: \"121850\"", s[0]);
			Assert.Contains("Money/Kurestal: \"821\"", s[0]);
			Assert.Contains("Events/LancerSpearmanButton [sprite]", s[0]);
			Assert.StartsWith("scene: TKL2", s[1]);
			Assert.StartsWith("scene: OptimizedLobby", s[2]);
			Assert.Contains("Money/Gold: \"123850\"", s[2]);
			Assert.Contains("Money/Kurestal: \"831\"", s[2]);
			Assert.DoesNotContain("Events/LancerSpearmanButton", s[2]);
			Assert.Contains("Events/UniCharLancer [sprite]", s[2]);
		}

		// Job 33: the King's challenge of February 1812 (after the King's league) won in TKL2; back in the lobby
		// (TempEventKingCompleted) the game is in endless mode and the King's window shows its after-battle step;
		// Continue opens the end-game panel, whose rating counts up (GoldTweeningManager) to its rank and the helmet;
		// closing it records the result as shown and opens the seventh dungeon (DungeonInit). The game loaded again
		// from the same save stays in endless mode without the King's window.
		[Fact]
		public void The_Kings_challenge_won_ends_the_game_with_its_rating_and_endless_mode()
		{
			string save = HostRun.NewSave();
			string output = HostRun.Run(save, new[] { BattleRunPlay.ToFebruary1811, BattleRunPlay.ToJune1811, BattleRunPlay.ToFebruary1812,
				new[] { "show", "tap KingsFight", "wait 1", "show", "tap ProceedKing", "wait 3", "show", "wait 40", "show",
				"tap Continue", "wait 4", "show", "tap EndGame/Close", "wait 1", "show", "wait 2", "quit" } }.SelectMany(p => p).ToArray());
			Assert.DoesNotContain("[exception]", output);
			string[] s = HostRun.Shows(output);
			Assert.Contains("Date/Year: \"1812\"", s[0]);
			Assert.Contains("Date/NextLeagueTop: \"CHALLENGE\"", s[0]);
			Assert.Contains("Dungeon7/Icon [sprite] map_icon_dungeons_catacombs_u", s[0]);
			Assert.Contains("KingNotification/BeforeBattle/ProceedKing [sprite]", s[1]);
			Assert.StartsWith("scene: TKL2", s[2]);
			Assert.StartsWith("scene: OptimizedLobby", s[3]);
			Assert.Contains("Date/NextLeagueTop: \"ENDLESS\"", s[3]);
			Assert.Contains("KingNotification/AfterBattle/Continue [sprite]", s[3]);
			Assert.DoesNotContain("KingNotification", s[4]);
			Assert.Contains("EndGame/Rating: \"1694\"", s[4]);
			Assert.Contains("EndGame/Rank [sprite] ui_endgame_rank_d", s[4]);
			Assert.Contains("EndGame/HelmetRadial [sprite]", s[4]);
			Assert.DoesNotContain("EndGame/", s[5]);
			Assert.Contains("Dungeon7/Icon [sprite] map_icon_dungeons_catacombs_i", s[5]);

			output = HostRun.Run(save, "wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 8", "show");
			Assert.DoesNotContain("[exception]", output);
			s = HostRun.Shows(output);
			Assert.Contains("Date/NextLeagueTop: \"ENDLESS\"", s[0]);
			Assert.DoesNotContain("KingNotification", s[0]);
			Assert.DoesNotContain("EndGame/", s[0]);
			Assert.Contains("Dungeon7/Icon [sprite] map_icon_dungeons_catacombs_i", s[0]);
		}

		// Job 32: the party sent alone as one level-10 berserker (unit management) wins six battlethon matches, each return
		// showing the next match, and loses the seventh; the panel pays by the streak of 6 (100 + 100 x 21 gold,
		// 1 + 0.2 x 21 kurestal) and keeps the best record of 6 wins.
		[Fact]
		public void A_battlethon_streak_of_six_is_paid_after_the_loss_and_kept_as_the_best_record()
		{
			string[] engage = { "tap BattlethonEngage", "wait 30", "show" };
			string[] s = Play(BattleRunPlay.ToFebruary1811, BattleRunPlay.ToJune1811, KingsMatch, new[] { "tap ManageUnitButton", "wait 1",
				"tap ToBattle#1", "wait 0.3", "tap ToBattle#3", "wait 0.3", "tap ToBattle#4", "wait 0.3", "tap ToBattle#5", "wait 0.3",
				"tap UnitManagement/Exit", "wait 1", "tap BattlethonButton", "wait 1", "show" },
				Enumerable.Repeat(engage, 7).SelectMany(e => e).ToArray(), new[] { "tap Collect", "wait 1", "show" });
			Assert.Contains("Unit2/Details/Name: \"Empty\"", s[0]);
			Assert.Contains("Money/Gold: \"127850\"", s[0]);
			Assert.Contains("Money/Kurestal: \"835\"", s[0]);
			Assert.Contains("Battlethon(Clone)/MatchNumber: \"MATCH 1\"", s[0]);
			Assert.Contains("Battlethon(Clone)/BestRecord: \"BEST RECORD : 0 WIN\"", s[0]);
			for (int i = 1; i <= 6; i++)
				Assert.Contains("Battlethon(Clone)/MatchNumber: \"MATCH " + (i + 1) + "\"", s[i]);
			Assert.Contains("Battlethon(Clone)/RightPanel/BattleCount/Value: \"6\"", s[7]);
			Assert.Contains("Battlethon(Clone)/RightPanel/GoldValue: \"+2200\"", s[7]);
			Assert.Contains("Battlethon(Clone)/RightPanel/KurestalValue: \"+5\"", s[7]);
			Assert.Contains("Battlethon(Clone)/BestRecord: \"BEST RECORD : 6 WINS\"", s[7]);
			Assert.Contains("Money/Gold: \"130050\"", s[7]);
			Assert.Contains("Money/Kurestal: \"840\"", s[7]);
			Assert.DoesNotContain("Battlethon(Clone)", s[8]);
		}

		// Job 31: Dungeon1 opened after two leagues passed (its panel hidden until opened, the top bar's NEXT LEAGUE kept
		// while a match is declared); its first room is fought from the panel (Explore, Fight) and won; back in the lobby
		// DungeonManager pays the room (1000 gold, 5 kurestal) and the panel shows room 1 explored and room 2 next. The two
		// other rooms won, the dungeon is conquered: DungeonAchListener counts D1, its notice shows, and the achievements
		// panel lists its medal, lit, among the recent ones (once the King's league match announced meanwhile, which shows
		// when the panel closes, is tapped away).
		[Fact]
		public void A_dungeon_room_won_pays_its_reward_and_moves_on_to_the_next_room_and_the_cleared_dungeon_lights_its_medal()
		{
			string[] s = Play(BattleRunPlay.ToFebruary1811, BattleRunPlay.ToJune1811, KingsMatch, new[] { "show", "tap Dungeon1", "wait 1",
				"show", "tap Explore", "wait 1", "show", "tap Fight", "wait 3", "show", "wait 37", "show", "tap Fight", "wait 40", "tap Fight",
				"wait 13.5", "show", "tap CloseDungeon", "wait 1", "tap OKButton/OK", "wait 0.5", "tap AchievementButton", "wait 1", "show" });
			Assert.DoesNotContain("DungeonPanel(Clone)", s[0]);
			Assert.DoesNotContain("Panels/ClassAdv/", s[0]);
			Assert.Contains("Date/NextLeagueTop: \"NEXT LEAGUE\"", s[0]);
			Assert.Contains("InitPanel/Title: \"CHAOS CAVERNS\"", s[1]);
			Assert.Contains("InitPanel/Explore/Label: \"EXPLORE\"", s[1]);
			Assert.Contains("ExploringPanel/MatchTitle: \"BATTLE 1\"", s[2]);
			Assert.Contains("ExploringPanel/GoldValue: \"+1000\"", s[2]);
			Assert.Contains("ExploringPanel/KurestalValue: \"+5\"", s[2]);
			Assert.Contains("Money/Gold: \"127850\"", s[2]);
			Assert.StartsWith("scene: TKL2", s[3]);
			Assert.StartsWith("scene: OptimizedLobby", s[4]);
			Assert.Contains("ThreeRoom/Room1/RoomState [sprite] ui_dungeon_staging_levelchoose_explored", s[4]);
			Assert.Contains("ThreeRoom/Room2/Graphic [sprite] ui_dungeon_staging_levelchoose_3selection_active", s[4]);
			Assert.Contains("ExploringPanel/MatchTitle: \"BATTLE 2\"", s[4]);
			Assert.Contains("Money/Gold: \"128850\"", s[4]);
			Assert.Contains("Money/Kurestal: \"840\"", s[4]);
			Assert.Contains("InitPanel/Conquered: \"CONQUERED\"", s[5]);
			Assert.Contains("AchievementNotification/AchName: \"DUNGEON 1 CLEARED\"", s[5]);
			Assert.Contains("SummaryPage/Recent1/Medal [sprite] ui_achievements_medals_dungeon_01_bg\n", s[6]);
			Assert.Contains("SummaryPage/Recent1/Name: \"DUNGEON 1 CLEARED\"", s[6]);
		}

		// Job 35: after the won Village league (league > 1) the September 1810 monthly report offers Rate us; its button
		// opens the store through OpenURL (the market link, then the web page when the game is not left within a
		// second, as RateUsManager has it) and thanks.
		[Fact]
		public void Rate_us_is_offered_after_a_won_league_and_opens_the_store_address()
		{
			string[] play = BattleRunPlay.ToFebruary1811.TakeWhile(c => c != "tap RateUs/Rate/NoThanks").ToArray();
			string output = HostRun.Run(HostRun.NewSave(), play.Concat(new[] { "show", "tap RateUsButton", "wait 1.5", "show" }).ToArray());
			string[] s = HostRun.Shows(output);
			Assert.DoesNotContain("[exception]", output);
			Assert.Contains("Date/Month: \"09\"", s[0]);
			Assert.Contains("RateUs/Message: \"Please help support our indie team with", s[0]);
			Assert.Contains("RateUs/Rate/RateUsButton [sprite]", s[0]);
			Assert.Contains("[open-url] market://details?id=", output);
			Assert.Contains("[open-url] https://play.google.com/store/apps/details?id=", output);
			Assert.Contains("RateUs/Message: \"Thanks for Rating!\"", s[1]);
			Assert.Contains("RateUs/Done/RateUsClose [sprite]", s[1]);
			// The store app taken up (the game left at once): the web page is not opened as well.
			output = HostRun.Run(HostRun.NewSave(), play.Concat(new[] { "tap RateUsButton", "focus off", "wait 1.5", "focus on", "wait 1.5" }).ToArray());
			Assert.Contains("[open-url] market://details?id=", output);
			Assert.DoesNotContain("[open-url] https://play.google.com", output);
		}
	}
}
