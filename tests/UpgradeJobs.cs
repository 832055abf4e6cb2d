/*
 * Drives a new Hard game through scripted taps and waits, then checks text snapshots of the screen
 * for facility and class upgrades, currencies, the premium shop and achievements. Each UpgradeJobs
 * test appends its own steps to NewGame, runs them on a fresh save through HostRun.Run and reads
 * the snapshots from HostRun.Shows; s[0], s[1] and so on line up with the script's "show" steps in
 * order. PremiumPurchaseInProcess instead steps EngineHost itself, so it can call Unibiller
 * between taps and read PlayerManager directly.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
	// Jobs 21, 22, 24, 25 and 38 of shared/JOBS.md (26 and the R key: ConquestJobs.cs), from the start, as a player taps them (a new game on Hard, where
	// every lobby feature is open from the first month, after its recruitment tutorial).
	public class UpgradeJobs
	{
		/// <summary>
		/// The opening every UpgradeJobs test shares: start, slot 1, Hard, three Next screens, the
		/// OK after the intro, then HostRun.TutorialSearch, so each test's own steps begin where
		/// that search leaves the game.
		/// </summary>
		static readonly string[] NewGame = new[] { "wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 2", "tap Hard", "wait 1",
			"tap Next", "wait 1", "tap Next", "wait 1", "tap Next", "wait 8", "tap OK", "wait 3" }.Concat(HostRun.TutorialSearch).ToArray();

		static string[] Play(params string[] more)
		{
			// A new save per call keeps one test's purchases out of the next.
			return HostRun.Shows(HostRun.Run(HostRun.NewSave(), NewGame.Concat(more).ToArray()));
		}

		static string[] Booster()
		{
			// Gold only changes on the eighth tap: seven leave 2000, and the eighth makes it 22000
			// and adds 500 kurestal.
			return Enumerable.Repeat("tap GoldBooster", 8).ToArray();
		}

		[Fact]
		public void Facility_upgrade_is_bought_with_gold_raises_max_tp_and_is_refused_without_gold()
		{
			// On an upgrade button the first tap selects the tier for the first show, and the
			// second tap buys it.
			string[] s = Play("tap UpgradeButton", "wait 1", "tap btnUpgradeFacility", "wait 1", "tap btnTraining_1", "wait 0.5", "show",
				"tap btnTraining_1", "wait 1", "show", "tap btnAdmin_1", "tap btnAdmin_1", "wait 1", "show");
			Assert.Contains("Selection/Title: \"TRAIN HARD\"", s[0]);
			Assert.Contains("BuyUpgrade/Cost: \"-1500\"", s[0]);
			Assert.Contains("Money/TP: \"15/15\"", s[0]);
			Assert.Contains("Selection/Upgraded [sprite]", s[1]);
			Assert.Contains("btnTraining_2/icon [sprite] ui_upgfac_upgtier_train2_i", s[1]);
			Assert.Contains("Money/Gold: \"500\"", s[1]);
			// Worked through: 2000 starting gold minus the 1500 cost leaves 500, and max TP goes
			// from 15 to 18.
			Assert.Contains("Money/TP: \"15/18\"", s[1]);
			// 500 gold does not buy the 1500 of Far Reach.
			Assert.Contains("Selection/Title: \"FAR REACH\"", s[2]);
			Assert.Contains("BuyUpgrade [sprite] ui_upgfac_upgfacbtn_unav", s[2]);
			Assert.Contains("Money/Gold: \"500\"", s[2]);
		}

		[Fact]
		public void Gold_booster_on_the_eighth_tap_and_four_admin_tiers_count_U1_with_its_notice()
		{
			List<string> taps = new List<string>(Booster().Take(7));
			taps.AddRange(new[] { "wait 1", "show", "tap GoldBooster", "wait 1", "show" });
			taps.AddRange(Booster());
			taps.AddRange(Booster());
			taps.AddRange(new[] { "wait 1", "tap UpgradeButton", "wait 1", "tap btnUpgradeFacility", "wait 1" });
			// Each admin tier is selected, bought, then given 0.3 s before the next tier is
			// tapped.
			for (int i = 1; i <= 4; i++)
				taps.AddRange(new[] { "tap btnAdmin_" + i, "tap btnAdmin_" + i, "wait 0.3" });
			taps.AddRange(new[] { "wait 0.5", "show" });
			string[] s = Play(taps.ToArray());
			Assert.Contains("Money/Gold: \"2000\"", s[0]);
			Assert.Contains("Money/Gold: \"22000\"", s[1]);
			Assert.Contains("Money/Kurestal: \"500\"", s[1]);
			Assert.Contains("Money/Gold: \"15500\"", s[2]);
			// The notice appears by the snapshot taken 0.5 s after the fourth tier.
			Assert.Contains("AchievementNotification/AchName: \"ADMINISTRATION UPGRADED\"", s[2]);
		}

		[Fact]
		public void Class_upgrade_is_bought_with_kurestal_stays_unpicked_over_the_weekly_saves_and_option_B_is_picked()
		{
			List<string> taps = new List<string>(Booster());
			taps.AddRange(new[] { "wait 1", "tap UpgradeButton", "wait 1", "tap btnUpgradeFacility", "wait 1",
				"tap btnBattle_1", "tap btnBattle_1", "wait 0.5", "tap UpgradeFacility/Exit", "wait 1", "tap UpgradeButton", "wait 1",
				// The unit-upgrades tutorial step that BATTLE_1 starts: its tap gives 10 kurestal and ends the step.
				"tap btnUpgradeUnit", "wait 1", "tap UpgradeButton", "wait 1", "tap btnUpgradeUnit", "wait 1", "tap chkArcher",
				"wait 0.5", "show", "tap Archer/SKILL_1/UpgradeButton", "wait 0.5",
				"tap UpgradeClass/Exit", "wait 0.5", "tap TutorialManager/OK", "wait 15",
				// Week 3's league announcement tapped away before the upgrade panel.
				"tap LeagueAnnouncement/OK", "wait 0.5", "tap UpgradeButton", "wait 1", "tap btnUpgradeUnit", "wait 1", "tap chkArcher",
				"wait 0.5", "show", "tap Archer/SKILL_1/btnB", "wait 0.5", "show" });
			string[] s = Play(taps.ToArray());
			Assert.Contains("TabInfo/ClassTitle: \"SENTRY SPIRE\"", s[0]);
			// This tier costs 10 kurestal and the next one, checked in s[1], costs 20.
			Assert.Contains("Archer/SKILL_1/UpgradeButton/Cost: \"-10\"", s[0]);
			// Two weekly saves later the bought tier is still unpicked (it loaded as option A before).
			Assert.Contains("Date/Week: \"03\"", s[1]);
			// 500 is the booster's 500, plus the 10 from the tutorial step, minus the 10 the
			// SKILL_1 tier cost.
			Assert.Contains("Money/Kurestal: \"500\"", s[1]);
			// Both option backgrounds idle means neither A nor B is picked yet.
			Assert.Contains("Archer/SKILL_1/btnA/Background [sprite] anch_top_bg_idle", s[1]);
			Assert.Contains("Archer/SKILL_1/btnB/Background [sprite] anch_bot_bg_idle", s[1]);
			Assert.Contains("Archer/SKILL_2/UpgradeButton/Cost: \"-20\"", s[1]);
			// After tapping btnB its background turns "on" and the skill panel shows that option.
			Assert.Contains("Archer/SKILL_1/btnB/Background [sprite] anch_bot_bg_on", s[2]);
			Assert.Contains("SkillInfo/Title: \"LONG AIM\"", s[2]);
		}

		[Fact]
		public void Premium_unit_shows_its_store_price_the_purchase_fails_and_restore_grants_nothing()
		{
			// The first show is the Dragoon page, the second the failed purchase, and the third
			// the page after OK and a restore.
			string[] s = Play("tap Premium", "wait 1", "tap PremiumDragoon", "wait 1", "show", "tap BuyNow", "wait 1", "show",
				"tap OK", "wait 0.5", "tap RestorePurchase", "wait 1", "show");
			Assert.Contains("PremiumShop/Name: \"DRAGOON\"", s[0]);
			Assert.Contains("BuyNow/lblBuyNow: \"$2.99\"", s[0]);
			Assert.Contains("PurchaseInProgress/Message: \"Purchase Failed!\"", s[1]);
			Assert.Contains("BuyNow/lblBuyNow: \"$2.99\"", s[2]);
			// A restore that granted the unit would show it as recruited or list it in Details.
			Assert.DoesNotContain("RECRUITED", s[2]);
			Assert.DoesNotContain("Details/Name: \"DRAGOON\"", s[2]);
		}

		[Fact]
		public void Achievements_panel_shows_the_rank_and_the_upgrade_list()
		{
			string[] s = Play("tap AchievementButton", "wait 1", "show", "tap btnList", "wait 0.5", "tap Upgrades", "wait 0.5", "show");
			// A new game starts at rank progress 0 of 50.
			Assert.Contains("SummaryPage/NextRank: \"NEXT RANK 0/50\"", s[0]);
			Assert.Contains("Title: \"ADMINISTRATION UPGRADED\"", s[1]);
			Assert.Contains("Title: \"MASTER OF CLASSES\"", s[1]);
			Assert.Contains("Categories/Upgrades/Background [sprite] ui_achievement_fulllist_categorybtn_selected_optimized", s[1]);
		}
	}
}

namespace Tests
{
	// Job 24 with a bought unit: the only test that runs the engine in this process (its statics are the game's), so it
	// has its own collection. A new game reaches the premium shop; the test's own call marks the Dragoon bought.
	[Collection("Engine in process")]
	public class PremiumPurchaseInProcess
	{
		[Fact]
		public void A_unit_marked_bought_through_the_store_stand_in_is_added_once()
		{
			// A fresh save path and a fixed seed are set before the first scene loads, so the run
			// starts from the same state each time.
			UnityEngine.EngineHost.persistentDataPath = HostRun.NewSave();
			UnityEngine.EngineHost.streamingAssetsPath = System.IO.Path.Combine(System.AppContext.BaseDirectory, "StreamingAssets");
			UnityEngine.EngineHost.SetSeed(1);
			Host.SceneTable.Register();
			UnityEngine.EngineHost.LoadFirstScene(Host.SceneTable.First);
			UnityEngine.EngineHost.Frame();
			// Same opening as NewGame but without the tutorial search, ending on the Dragoon page.
			string[] taps = { "wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 2", "tap Hard", "wait 1", "tap Next", "wait 1",
				"tap Next", "wait 1", "tap Next", "wait 8", "tap OK", "wait 3", "tap Premium", "wait 1", "tap PremiumDragoon", "wait 1" };
			foreach (string t in taps)
			{
				// "wait" parses with the invariant culture so "0.5" reads the same on any machine;
				// a failed tap fails the test with the target's name.
				string[] w = t.Split(' ');
				if (w[0] == "wait") UnityEngine.EngineHost.RunSeconds(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture));
				else Assert.True(UnityEngine.EngineHost.Tap(w[1]), w[1]);
			}
			// The unit list is counted once the Dragoon page is open, just before the purchase is
			// marked.
			int before = PlayerManager.playerUnits.Count;
			Unibiller.MarkPurchasedForTest("Premium_Unit_Dragoon");
			UnityEngine.EngineHost.RunSeconds(1);
			Assert.Equal(before + 1, PlayerManager.playerUnits.Count);
			// The Dragoon is appended, so it sits at index before.
			Assert.Equal("DRAGOON", PlayerManager.playerUnits[before].UnitName);
			// Marking the same product again and restoring must not add a second Dragoon, so the
			// count stays at before + 1.
			Unibiller.MarkPurchasedForTest("Premium_Unit_Dragoon");
			UnityEngine.EngineHost.Tap("RestorePurchase");
			UnityEngine.EngineHost.RunSeconds(1);
			Assert.Equal(before + 1, PlayerManager.playerUnits.Count);
		}
	}
}
