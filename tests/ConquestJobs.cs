using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	// Jobs 26 and 23 of shared/JOBS.md, reached by play: a new game on Hard, the gold booster (job 38) for gold and
	// kurestal, the tutorial's three village recruits, the BATTLE facility tiers and, in the two lobby slots bought
	// with gold, two more from a second village search, all five levelled to 10 with kurestal and advanced twice, the
	// Village league won, then sieges in the map's order until three settlements are held (the class database) and the
	// city of Gladery (the black market).
	public class ConquestJobs
	{
		static readonly string[] NewGame = HostRun.NewHardGame;

		// The advancement screen offers two classes (RightUpPanel, RightDownPanel) or one (RightFullPanel): the tap on
		// the one not shown does nothing.
		static readonly string[] Advance = { "tap ClassAdv", "wait 0.4", "tap RightUpPanel/Button", "tap RightFullPanel/Button", "wait 0.4",
			"tap AdvanceClass", "wait 0.4", "tap Done", "wait 0.4" };

		static IEnumerable<string> Level(int slot)
		{
			List<string> c = new List<string> { "tap Unit" + slot + "/UnitSlot", "wait 0.4" };
			c.AddRange(Enumerable.Repeat("tap LevelUp", 4));
			c.AddRange(Advance);
			c.AddRange(Enumerable.Repeat("tap LevelUp", 5));
			c.AddRange(Advance);
			c.AddRange(new[] { "tap ExitTraining", "wait 0.4" });
			return c;
		}

		static IEnumerable<string> Recruit(int count)
		{
			for (int i = 0; i < count; i++)
				foreach (string s in new[] { "tap Unit1", "wait 0.5", "tap Recruit", "wait 1" })
					yield return s;
		}

		// A second of lobby time before each siege: in a run that engaged Tevmont right after closing the class database,
		// the week ended in the frames between the battle's temp save and the scene load, SaveTklData cleared the temp
		// flag, and the won siege was not applied. Of several places tapped, the one whose siege popup opens is engaged.
		static IEnumerable<string> Siege(params string[] places)
		{
			return new[] { "wait 1" }.Concat(places.Select(p => "tap " + p)).Concat(new[] { "wait 0.5", "tap EngageSiege", "wait 25" });
		}

		// Three held settlements (Hilltown Hamlet, Luogh Village, Jainesmire) in month 4.
		static List<string> ThreeHeld()
		{
			List<string> c = new List<string>(NewGame);
			c.AddRange(Enumerable.Repeat("tap GoldBooster", 56));
			c.AddRange(new[] { "wait 1", "tap RecruitButton", "wait 1", "tap Village", "tap Village", "wait 7", "tap Unit3", "wait 0.5",
				"tap Recruit", "wait 1", "tap TutorialManager/OK", "wait 0.5" });
			c.AddRange(Recruit(2));
			// The days stay stopped under the list after the results step's OK (3.5 seconds): the wait after its Exit gives
			// them that time back, for the dates of the matches and sieges below.
			c.AddRange(new[] { "tap RecruitmentList/Exit", "wait 4.5", "tap UpgradeButton", "wait 1", "tap btnUpgradeFacility", "wait 1" });
			for (int i = 1; i <= 4; i++)
				c.AddRange(new[] { "tap btnBattle_" + i, "tap btnBattle_" + i, "wait 0.3" });
			// Slots 4 and 5 bought (2000 and 4000 gold), the unit-upgrades step closed, the league announcement of week 3 tapped
			// away, and a second village search: two of its village recruits hired.
			c.AddRange(new[] { "tap UpgradeFacility/Exit", "wait 0.5", "tap TutorialManager/OK", "wait 0.5", "tap Unit4/UnitSlot", "wait 1",
				"tap Unit5/UnitSlot", "wait 1.5", "tap LeagueAnnouncement/OK", "wait 0.5", "tap RecruitButton", "wait 1", "tap Village",
				"tap Village", "wait 4" });
			c.AddRange(Recruit(2));
			c.AddRange(new[] { "tap RecruitmentList/Exit", "wait 0.5" });
			// The lobby row is sorted by class, so an advanced unit can move behind the next one (seed 2's archer in slot 4):
			// these slots reach the five with either seed's recruits.
			foreach (int slot in new[] { 1, 2, 3, 4, 4, 5 })
				c.AddRange(Level(slot));
			// The Village league's matches, sieges from month 3.
			c.AddRange(new[] { "tap Speed3", "wait 5", "tap OKButton/OK", "wait 15", "tap LeagueRanking/Exit", "wait 0.5",
				"tap MonthlyReport/OK", "wait 0.5", "tap TutorialManager/OK", "wait 40", "tap OKButton/OK", "wait 20", "tap OKButton/OK", "wait 30",
				"tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5", "tap TutorialManager/OK", "wait 0.5" });
			c.AddRange(Siege("Hilltown Hamlet"));
			c.AddRange(new[] { "tap OKButton/OK", "wait 0.5" });
			c.AddRange(Siege("Luogh Village"));
			c.AddRange(new[] { "tap OKButton/OK", "wait 30", "tap LeagueRanking/Exit", "wait 0.5", "tap LeagueAward/OK", "wait 0.5",
				"tap MonthlyReport/OK", "wait 0.5", "show" });
			// One of the two held villages is besieged when the league ends (Luogh Village with seed 1, Hilltown Hamlet with
			// seed 2; a tap on the other does nothing): defended, the next league's announcement tapped away, then Jainesmire
			// taken.
			c.AddRange(Siege("Hilltown Hamlet", "Luogh Village"));
			c.AddRange(new[] { "show", "tap LeagueAnnouncement/OK" });
			c.AddRange(Siege("Jainesmire"));
			return c;
		}

		// On from three held: the rest of group 2 (Tevmont, Hollorim) and Gladery taken.
		static List<string> GladeryTaken()
		{
			List<string> c = ThreeHeld();
			c.AddRange(new[] { "tap ClassDatabase", "wait 1.5", "tap ClassDB/Exit", "wait 1", "wait 3", "tap OKButton/OK", "wait 15",
				"tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5" });
			// Back from Tevmont, the next match's announcement tapped away before the siege of Hollorim.
			c.AddRange(Siege("Tevmont"));
			c.AddRange(new[] { "tap OKButton/OK" });
			c.AddRange(Siege("Hollorim"));
			c.AddRange(new[] { "tap OKButton/OK", "wait 15", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5" });
			c.AddRange(Siege("Gladery"));
			return c;
		}

		[Fact]
		public void The_class_database_opens_at_three_held_settlements_with_its_grid_percentage_and_card()
		{
			List<string> c = ThreeHeld();
			c.AddRange(new[] { "show", "tap ClassDatabase", "wait 1.5", "show", "tap ClassDB/Exit", "wait 1", "key R", "tap ClassDatabase",
				"wait 1.5", "show", "tap ClassDBCard(Clone)", "wait 1", "show", "tap ClassDBDetail/Exit", "wait 3", "show", "tap ClassDB/Exit",
				"wait 3", "show" });
			string output = HostRun.Run(HostRun.NewSave(), c.ToArray());
			string[] s = HostRun.Shows(output);
			Assert.DoesNotContain("[exception]", output);
			// One held (Luogh Village besieged), then two: the building stays locked.
			Assert.Contains("Map/ClassDatabase/Sprite [sprite] map_icon_settlement_academy_unav", s[0]);
			Assert.Contains("Luogh Village/Icon [sprite] map_icon_settlement_village_siege", s[0]);
			Assert.Contains("Map/ClassDatabase/Sprite [sprite] map_icon_settlement_academy_unav", s[1]);
			// Three held: the building opens, with its tutorial step.
			Assert.Contains("Jainesmire/Icon [sprite] map_icon_settlement_village_idle", s[2]);
			Assert.Contains("Map/ClassDatabase/Sprite [sprite] map_icon_settlement_academy_av", s[2]);
			Assert.Contains("TutorialManager/Text: \"Check out the ", s[2]);
			// The grid: the classes met so far unlocked, the rest locked.
			Assert.Contains("ClassDBCard(Clone)/Enable/ClassName: \"BERSERKER\"", s[3]);
			Assert.DoesNotContain("Enable/ClassName: \"ROGUE\"", s[3]);
			Assert.Contains("ClassDB/Progress/Percent: \"19%\"", s[3]);
			Assert.Contains("ClassDB/Progress/Percent: \"100%\"", s[4]);
			Assert.Contains("ClassDBRightPanel/ClassName: \"KNIGHT'S BONUSES :\"", s[5]);
			Assert.Contains("Stats/Stat3/Value: \"+30%\"", s[5]);
			// The detail's Exit leaves the days stopped under the grid; the grid's Exit lets them run.
			Assert.Equal(HostRun.Date(s[5]), HostRun.Date(s[6]));
			Assert.NotEqual(HostRun.Date(s[6]), HostRun.Date(s[7]));
		}
		// Gladery taken, the market's door stays shut, then opens on its 28-day count and
		// stays open through a battle fought in its window. A trade each way changes gold and crystals by the amounts
		// shown (crystals for gold with Golden Scale's FRIENDLY bonus), and a bundle beyond the gold held is refused.
		// Job 33: Gladery, the first city held, brings the black market's map marker (EventUniqueCharManager) at once; it
		// opens the Golden Scale bazaar. One city is not the two the Ranger needs: his marker stays off (the held city was
		// counted again at each weekly reload and scene load).
		[Fact]
		public void The_first_city_held_brings_the_black_market_marker_and_not_the_ranger()
		{
			List<string> c = GladeryTaken();
			c.AddRange(new[] { "show", "tap OKButton/OK", "tap BlackMarketGoldenScale", "wait 0.5", "show", "tap BlackMarket/Exit",
				"wait 3", "tap OKButton/OK", "wait 15", "tap LeagueRanking/Exit", "wait 0.5", "show" });
			string output = HostRun.Run(new[] { "--seed", "2" }, HostRun.NewSave(), c.ToArray());
			string[] s = HostRun.Shows(output);
			s = s.Skip(s.Length - 3).ToArray();
			Assert.DoesNotContain("[exception]", output);
			Assert.Contains("Gladery/Icon [sprite] map_icon_settlement_city_idle", s[0]);
			Assert.Contains("Map/Events/BlackMarketGoldenScale [sprite]", s[0]);
			Assert.DoesNotContain("UniCharRanger", s[0]);
			Assert.Contains("BlackMarket/Title: \"BAZAAR\"", s[1]);
			Assert.Contains("BlackMarket/QuestDetails/QuestName: \"GOLDEN SCALE\"", s[1]);
			// Weeks on, back from the next league match (a scene load), still no Ranger.
			Assert.Contains("Gladery/Icon [sprite] map_icon_settlement_city_idle", s[2]);
			Assert.DoesNotContain("UniCharRanger", s[2]);
		}

		[Fact]
		public void The_black_market_opens_on_its_schedule_after_a_city_and_trades_both_ways_with_the_faction_bonus()
		{
			List<string> c = GladeryTaken();
			c.AddRange(new[] { "tap OKButton/OK", "wait 0.5", "tap BlackMarketButton", "wait 1", "show",
				"wait 5", "tap OKButton/OK", "wait 15", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5",
				"tap BlackMarketButton", "wait 1", "show",
				"wait 0.5", "tap Kettsford Village", "wait 0.5", "tap EngageSiege", "wait 12",
				"tap OKButton/OK", "wait 0.3", "tap BlackMarketButton", "wait 1", "tap Option5", "wait 0.3", "show",
				"tap Trade", "wait 1", "show", "tap Trade", "wait 1", "show", "tap CrystalForMoney", "wait 0.3", "show", "tap Trade", "wait 1", "show" });
			string output = HostRun.Run(new[] { "--seed", "2" }, HostRun.NewSave(), c.ToArray());
			string[] s = HostRun.Shows(output);
			s = s.Skip(s.Length - 7).ToArray();
			Assert.DoesNotContain("[exception]", output);
			// Gladery held: the door stays shut in that month and two weeks on, and opens four weeks after the capture.
			Assert.Contains("Gladery/Icon [sprite] map_icon_settlement_city_idle", s[0]);
			Assert.DoesNotContain("BlackMarket/Title", s[0]);
			Assert.DoesNotContain("BlackMarket/Title", s[1]);
			Assert.InRange(Week(s[1]) - Week(s[0]), 2, 3);
			// A siege of Kettsford fought inside the open window: back in the lobby, the door is still open.
			Assert.Contains("Kettsford Village/Icon [sprite] map_icon_settlement_village_idle", s[2]);
			Assert.Contains("BlackMarket/Title: \"BAZAAR\"", s[2]);
			Assert.InRange(Week(s[2]) - Week(s[0]), 4, 5);
			// Gold for crystals: the bundle's price paid, its crystals and bonus received.
			Assert.Equal(-Value(s[2], "BlackMarket/TradeInValue"), Value(s[2], "Money/Gold") - Value(s[3], "Money/Gold"));
			Assert.Equal(Value(s[2], "BlackMarket/ReturnValue") + Value(s[2], "BlackMarket/ReturnBonus"),
				Value(s[3], "Money/Kurestal") - Value(s[2], "Money/Kurestal"));
			// The same bundle again costs more gold than is left: refused, nothing changes.
			Assert.True(Value(s[3], "Money/Gold") < -Value(s[3], "BlackMarket/TradeInValue"));
			Assert.Equal(Value(s[3], "Money/Gold"), Value(s[4], "Money/Gold"));
			Assert.Equal(Value(s[3], "Money/Kurestal"), Value(s[4], "Money/Kurestal"));
			// Crystals for gold, with Golden Scale's bonus at FRIENDLY (one star lit).
			Assert.Contains("QuestDetails/QuestReputation: \"FRIENDLY\"", s[5]);
			Assert.Contains("BonusStar/Star1 [sprite] ui_blackMarket_star_white", s[5]);
			Assert.True(Value(s[5], "BlackMarket/ReturnBonus") > 0);
			Assert.Equal(-Value(s[5], "BlackMarket/TradeInValue"), Value(s[5], "Money/Kurestal") - Value(s[6], "Money/Kurestal"));
			Assert.Equal(Value(s[5], "BlackMarket/ReturnValue") + Value(s[5], "BlackMarket/ReturnBonus"),
				Value(s[6], "Money/Gold") - Value(s[5], "Money/Gold"));
		}

		// A label's number, e.g. "-1200" or "+100", read from a show.
		static int Value(string show, string path)
		{
			Match m = Regex.Match(show, Regex.Escape(path) + ": \"([-+]?\\d+)\"");
			Assert.True(m.Success, path + " not shown");
			return int.Parse(m.Groups[1].Value);
		}

		// The date bar's month and week as a count of weeks (four to a month).
		static int Week(string show)
		{
			return Value(show, "Date/Month") * 4 + Value(show, "Date/Week");
		}
	}
}
