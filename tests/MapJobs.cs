using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	// Jobs 15, 27, 29, 31, 33, 34, 35 and 37 of shared/JOBS.md (the map area), from the start, as a player drives them.
	public class MapJobs
	{
		static readonly string[] NewGame =
		{
			"wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 1", "tap Normal", "wait 1",
			"tap PlayerFlagButton3", "tap FlagCustomizePanel/Next", "wait 1", "tap NameCustomizePanel/Next", "wait 1",
			"tap CustomConfirmPanel/Next", "wait 8",
		};

		static string[] With(params string[] more)
		{
			string[] all = new string[NewGame.Length + more.Length];
			NewGame.CopyTo(all, 0);
			more.CopyTo(all, NewGame.Length);
			return all;
		}

		static readonly string[] Continue = { "wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 10" };

		static string Saved(string save, string key)
		{
			Match m = Regex.Match(File.ReadAllText(Path.Combine(save, "PlayerPrefs.txt")), "\t" + key + "\\d*\t([^\n]*)");
			return m.Success ? m.Groups[1].Value : null;
		}

		[Fact]
		public void A_dragged_map_keeps_its_place_when_the_slot_is_continued()
		{
			string save = HostRun.NewSave();
			string output = HostRun.Run(save, With("tap TutorialManager/OK", "wait 1", "press Map", "drag 50 -30", "drag 50 -30",
				"release", "wait 8"));
			Assert.DoesNotContain("[exception]", output);
			Assert.Equal("0.278/-0.167/0.000", Saved(save, "MapLocation"));
			// Continued, the map starts where it was left; the next weekly save writes that place again.
			output = HostRun.Run(save, Continue);
			Assert.DoesNotContain("[exception]", output);
			Assert.Equal("0.278/-0.167/0.000", Saved(save, "MapLocation"));
		}

		[Fact]
		public void The_league_announcement_pages_through_the_next_match_and_the_ranking()
		{
			string output = HostRun.Run(HostRun.NewSave(), With("tap TutorialManager/OK", "tap Speed3", "wait 10", "show",
				"tap LeagueAnnouncement/OK", "wait 1", "tap NextLeague", "wait 1", "show", "tap NextLeagueAnmt", "wait 1", "show",
				"tap NextLeagueAnmt", "wait 1", "show", "tap PreviousLeagueAnmt", "wait 1", "show",
				"tap LeagueAnnouncement/BottomBar/Exit", "wait 1", "show"));
			Assert.DoesNotContain("[exception]", output);
			Assert.DoesNotContain("no such object", output);
			string[] s = HostRun.Shows(output);
			// Week 3 of the first month: the village league is announced for 1810/2/1/1.
			Assert.Contains("LeagueInfo/LeagueTitle: \"LEAGUE ANNOUNCEMENT\"", s[0]);
			Assert.Contains("LeagueInfo/Month: \"M 02\"", s[0]);
			Assert.Contains("Reward1/Gold: \"2000\"", s[0]);
			Assert.Contains("Date/Week: \"03\"", s[0]);
			// From the top bar: page 1 of 3 with its bottom bar.
			Assert.Contains("LeagueAnnouncement/BottomBar/NextLeagueAnmt", s[1]);
			Assert.Contains("Reward1/Gold: \"2000\"", s[1]);
			// Page 2: the next match; its own OK and exit stay hidden inside the pages.
			Assert.Contains("Announcement/Enemy/Rank: \"RANK: 1\"", s[2]);
			Assert.Contains("Announcement/Player/General: \"TALTEVIO\"", s[2]);
			Assert.DoesNotContain("ExitAnnouncement", s[2]);
			Assert.DoesNotContain("LeagueInfo/", s[2]);
			// Page 3: the ranking, the player fourth of four.
			Assert.Contains("LeagueRanking/Row1/Name: \"OSMON\"", s[3]);
			Assert.Contains("LeagueRanking/Row4/Name: \"TALTEVIO\"", s[3]);
			Assert.Contains("LeagueRanking/Row4/Rating: \"1000\"", s[3]);
			Assert.DoesNotContain("Panels/Announcement/", s[3]);
			// Back to page 2, then the exit closes all.
			Assert.Contains("Announcement/Enemy/Rank: \"RANK: 1\"", s[4]);
			Assert.DoesNotContain("LeagueRanking/", s[4]);
			Assert.DoesNotContain("Panels/League", s[5]);
			Assert.DoesNotContain("Panels/Announcement/", s[5]);
		}

		[Fact]
		public void A_locked_dungeon_tells_how_it_unlocks_while_pressed()
		{
			string output = HostRun.Run(HostRun.NewSave(), With("tap TutorialManager/OK", "wait 1", "press Dungeon1", "show", "release",
				"show", "press Dungeon2", "show", "release"));
			Assert.DoesNotContain("[exception]", output);
			string[] s = HostRun.Shows(output);
			Assert.Contains("Dungeons/Dungeon1/Icon [sprite] map_icon_dungeons_caverns_u", s[0]);
			Assert.Contains("ToolTip/Label: \"[FFCC00]CHAOS CAVERNS[-]\nTo unlock: participate in two leagues.\"", s[0]);
			Assert.DoesNotContain("ToolTip/Label", s[1]);
			// Normal difficulty: the second dungeon is only for the harder modes.
			Assert.Contains("This dungeon is only available\nin [FFCC00]Hard[-] and [FF303C]Insane Mode[-].", s[2]);
		}

		[Fact]
		public void A_new_games_first_tutorial_step_shows_once_and_closes_on_OK()
		{
			string save = HostRun.NewSave();
			string output = HostRun.Run(save, With("show", "tap TutorialManager/OK", "wait 8", "show"));
			Assert.DoesNotContain("[exception]", output);
			string[] s = HostRun.Shows(output);
			Assert.Contains("TutorialManager/Text: \"Welcome to the league, aspiring soul!", s[s.Length - 2]);
			Assert.Contains("Date/Week: \"01\"", s[s.Length - 2]);
			// Closed, the days run again.
			Assert.DoesNotContain("TutorialManager/", s[s.Length - 1]);
			Assert.DoesNotContain("Date/Week: \"01\"", s[s.Length - 1]);
			// The slot continued: the step is not shown again.
			output = HostRun.Run(save, "wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 10", "show");
			s = HostRun.Shows(output);
			Assert.StartsWith("scene: OptimizedLobby", s[s.Length - 1]);
			Assert.DoesNotContain("TutorialManager/", s[s.Length - 1]);
		}

		[Fact]
		public void The_quest_board_opens_after_the_first_match_pages_a_faction_and_refuses_near_the_next_match()
		{
			// The earliest date the board opens: 1810/2/1/1, the day of the first league match (played here, lost).
			string output = HostRun.Run(HostRun.NewSave(), With("tap TutorialManager/OK", "tap Speed3", "wait 10",
				"tap LeagueAnnouncement/OK", "wait 5", "tap OKButton/OK", "wait 30", "tap LeagueRanking/OK", "wait 1",
				"tap MonthlyReport/OK", "wait 1", "tap TutorialManager/OK", "tap QuestButton", "wait 1", "show",
				"tap GoldenScale", "wait 1", "show", "tap Next", "wait 1", "show", "tap Previous", "wait 1", "show",
				"tap Back", "wait 1", "show", "tap Quest/Exit", "wait 6", "tap ExitAnnouncement", "wait 3", "tap QuestButton",
				"wait 1", "tap GoldenScale", "wait 1", "show"));
			Assert.DoesNotContain("[exception]", output);
			string[] s = HostRun.Shows(output);
			Assert.Contains("Date/Month: \"02\"", s[0]);
			Assert.Contains("Quest/RoyalContingent/Info/Reputation [sprite] ui_quest_questselection_reputation_friendly", s[0]);
			Assert.Contains("Quest/RoyalContingent/Info/OpenQuests: \"1\"", s[0]);
			Assert.Contains("Quest/GoldenScale/Info/OpenQuests: \"3\"", s[0]);
			Assert.Contains("Quest/BladesOfGlory/Background [sprite] ui_quest_questselection_faction_locked_bog", s[0]);
			Assert.Contains("Quest/ShadowCorps/Background [sprite] ui_quest_questselection_faction_locked_sc", s[0]);
			Assert.DoesNotContain("BladesOfGlory/Info", s[0]);
			// The Golden Scales' three quests, page by page, with 28 days to the next match: engage is open.
			Assert.Contains("QuestSelection/FactionName: \"GOLDEN SCALES\"", s[1]);
			Assert.Contains("QuestSelection/General: \"LOST GOODS\"", s[1]);
			Assert.Contains("QuestSelection/Time: \"3 DAYS\"", s[1]);
			Assert.DoesNotContain("DisableQuest", s[1]);
			Assert.Contains("QuestSelection/General: \"A TRADER'S LIFE\"", s[2]);
			Assert.Contains("QuestSelection/General: \"LOST GOODS\"", s[3]);
			Assert.DoesNotContain("QuestSelection/", s[4]);
			Assert.Contains("Quest/GoldenScale/Info/OpenQuests: \"3\"", s[4]);
			// Four days before the second match a three-day quest is refused.
			Assert.Matches("Date/NextLeague: \"[1-4] Days\"", s[5]);
			Assert.Contains("QuestSelection/DisableQuest/DisableMsg: \"There aren't many days left till your next league battle.", s[5]);
		}

		// Two league matches played (lost) and their reports closed: 1810/3/1/1, the month the settlements open.
		static readonly string[] ToMarch =
		{
			"tap TutorialManager/OK", "tap Speed3", "wait 10", "tap LeagueAnnouncement/OK", "wait 5", "tap OKButton/OK", "wait 30",
			"tap LeagueRanking/OK", "wait 1", "tap MonthlyReport/OK", "wait 1", "tap TutorialManager/OK", "wait 6", "tap ExitAnnouncement",
			"wait 1", "tap TutorialManager/OK", "wait 5", "tap OKButton/OK", "wait 30", "tap LeagueRanking/OK", "wait 1",
			"tap MonthlyReport/OK", "wait 1",
		};

		[Fact]
		public void A_settlements_siege_popup_shows_its_values_and_shuts_engage_near_the_next_match()
		{
			string[] more = { "wait 1", "tap Hilltown Hamlet", "wait 1", "show", "tap CloseSiege", "wait 2",
				"tap ExitAnnouncement", "wait 3", "tap Hilltown Hamlet", "wait 1", "tap EngageSiege", "wait 3", "show" };
			string[] all = With(ToMarch);
			string output = HostRun.Run(HostRun.NewSave(), System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(all, more)));
			Assert.DoesNotContain("[exception]", output);
			string[] s = HostRun.Shows(output);
			Assert.Contains("Date/Month: \"03\"", s[0]);
			Assert.Contains("Siege/Header Label: \"FOR GLORY!\"", s[0]);
			Assert.Contains("Siege/SiegeTitleValue: \"HILLTOWN HAMLET\"", s[0]);
			Assert.Contains("Siege/DifficultyValue: \"1\"", s[0]);
			Assert.Contains("Siege/RoleValue: \"ATTACKER\"", s[0]);
			Assert.Contains("Siege/SiegeCostValue: \"-100\"", s[0]);
			Assert.Contains("Siege/TimeRequiredValue: \"3 DAYS\"", s[0]);
			Assert.Contains("Siege/MoneyValue: \"+100\"", s[0]);
			Assert.Contains("Siege/Difficulty/Star1 [sprite] ui_quest_questinfo_info_diff_star_on", s[0]);
			Assert.DoesNotContain("DisableSiege", s[0]);
			// A few days before the next match the popup says why, and engage does not start a battle.
			Assert.Matches("Date/NextLeague: \"[1-4] Days?\"", s[1]);
			Assert.StartsWith("scene: OptimizedLobby", s[1]);
			Assert.Contains("Siege/DisableSiege/DisableMsg: \"There aren't many days left till your next league battle.\"", s[1]);
		}

		// Job 34, the steps of the first months: each shows when its trigger fires, ends when the player does what it points
		// at (or on OK), and is not shown again, also not in the continued slot. The first step's OK leads into the
		// recruitment tutorial (tutorial mode until its search); the unit-upgrades step, whose button opens no panel, leaves
		// the lobby tappable and the days running.
		[Fact]
		public void The_first_months_tutorial_steps_show_at_their_triggers_end_on_their_buttons_and_are_kept_as_shown()
		{
			string save = HostRun.NewSave();
			System.Collections.Generic.List<string> all = new System.Collections.Generic.List<string>(With(ToMarch));
			string[] recruitment = { "tap RecruitButton", "wait 1.5", "show", "tap Village", "tap Village", "wait 1", "show",
				"tap TutorialManager/OK", "wait 5.5", "show", "tap TutorialManager/OK", "wait 9", "show", "tap RecruitmentList/Exit", "wait 0.5" };
			all.InsertRange(NewGame.Length + 1, recruitment);
			// A show before the quest step's OK.
			all.Insert(all.IndexOf("tap TutorialManager/OK", NewGame.Length + 1 + recruitment.Length), "show");
			all.AddRange(new[] { "show", "tap Luogh Village", "wait 1", "show", "tap CloseSiege", "wait 1", "wait 6", "tap ExitAnnouncement",
				"wait 5", "tap OKButton/OK", "wait 30", "tap LeagueRanking/OK", "wait 1", "tap LeagueAward/OK", "wait 1", "tap MonthlyReport/OK",
				"wait 1", "show", "tap AchievementButton", "wait 0.5", "show", "tap AchievementsPanel/Exit", "wait 0.5", "show",
				"tap UpgradeButton", "wait 0.5", "tap btnUpgradeFacility", "wait 0.5", "show", "tap btnBattle_1", "tap btnBattle_1", "wait 0.5",
				"tap UpgradeFacility/Exit", "wait 0.5", "show", "tap UpgradeButton", "wait 0.5", "tap btnUpgradeUnit", "wait 2", "show",
				"wait 7", "show" });
			string output = HostRun.Run(save, all.ToArray());
			Assert.DoesNotContain("[exception]", output);
			Assert.DoesNotContain("[error]", output);
			string[] s = HostRun.Shows(output);
			// The search's window points at a place; the search shows the progress step; the list comes with the results
			// step and its pointer, which goes with the step's OK.
			Assert.Contains("Recruitment/TutorialPointer [sprite]", s[0]);
			Assert.Contains("TutorialManager/Text: \"It takes awhile for the recruitment results", s[1]);
			Assert.Contains("RecruitmentList/TutorialPointerParent/TutorialPointerRecResult [sprite]", s[2]);
			Assert.Contains("TutorialManager/Text: \"The recruitment results are in.", s[2]);
			Assert.Contains("RecruitmentList/Place: \"VILLAGE\"", s[3]);
			Assert.DoesNotContain("TutorialPointerRecResult", s[3]);
			Assert.DoesNotContain("TutorialManager/", s[3]);
			// The step's OK leaves the days stopped under the open list.
			System.Func<string, int> week = show => int.Parse(Regex.Match(show, "Date/Week: \"(\\d+)\"").Groups[1].Value);
			Assert.Equal(week(s[2]), week(s[3]));
			s = s.Skip(4).ToArray();
			// Month 2, after its report: the quest step.
			Assert.Contains("Date/Month: \"02\"", s[0]);
			Assert.Contains("TutorialManager/Text: \"Since you have time before the next match", s[0]);
			// Month 3, after its report: the conquer step, while the villages are open to sieges.
			Assert.Contains("Date/Month: \"03\"", s[1]);
			Assert.Contains("TutorialManager/Text: \"Having more territories", s[1]);
			Assert.Contains("Group1/Luogh Village/Icon [sprite] map_icon_settlement_village_av", s[1]);
			// Tapping a settlement, as the step says, ends it and opens the siege.
			Assert.DoesNotContain("TutorialManager/", s[2]);
			Assert.Contains("Siege/SiegeTitleValue: \"LUOGH VILLAGE\"", s[2]);
			// Month 4, after the season's report: the Hall of Fame step; the achievements button ends it and opens the panel.
			Assert.Contains("Date/Month: \"04\"", s[3]);
			Assert.Contains("TutorialManager/Text: \"The [FF6600]Hall Of Fame[-] records", s[3]);
			Assert.DoesNotContain("TutorialManager/", s[4]);
			Assert.Contains("AchievementsPanel/Pages/SummaryPage/Title: \"HAMLET HERO\"", s[4]);
			// The panel closed: the facilities step; the upgrade button and its facilities tab end it.
			Assert.Contains("TutorialManager/Text: \"For a stronger and more versatile army", s[5]);
			Assert.DoesNotContain("TutorialManager/", s[6]);
			Assert.Contains("UpgradeFacility/btnBattle_1", s[6]);
			// BATTLE_1 bought and the facilities closed: the unit-upgrades step; its button gives 10 kurestal and ends it,
			// and the lobby is tappable again with the days running.
			Assert.Contains("TutorialManager/Text: \"[FF6600]Unit upgrades[-] have been unlocked", s[7]);
			Assert.Contains("Money/Kurestal: \"10\"", s[7]);
			Assert.DoesNotContain("TutorialManager/", s[8]);
			Assert.Contains("Money/Kurestal: \"20\"", s[8]);
			Assert.DoesNotContain("BlockInput1", s[8]);
			Assert.Equal(week(s[8]) + 1, week(s[9]));
			// Continued: every step shown so far is kept as shown; none comes back.
			output = HostRun.Run(save, "wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 10", "show", "tap Speed3", "wait 20", "show");
			Assert.DoesNotContain("[exception]", output);
			s = HostRun.Shows(output);
			Assert.StartsWith("scene: OptimizedLobby", s[s.Length - 2]);
			Assert.DoesNotContain("TutorialManager/", s[s.Length - 2]);
			Assert.DoesNotContain("TutorialManager/", s[s.Length - 1]);
			foreach (string step in new[] { "Quest", "Siege", "Achievement", "UpFacilities", "UpClass" })
				Assert.Equal("1", Saved(save, "TutorialShown" + step));
		}

		// Months pass at the top speed, each match played (and lost) and each popup tapped through, n times.
		static System.Collections.Generic.List<string> Months(int n)
		{
			System.Collections.Generic.List<string> all = new System.Collections.Generic.List<string>(With("tap TutorialManager/OK", "tap Speed3"));
			for (int i = 0; i < n; i++)
				all.AddRange(new[] { "wait 3", "tap TutorialManager/OK", "tap MonthlyReport/OK", "tap LeagueAnnouncement/OK",
					"tap OKButton/OK", "wait 1", "tap LeagueRanking/OK", "tap LeagueAward/OK", "tap ExitAnnouncement" });
			return all;
		}

		// Job 33: on Hard (every feature open from the start) the gold booster lifts the gold over 100000 and the Thief's
		// marker shows (EventUniqueCharManager); its notice names the city; with ADMIN_2 bought a city search offers her
		// first (RecruitmentControl id 26, unique, level 5); recruited, her salary is paid, she takes a lobby slot (a fourth is
		// bought for her) and her marker leaves the map.
		[Fact]
		public void The_thief_shows_over_100000_gold_and_is_recruited_from_a_city_search()
		{
			System.Collections.Generic.List<string> all = new System.Collections.Generic.List<string>(HostRun.NewHardGame);
			all.AddRange(System.Linq.Enumerable.Repeat("tap GoldBooster", 48));
			// The tutorial's village search; its three recruits are hired.
			all.AddRange(new[] { "tap RecruitButton", "wait 1", "tap Village", "tap Village", "wait 1", "tap TutorialManager/OK",
				"wait 1", "tap UpgradeButton", "wait 0.5", "tap btnUpgradeFacility", "wait 0.5", "tap btnAdmin_1",
				"tap btnAdmin_1", "wait 0.3", "tap btnAdmin_2", "tap btnAdmin_2", "wait 0.3", "tap UpgradeFacility/Exit", "wait 0.5",
				"tap Unit4/UnitSlot", "wait 1", "show", "wait 3", "tap TutorialManager/OK", "tap Recruit", "tap Recruit", "tap Recruit",
				"wait 0.5", "tap RecruitmentList/Exit", "wait 0.5",
				"tap UniCharThief", "wait 0.5", "show", "tap UniCharNotification/OK", "wait 0.5", "tap RecruitButton", "wait 1", "tap City",
				"tap City", "wait 10", "show", "tap Recruit", "wait 0.5", "tap RecruitmentList/Exit", "wait 4", "show" });
			string output = HostRun.Run(HostRun.NewSave(), all.ToArray());
			Assert.DoesNotContain("[exception]", output);
			string[] s = HostRun.Shows(output);
			Assert.Contains("Money/Gold: \"115500\"", s[0]);
			Assert.Contains("Map/Events/UniCharThief [sprite]", s[0]);
			Assert.Contains("UniCharNotification/Location: \"CITY\"", s[1]);
			Assert.Contains("UniCharNotification/Details: \"My sources tell me they have spotted the thief", s[1]);
			Assert.Contains("RecruitmentList/Place: \"CITY\"", s[2]);
			Assert.Contains("UnitProfile/Profile/Class: \"THIEF\"", s[2]);
			Assert.Contains("UnitProfile/Profile/Rarity: \"UNIQUE\"", s[2]);
			Assert.Contains("UnitProfile/Profile/Level: \"LV 5\"", s[2]);
			Assert.Contains("Money/Gold: \"109000\"", s[2]);
			string name = Regex.Match(s[2], "UnitProfile/Profile/Name: \"([A-Z]+)\"").Groups[1].Value;
			int salary = int.Parse(Regex.Match(s[2], "UnitProfile/Recruit/Salary: \"(-\\d+)\"").Groups[1].Value);
			Assert.Contains("Money/Gold: \"" + (109000 + salary) + "\"", s[3]);
			Assert.Matches("LobbyCharControl/Unit\\d/Details/Name: \"" + name + "\"", s[3]);
			Assert.DoesNotContain("UniCharThief", s[3]);
		}

		// Job 33: the party of tests/BattleRunPlay.cs as it stands in February 1810 (level 10, second class tier: the third
		// needs BATTLE_4, bought in April) wins the Royal Contingent's two story quests of February and March 1810 (160 and
		// 180 reputation: Respected) and the Village and City leagues; back from the City league's last match in September
		// (odd month, league above City, no other marker) the quest event is on the map. Its page is the Royal Contingent's
		// event quest; engaged and won, it pays 5000 gold, 50 kurestal and 150 reputation and leaves (the board opened once
		// the Capital league's announcement, up on the return, is tapped away).
		[Fact]
		public void A_quest_event_shows_on_the_map_at_Respected_reputation_and_is_fought_from_its_page()
		{
			string[] play = BattleRunPlay.ToFebruary1811;
			// The first match won and its report closed: February 1810.
			System.Collections.Generic.List<string> all = new System.Collections.Generic.List<string>(play);
			all.RemoveRange(System.Array.IndexOf(play, "tap Speed3") + 12, play.Length - System.Array.IndexOf(play, "tap Speed3") - 12);
			all.AddRange(new[] { "tap TutorialManager/OK", "wait 0.5", "tap QuestButton", "wait 0.5", "tap RoyalContingent", "wait 0.5",
				"tap Speed1", "wait 0.1", "tap Engage", "wait 12", "tap Speed3", "wait 2", "tap OKButton/OK", "wait 0.5", "wait 2",
				"tap TutorialManager/OK", "wait 0.5", "wait 2", "tap OKButton/OK", "wait 10", "tap LeagueRanking/Exit", "wait 0.5",
				"tap MonthlyReport/OK", "wait 1.5", "tap TutorialManager/OK", "wait 0.5", "tap QuestButton", "wait 0.5",
				"tap RoyalContingent", "wait 0.5", "tap Engage", "wait 14" });
			for (int i = 0; i < 6; i++)
				all.AddRange(new[] { "wait 2", "wait 2", "tap LeagueAnnouncement/OK", "tap OKButton/OK", "wait 0.5", "wait 2", "wait 2",
					"tap OKButton/OK", "wait 0.5", "wait 2", "wait 2", "wait 2", "wait 2", "tap LeagueRanking/Exit", "wait 0.5",
					"tap LeagueAward/OK", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5", "tap RateUs/Rate/NoThanks", "tap TutorialManager/OK",
					"wait 0.5" });
			all.AddRange(new[] { "show", "tap QuestEvent", "wait 0.5", "show", "tap Engage", "wait 15", "show", "tap LeagueAnnouncement/OK",
				"wait 0.5", "tap QuestButton", "wait 0.5", "tap RoyalContingent", "wait 0.5", "show" });
			string output = HostRun.Run(HostRun.NewSave(), all.ToArray());
			Assert.DoesNotContain("[exception]", output);
			string[] s = HostRun.Shows(output);
			string[] last = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Skip(s, s.Length - 4));
			Assert.Contains("Date/Month: \"09\"", last[0]);
			Assert.Contains("Money/Gold: \"159650\"", last[0]);
			Assert.Contains("Money/Kurestal: \"1736\"", last[0]);
			Assert.Contains("Map/Events/QuestEvent [sprite]", last[0]);
			Assert.Contains("QuestSelection/FactionName: \"THE ROYAL CONTINGENT\"", last[1]);
			Assert.Contains("QuestSelection/General: \"SECURE THE PERIMETER\"", last[1]);
			Assert.Contains("QuestSelection/Reputation/ReputationIcon [sprite] ui_quest_questselection_reputation_respected", last[1]);
			Assert.Contains("QuestSelection/Gold: \"+5000\"", last[1]);
			Assert.Contains("QuestSelection/Kurestal: \"+50\"", last[1]);
			// Won: three days on, paid, and the marker gone.
			Assert.StartsWith("scene: OptimizedLobby", last[2]);
			Assert.Contains("Date/Week: \"03\"", last[2]);
			Assert.Contains("Money/Gold: \"164650\"", last[2]);
			Assert.Contains("Money/Kurestal: \"1786\"", last[2]);
			Assert.DoesNotContain("QuestEvent", last[2]);
			Assert.Contains("QuestSelection/Reputation/ReputationPoints: \"(150/600)\"", last[3]);
		}

		// Job 33: three league matches lost in a row (no recruit) bring the Cleric's marker in April 1810; his notice sends
		// the player to the villages, where a search offers him first (unique, level 5); recruited, his salary is paid, he
		// takes the first lobby slot and the marker leaves.
		[Fact]
		public void The_cleric_shows_after_three_losses_in_a_row_and_is_recruited_from_a_village_search()
		{
			System.Collections.Generic.List<string> all = Months(18);
			all.AddRange(new[] { "show", "tap UniCharCleric", "wait 0.5", "show", "tap UniCharNotification/OK", "wait 0.5" });
			all.AddRange(System.Linq.Enumerable.Repeat("tap GoldBooster", 8));
			all.AddRange(new[] { "wait 0.5", "tap RecruitButton", "wait 1", "tap Village", "tap Village", "wait 7", "show", "tap Recruit",
				"wait 0.5", "tap TutorialManager/OK", "wait 0.5", "tap RecruitmentList/Exit", "wait 2", "show" });
			string output = HostRun.Run(HostRun.NewSave(), all.ToArray());
			Assert.DoesNotContain("[exception]", output);
			string[] s = HostRun.Shows(output);
			Assert.Contains("Date/Month: \"04\"", s[0]);
			Assert.Contains("Map/Events/UniCharCleric [sprite]", s[0]);
			Assert.Contains("UniCharNotification/Location: \"VILLAGE\"", s[1]);
			Assert.Contains("UniCharNotification/Details: \"Do not be discouraged by your losses. The Cleric Corthello", s[1]);
			Assert.Contains("RecruitmentList/Units/Unit1/Name: \"CORTHELLO\"", s[2]);
			Assert.Contains("UnitProfile/Profile/Rarity: \"UNIQUE\"", s[2]);
			Assert.Contains("UnitProfile/Profile/Level: \"LV 5\"", s[2]);
			int gold = int.Parse(Regex.Match(s[2], "Money/Gold: \"(\\d+)\"").Groups[1].Value);
			int salary = int.Parse(Regex.Match(s[2], "UnitProfile/Recruit/Salary: \"(-\\d+)\"").Groups[1].Value);
			Assert.Contains("Money/Gold: \"" + (gold + salary) + "\"", s[3]);
			Assert.Contains("Unit1/Details/Name: \"CORTHELLO\"", s[3]);
			Assert.DoesNotContain("UniCharCleric", s[3]);
		}

		[Fact]
		public void A_new_game_plays_the_intro_movie_then_the_village_music()
		{
			string save = HostRun.NewSave();
			string output = HostRun.Run(save, With("tap TutorialManager/OK", "wait 8", "show"));
			Assert.Contains("[movie] TKL2Intro.mp4", output);
			Assert.DoesNotContain("[exception]", output);
			string[] s = HostRun.Shows(output);
			Assert.StartsWith("scene: OptimizedLobby", s[s.Length - 1]);
			Assert.Contains("music: TKL Village", s[s.Length - 1]);
			// A continued slot opens the lobby with its music and no movie or dim.
			output = HostRun.Run(save, Continue[0], Continue[1], Continue[2], Continue[3], Continue[4], "show");
			Assert.DoesNotContain("[movie]", output);
			Assert.DoesNotContain("VideoBackground", output);
			Assert.Contains("music: TKL Village", output);
		}

		[Fact]
		public void Social_links_open_their_addresses_from_the_settings()
		{
			string output = HostRun.Run(HostRun.NewSave(), With("tap TutorialManager/OK", "wait 1", "tap SettingsButton", "wait 1",
				"tap Twitter", "tap Website", "tap Facebook"));
			Assert.Contains("[open-url] https://twitter.com/search?q=%23examplegamemobile", output);
			Assert.Contains("[open-url] http://game.example/", output);
			// Facebook opens only on a phone (the host is a desktop).
			Assert.DoesNotContain("facebook", output);
			Assert.DoesNotContain("[exception]", output);
		}
	}
}
