using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
	// Jobs 14, 16, 17, 18 and 19 of shared/JOBS.md: the lobby's unit slots, recruitment, unit management, training and
	// the settings panel, from a new game, as a player taps them.
	public class UnitJobs
	{
		// A new game; OK closes the first tutorial step.
		static readonly string[] NewGame = HostRun.NewHardGame;

		// Then the tutorial's search in the village (500 gold, 3 days) and the first recruit hired.
		static readonly string[] Hired = NewGame.Concat(new[] { "tap RecruitButton", "wait 1", "tap Village", "tap Village", "wait 6",
			"tap OK", "tap Recruit", "wait 1", "tap Exit", "wait 1" }).ToArray();

		static string[] Play(string save, string[] first, params string[] more)
		{
			return HostRun.Shows(HostRun.Run(save, first.Concat(more).ToArray()));
		}

		static string Line(string show, string path)
		{
			return show.Split('\n').First(l => l.StartsWith("UI Root/" + path));
		}

		[Fact]
		public void An_empty_slot_opens_recruitment_and_a_locked_slot_is_bought_with_gold_or_refused()
		{
			// Once the tutorial search's list has gone (its seven days).
			string[] s = Play(HostRun.NewSave(), NewGame.Concat(HostRun.TutorialSearch).ToArray(), "wait 7", "tap Unit1/UnitSlot", "wait 1",
				"show", "tap Exit", "wait 1", "tap Unit4/UnitSlot", "wait 1", "show", "tap Unit5/UnitSlot", "wait 1", "show");
			Assert.Contains("Recruitment/Place1/Village/Label: \"VILLAGE\"", s[0]);
			Assert.Contains("Unit4/Unlock: \"-2000\"", s[0]);
			Assert.Contains("Money/Gold: \"0\"", s[1]);
			Assert.Contains("Unit4/Details/Name: \"Empty\"", s[1]);
			Assert.DoesNotContain("Unit4/Unlock", s[1]);
			Assert.Contains("Money/Gold: \"0\"", s[2]);
			Assert.Contains("Unit5/Unlock: \"-4000\"", s[2]);
		}

		[Fact]
		public void A_search_lists_recruits_and_hiring_pays_the_salary_and_fills_a_slot()
		{
			string save = HostRun.NewSave();
			string[] s = Play(save, NewGame, "tap RecruitButton", "wait 1", "tap Forest", "tap Forest", "show",
				"tap Village", "tap Village", "wait 1", "show", "wait 5", "tap OK", "show", "tap Recruit", "wait 1", "show", "tap Recruit", "wait 1", "show",
				"tap Exit", "wait 8", "tap RecruitButton", "wait 1", "tap Village", "tap Village", "wait 7", "tap LeagueAnnouncement/OK", "wait 4",
				"show");
			Assert.Contains("Money/Gold: \"2500\"", s[0]);
			Assert.Contains("Money/Gold: \"2000\"", s[1]);
			Assert.DoesNotContain("Recruitment/", s[1]);
			Assert.Contains("RecruitmentList/DaysLeft: \"7 DAYS LEFT\"", s[2]);
			Assert.Contains("RecruitmentList/UnitProfile/Profile/Level: \"LV 1\"", s[2]);
			Assert.Contains("RecruitmentList/UnitStats/Strength/Value", s[2]);
			string name = Line(s[2], "Panels/RecruitmentList/UnitProfile/Profile/Name").Split('"')[1];
			int salary = -int.Parse(Line(s[2], "Panels/RecruitmentList/UnitProfile/Recruit/Salary").Split('"')[1]);
			Assert.Contains("Money/Gold: \"" + (2000 - salary) + "\"", s[3]);
			Assert.Contains("Unit1/Details/Name: \"" + name + "\"", s[3]);
			Assert.Contains("Unit1/Details/Level: \"LV 1\"", s[3]);
			// Too little gold for the next one: nothing is paid.
			Assert.Contains("Money/Gold: \"" + (2000 - salary) + "\"", s[4]);
			Assert.Contains("Unit2/Details/Name: \"Empty\"", s[4]);
			// The week's save: the class unlocked in the class database, the recruit achievements counted.
			string cls = Line(s[2], "Panels/RecruitmentList/UnitProfile/Profile/Class").Split('"')[1];
			string prefs = File.ReadAllText(Path.Combine(save, "PlayerPrefs.txt"));
			Assert.Matches("[\\t;]" + cls.ToLower() + ",true;", prefs.ToLower());
			Assert.Contains("AchManagerSave0R1\t1/0", prefs);
			Assert.Contains("AchManagerSave0R3\t1/0", prefs);
			// The tutorial's list ran out in the second week: the next search rolls village recruits, not the tutorial's three.
			Assert.Contains("RecruitmentList/Units/Unit1/Name", s[5]);
			Assert.DoesNotMatch("RecruitmentList/Units/Unit\\d/Name: \"(CYRENO|GALVARIO|ARISTO)\"", s[5]);
		}

		[Fact]
		public void Unit_management_keeps_the_last_unit_in_the_party_and_opens_its_profile()
		{
			string[] s = Play(HostRun.NewSave(), Hired, "tap ManageUnitButton", "wait 1", "show", "tap ToBattle", "tap Dismiss", "wait 1", "show",
				"tap Profile", "wait 1", "show");
			string name = Line(s[0], "LobbyMenu/LobbyCharControl/Unit1/Details/Name").Split('"')[1];
			Assert.Contains("LabelSlotAvailability/Label: \"1/3\"", s[0]);
			Assert.Contains("UnitManager/Details/Name: \"" + name + "\"", s[0]);
			Assert.Contains("UnitManager/Details/ToBattle/Background [sprite] ui_unitmanagement_tobattle_selected", s[0]);
			Assert.Contains("LabelSlotAvailability/Label: \"1/3\"", s[1]);
			Assert.Contains("ToBattle/Background [sprite] ui_unitmanagement_tobattle_selected", s[1]);
			Assert.DoesNotContain("UnitDismiss/", s[1]);
			Assert.Contains("Training/UnitName: \"" + name + "\"", s[2]);
		}

		// Nine units (three searches): gold from the booster (job 38, eight taps). The tutorial's three are hired in the first
		// week, then two searches' village recruits, the league announcement of week 3 tapped away between them.
		[Fact]
		public void Unit_management_pages_the_roster_moves_units_in_and_out_of_the_party_and_dismisses()
		{
			string[] search = { "tap RecruitButton", "wait 1", "tap Village", "tap Village", "wait 6", "tap Recruit", "tap Recruit", "tap Recruit",
				"wait 1", "tap Exit", "wait 1" };
			string[] play = NewGame.Concat(Enumerable.Repeat("tap GoldBooster", 8)).Concat(search.Take(5)).Concat(new[] { "tap OK" })
				.Concat(search.Skip(5)).Concat(search).Concat(new[] { "wait 4", "tap LeagueAnnouncement/OK", "wait 1" }).Concat(search).ToArray();
			string[] s = Play(HostRun.NewSave(), play, "tap ManageUnitButton", "wait 1", "show", "tap Next", "wait 1", "show",
				"tap Previous", "wait 1", "tap ToBattle#4", "wait 1", "show", "tap ToBattle#1", "wait 1", "show", "tap ToBattle#4", "wait 1", "show",
				"tap Dismiss#2", "wait 1", "show", "tap Yes", "wait 1", "show",
				"tap Profile#1", "wait 1", "tap Swim", "tap Apply", "wait 1", "show");
			string[] names = s[0].Split('\n').Where(l => l.StartsWith("UI Root/Panels/UnitManagement/UnitManager/Details/Name")).Select(l => l.Split('"')[1]).ToArray();
			Assert.Equal(7, names.Length);
			Assert.Contains("LabelSlotAvailability/Label: \"3/3\"", s[0]);
			Assert.DoesNotContain("UnitManager/Details/Name: \"" + names[0] + "\"", s[1]);
			Assert.Contains("PageIndicator(Clone) [sprite] ui_unitmanagement_page_current", s[1]);
			// The party is full: the fourth unit stays out.
			Assert.Contains("LabelSlotAvailability/Label: \"3/3\"", s[2]);
			Assert.DoesNotMatch("LobbyCharControl/Unit\\d/Details/Name: \"" + names[3] + "\"", s[2]);
			Assert.Contains("LabelSlotAvailability/Label: \"2/3\"", s[3]);
			Assert.Contains("Unit3/Details/Name: \"Empty\"", s[3]);
			Assert.Contains("LabelSlotAvailability/Label: \"3/3\"", s[4]);
			Assert.Matches("LobbyCharControl/Unit\\d/Details/Name: \"" + names[3] + "\"", s[4]);
			Assert.Contains("UnitDismiss/UnitName: \"LV1. " + names[1], s[5]);
			Assert.DoesNotContain("UnitManager/Details/Name: \"" + names[1] + "\"", s[6]);
			Assert.Contains("LabelSlotAvailability/Label: \"2/3\"", s[6]);
			// A unit outside the party cannot train.
			Assert.Contains("Training/UnitName: \"" + names[0] + "\"", s[7]);
			Assert.Contains("InactiveUnit/Label: \"INACTIVE UNITS\"", s[7]);
			Assert.Contains("Money/TP: \"15/15\"", s[7]);
		}

		[Fact]
		public void Training_pays_tp_and_a_stat_rises_with_plus_one()
		{
			string[] s = Play(HostRun.NewSave(), Hired, "tap Unit1/UnitSlot", "wait 1", "tap Swim", "show", "tap Apply", "wait 1", "show",
				"wait 1", "show", "wait 1", "show", "wait 1", "show",
				"tap Unit1/UnitSlot", "wait 1", "tap Gym", "tap Apply", "tap LevelUp", "show");
			Assert.Contains("TrainingCost/Days: \"5 DAYS /\"", s[0]);
			Assert.Contains("TrainingCost/TP: \"3 TP\"", s[0]);
			Assert.Contains("Money/TP: \"12/15\"", s[1]);
			Assert.Contains("Unit1/TrainIcon [sprite] lobby_char_slot_training_icon_basic_swim", s[1]);
			Assert.Contains(s.Skip(1).Take(4), x => x.Contains("Unit1/StatsIncrease/StatsValue: \"+1\""));
			// In training already: no second activity; no kurestal: no level-up.
			Assert.Contains("Money/TP: \"12/15\"", s[5]);
			Assert.Contains("Training/Level: \"1\"", s[5]);
			Assert.Contains("LevelUp/Kurestal: \"-10\"", s[5]);
		}

		// Kurestal for four level-ups (10+20+30+40) and the advancement (20) comes from the gold booster (job 38, eight
		// taps); the notice of the next tier's upgrade stays off the final panel. Sixteen more taps pay five level-ups
		// (50+...+90) and the gold of the BATTLE tiers. At level 10, without BATTLE_4, the notice lies over the third tier's
		// class and takes the tap: the class is not chosen and nothing is paid. With BATTLE_4 bought it is taken (50).
		[Fact]
		public void A_unit_levelled_to_5_with_kurestal_advances_its_class_and_to_the_third_tier_only_with_BATTLE_4()
		{
			string[] boost = Enumerable.Repeat("tap GoldBooster", 8).ToArray();
			string[] thirdTier = { "wait 1", "tap ClassAdv", "wait 1", "tap RightUpPanel/Button", "tap RightFullPanel/Button", "wait 1",
				"tap AdvanceClass", "wait 1", "show" };
			string[] s = Play(HostRun.NewSave(), Hired.Concat(boost).ToArray(), new[] { "wait 1", "tap Unit1/UnitSlot", "wait 1",
				"tap LevelUp", "tap LevelUp", "tap LevelUp", "tap LevelUp", "wait 1", "show", "tap ClassAdv", "wait 1", "tap OK",
				"tap RightUpPanel/Button", "wait 1", "show", "tap AdvanceClass", "wait 1", "show", "tap Done", "wait 12", "show", "tap ExitTraining", "wait 1", "show" }
				.Concat(boost).Concat(boost).Concat(new[] { "wait 1", "tap Unit1/UnitSlot", "wait 1" }).Concat(Enumerable.Repeat("tap LevelUp", 5))
				.Concat(thirdTier).Concat(new[] { "tap ClassAdv/Exit", "wait 1", "tap ExitTraining", "wait 1", "tap UpgradeButton", "wait 1",
				"tap btnUpgradeFacility", "wait 1" }).Concat(Enumerable.Range(1, 4).SelectMany(i => new[] { "tap btnBattle_" + i, "tap btnBattle_" + i,
				"wait 0.3" })).Concat(new[] { "tap UpgradeFacility/Exit", "wait 1", "tap TutorialManager/OK", "wait 0.5", "tap Unit1/UnitSlot" })
				.Concat(thirdTier).ToArray());
			Assert.Contains("Training/Level: \"5\"", s[0]);
			Assert.Contains("Money/Kurestal: \"400\"", s[0]);
			string next = Line(s[1], "Panels/ClassAdv/RightUpPanel/ClassName").Split('"')[1];
			Assert.Contains("ClassAdv/AdvanceClass/Cost: \"-20\"", s[1]);
			Assert.Contains("ClassAdv/ClassName: \"" + next + "\"", s[2]);
			Assert.Contains("Training/UnitClass: \"" + next + "\"", s[2]);
			Assert.Contains("Money/Kurestal: \"380\"", s[2]);
			Assert.DoesNotContain("REQUIRES UPGRADE", s[2]);
			// Done leaves the days stopped under the training window.
			Assert.Equal(HostRun.Date(s[2]), HostRun.Date(s[3]));
			Assert.Contains("Unit1/Details/Level: \"LV 5\"", s[4]);
			string third = Line(s[5], "Panels/ClassAdv/RightFullPanel/ClassName").Split('"')[1];
			Assert.Contains("ClassAdv/DisablePanel/Message3: \"REQUIRES UPGRADE\"", s[5]);
			Assert.Contains("RightFullPanel/Button/Background [sprite] ui_classadv_upgradebox_idle", s[5]);
			Assert.DoesNotContain("ClassAdv/AdvanceClass/Cost", s[5]);
			Assert.Contains("Training/UnitClass: \"" + next + "\"", s[5]);
			Assert.Contains("Money/Kurestal: \"1030\"", s[5]);
			Assert.Contains("ClassAdv/ClassName: \"" + third + "\"", s[6]);
			Assert.Contains("Training/UnitClass: \"" + third + "\"", s[6]);
			Assert.Contains("Money/Kurestal: \"980\"", s[6]);
		}

		[Fact]
		public void Settings_mute_music_and_turn_the_sound_dial_and_keep_them()
		{
			string save = HostRun.NewSave();
			string[] s = Play(save, NewGame, "tap SettingsButton", "wait 1", "show", "tap MusicToggle", "press SoundDial", "drag 95 31",
				"drag -190 -62", "release", "wait 1", "show", "tap CloseSettings", "wait 8");
			Assert.Contains("Settings/MusicToggle [sprite] ui_settings_sound_icon_music_idle", s[0]);
			Assert.Contains("Settings/MusicToggle [sprite] ui_settings_sound_icon_music_muted", s[1]);
			Assert.Contains("Settings/SoundToggle [sprite] ui_settings_sound_icon_sfx_idle", s[1]);
			string prefs = File.ReadAllText(Path.Combine(save, "PlayerPrefs.txt"));
			Assert.Contains("MusicEnabled\t0", prefs);
			Assert.Matches("SoundVolume\t0\\.3", prefs);
			s = HostRun.Shows(HostRun.Run(save, "wait 10", "show"));
			Assert.Contains("Music [sprite] ui_mainmenu_sound_bgm_off", s[0]);
			// Turned near the top, the dial keeps to its highest value, which is full volume.
			save = HostRun.NewSave();
			Play(save, NewGame, "tap SettingsButton", "wait 1", "press SoundDial", "drag 42 90", "release", "wait 1",
				"tap CloseSettings", "wait 8");
			Assert.Contains("SoundVolume\t0.9166667\n", File.ReadAllText(Path.Combine(save, "PlayerPrefs.txt")));
		}
	}
}
