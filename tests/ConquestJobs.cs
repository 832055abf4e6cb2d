using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
	// Jobs 26 and 23 of shared/JOBS.md, reached by play: a new game on Hard, the gold booster (job 38) for gold and
	// kurestal, the BATTLE facility tiers, three village recruits levelled to 10 with kurestal and advanced twice, the
	// Village league won, then sieges in the map's order until three settlements are held (the class database) and the
	// city of Gladery (the black market).
	public class ConquestJobs
	{
		static readonly string[] NewGame = { "wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 2", "tap Hard", "wait 1",
			"tap PlayerFlagButton3", "tap Next", "wait 1", "tap Input", "type Lions", "tap Next", "wait 1", "tap Next", "wait 8", "tap OK", "wait 1" };

		static IEnumerable<string> Level(int slot, bool first)
		{
			string[] five = { "tap LevelUp", "tap LevelUp", "tap LevelUp", "tap LevelUp", "wait 1" };
			List<string> c = new List<string> { "tap Unit" + slot + "/UnitSlot", "wait 1" };
			c.AddRange(five);
			c.AddRange(new[] { "tap ClassAdv", "wait 1" });
			if (first) c.Add("tap OK");
			c.AddRange(new[] { "tap RightUpPanel/Button", "wait 1", "tap AdvanceClass", "wait 1", "tap Done", "wait 0.5" });
			c.AddRange(five);
			c.AddRange(new[] { "tap LevelUp", "wait 1", "tap ClassAdv", "wait 1", "tap RightFullPanel/Button", "wait 1", "tap AdvanceClass",
				"wait 1", "tap Done", "wait 0.5", "tap ExitTraining", "wait 1" });
			return c;
		}

		static IEnumerable<string> Siege(string place)
		{
			return new[] { "tap " + place, "wait 0.5", "tap EngageSiege", "wait 25" };
		}

		// Three held settlements (Hilltown Hamlet, Luogh Village, Jainesmire) in month 4.
		static List<string> ThreeHeld()
		{
			List<string> c = new List<string>(NewGame);
			c.AddRange(Enumerable.Repeat("tap GoldBooster", 40));
			c.AddRange(new[] { "wait 1", "tap UpgradeButton", "wait 1", "tap btnUpgradeFacility", "wait 1" });
			for (int i = 1; i <= 4; i++)
				c.AddRange(new[] { "tap btnBattle_" + i, "tap btnBattle_" + i, "wait 0.3" });
			c.AddRange(new[] { "tap UpgradeFacility/Exit", "wait 1" });
			c.AddRange(new[] { "wait 1", "tap RecruitButton", "wait 1", "tap Village", "tap Village", "wait 7", "tap Unit3", "wait 0.5",
				"tap Recruit", "wait 1", "tap TutorialManager/OK", "wait 0.5", "tap Unit1", "wait 0.5", "tap Recruit", "wait 1", "tap Unit2",
				"wait 0.5", "tap Recruit", "wait 1", "tap RecruitmentList/Exit", "wait 0.5" });
			// A levelled unit moves in the lobby row: slot 2 twice reaches both others.
			c.AddRange(Level(1, true));
			c.AddRange(Level(2, false));
			c.AddRange(Level(2, false));
			c.AddRange(Level(3, false));
			// The Village league's matches, sieges from month 3.
			c.AddRange(new[] { "tap Speed3", "wait 60", "tap LeagueAnnouncement/OK", "wait 35", "tap LeagueRanking/Exit", "wait 0.5",
				"tap MonthlyReport/OK", "wait 0.5", "tap TutorialManager/OK", "wait 40", "tap OKButton/OK", "wait 20", "tap OKButton/OK", "wait 30",
				"tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5", "tap TutorialManager/OK", "wait 0.5" });
			c.AddRange(Siege("Hilltown Hamlet"));
			c.AddRange(new[] { "tap OKButton/OK", "wait 0.5" });
			c.AddRange(Siege("Luogh Village"));
			c.AddRange(new[] { "tap OKButton/OK", "wait 30", "tap LeagueRanking/Exit", "wait 0.5", "tap LeagueAward/OK", "wait 0.5",
				"tap MonthlyReport/OK", "wait 0.5", "show" });
			// Luogh Village is besieged when the league ends: defended, then Jainesmire taken.
			c.AddRange(Siege("Luogh Village"));
			c.AddRange(new[] { "show" });
			c.AddRange(Siege("Jainesmire"));
			return c;
		}

		[Fact]
		public void The_class_database_opens_at_three_held_settlements_with_its_grid_percentage_and_card()
		{
			List<string> c = ThreeHeld();
			c.AddRange(new[] { "show", "tap ClassDatabase", "wait 1.5", "show", "tap ClassDB/Exit", "wait 1", "key R", "tap ClassDatabase",
				"wait 1.5", "show", "tap ClassDBCard(Clone)", "wait 1", "show" });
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
		}
		// Seed 2 (with seed 1 the level-10 party loses Tevmont): group 2 held opens Gladery; the city taken, the market's
		// door counts 28 days and opens: gold for crystals, crystals for gold with Golden Scale's FRIENDLY bonus, and a
		// bundle beyond the gold held is refused.
		[Fact]
		public void The_black_market_opens_on_its_schedule_after_a_city_and_trades_both_ways_with_the_faction_bonus()
		{
			List<string> c = ThreeHeld();
			c.AddRange(new[] { "tap ClassDatabase", "wait 1.5", "tap ClassDB/Exit", "wait 1" });
			c.AddRange(Siege("Tevmont"));
			c.AddRange(Siege("Hollorim"));
			c.AddRange(new[] { "tap OKButton/OK", "wait 30", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5" });
			c.AddRange(Siege("Gladery"));
			c.AddRange(new[] { "tap OKButton/OK", "wait 0.5", "tap BlackMarketButton", "wait 1", "show", "wait 30", "tap OKButton/OK", "wait 30",
				"tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5", "wait 20", "tap BlackMarketButton", "wait 2", "show",
				"tap Trade", "wait 2", "show", "tap CrystalForMoney", "wait 1", "tap Trade", "wait 2", "show",
				"tap MoneyForCrystal", "wait 1", "tap Option5", "wait 1", "tap Trade", "wait 2", "show" });
			string output = HostRun.Run(new[] { "--seed", "2" }, HostRun.NewSave(), c.ToArray());
			string[] s = HostRun.Shows(output);
			s = s.Skip(s.Length - 5).ToArray();
			Assert.DoesNotContain("[exception]", output);
			// Gladery held in month 5: the door stays shut.
			Assert.Contains("Gladery/Icon [sprite] map_icon_settlement_city_idle", s[0]);
			Assert.Contains("Date/Month: \"05\"", s[0]);
			Assert.DoesNotContain("BlackMarket/Title", s[0]);
			// Open in month 6: 1200 gold for a crystal.
			Assert.Contains("Date/Month: \"06\"", s[1]);
			Assert.Contains("BlackMarket/Title: \"BAZAAR\"", s[1]);
			Assert.Contains("QuestDetails/QuestReputation: \"FRIENDLY\"", s[1]);
			Assert.Contains("BlackMarket/TradeInValue: \"-1200\"", s[1]);
			Assert.Contains("Money/Gold: \"46110\"", s[1]);
			Assert.Contains("Money/Kurestal: \"987\"", s[1]);
			Assert.Contains("Money/Gold: \"44910\"", s[2]);
			Assert.Contains("Money/Kurestal: \"988\"", s[2]);
			// 2 crystals for 1000 gold and Golden Scale's 10% (two steps at FRIENDLY).
			Assert.Contains("BlackMarket/ReturnBonus: \"+100\"", s[3]);
			Assert.Contains("BonusStar/Star1 [sprite] ui_blackMarket_star_white", s[3]);
			Assert.Contains("Money/Gold: \"46010\"", s[3]);
			Assert.Contains("Money/Kurestal: \"986\"", s[3]);
			// 55000 gold is more than is held: refused.
			Assert.Contains("BlackMarket/TradeInValue: \"-55000\"", s[4]);
			Assert.Contains("Money/Gold: \"46010\"", s[4]);
			Assert.Contains("Money/Kurestal: \"986\"", s[4]);
		}
	}
}
