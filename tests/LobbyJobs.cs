using System.IO;
using Xunit;

namespace Tests
{
	// Jobs 4-8 and 11-13 of shared/JOBS.md: a new game from the start menu into the lobby, the weekly save, the slot list,
	// continuing after a restart, deleting a slot, the clock and its monthly report, the game speed, pause and quit.
	public class LobbyJobs
	{
		static readonly string[] NewGame = { "wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 2", "tap Hard", "wait 1",
			"tap PlayerFlagButton3", "tap Next", "wait 1", "tap Input", "type Lions", "tap Next", "wait 1", "show", "tap Next", "wait 8", "show" };

		static string[] With(string[] first, params string[] more)
		{
			string[] all = new string[first.Length + more.Length];
			first.CopyTo(all, 0);
			more.CopyTo(all, first.Length);
			return all;
		}

		[Fact]
		public void New_game_opens_the_lobby_with_2500_gold_in_January_1810()
		{
			string[] s = HostRun.Shows(HostRun.Run(HostRun.NewSave(), NewGame));
			Assert.Contains("CustomConfirmPanel/TeamName: \"LIONS\"", s[0]);
			Assert.Contains("CustomConfirmPanel/Difficulty: \"HARD\"", s[0]);
			Assert.Contains("CustomConfirmPanel/Flag [sprite] ui_customize_flag_flags_3", s[0]);
			Assert.StartsWith("scene: OptimizedLobby", s[1]);
			Assert.Contains("Money/Gold: \"2500\"", s[1]);
			Assert.Contains("Date/Year: \"1810\"", s[1]);
			Assert.Contains("Date/Month: \"01\"", s[1]);
		}

		[Fact]
		public void A_week_saves_the_game_and_the_slot_continues_after_a_restart()
		{
			string save = HostRun.NewSave();
			string[] s = HostRun.Shows(HostRun.Run(save, With(With(new[] { "wait 10", "tap Music" }, NewGame[1..]), "tap OK", "wait 8", "show")));
			Assert.Contains("Date/Week: \"02\"", s[2]);
			Assert.True(File.Exists(Path.Combine(save, "PlayerPrefs.txt")));

			s = HostRun.Shows(HostRun.Run(save, "wait 10", "tap StartGame", "wait 2", "show", "tap GameSlot1", "wait 8", "show"));
			Assert.Contains("GameSlot1/Background [sprite] ui_mainmenu_slot_save", s[0]);
			Assert.Contains("Music [sprite] ui_mainmenu_sound_bgm_off", s[0]); // job 8: the menu's toggle, flushed with the lobby's save
			Assert.Contains("Slot1/Details/Week: \"02\"", s[0]);
			Assert.Contains("Slot1/Details/Achievement: \"0/", s[0]);
			Assert.StartsWith("scene: OptimizedLobby", s[1]);
			Assert.Contains("Money/Gold: \"2500\"", s[1]);
			Assert.Contains("Date/Week: \"02\"", s[1]);
		}

		// Insane, flag 5, an empty name; the speed buttons' fastest speed takes the clock to the first league match.
		static readonly string[] EmptyName = { "wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 2", "tap Insane", "wait 1",
			"tap PlayerFlagButton5", "tap Next", "wait 1", "tap Next", "wait 1", "show", "tap Next", "wait 10", "tap OK", "tap Speed3",
			"wait 5", "tap LeagueAnnouncement/OK", "wait 4" };

		[Fact]
		public void An_empty_team_name_gets_the_default_which_the_lobby_shows_with_the_flag_and_difficulty()
		{
			// The settings panel opened in the lobby, before the first step's OK.
			System.Collections.Generic.List<string> play = new System.Collections.Generic.List<string>(With(EmptyName, "show"));
			play.InsertRange(play.IndexOf("tap OK"), new[] { "tap SettingsButton", "wait 1", "show", "tap CloseSettings", "wait 0.5" });
			string[] s = HostRun.Shows(HostRun.Run(HostRun.NewSave(), play.ToArray()));
			Assert.Contains("CustomConfirmPanel/TeamName: \"TALTEVIO\"", s[0]);
			Assert.Contains("Settings/Difficulty: \"INSANE MODE\"", s[1]);
			Assert.Contains("Announcement/Player/General: \"TALTEVIO\"", s[2]);
			Assert.Contains("Announcement/Player/FlagIcon [sprite] ui_flag_ally_icon_05", s[2]);
		}

		// Job 11's popups queue behind a panel: the quest board tapped open in the frame of the week's tick that queues the
		// league announcement (seed 7, the host's clock makes the frames exact) comes up and closes with its Exit; the
		// announcement waits until then, and its OK lets the days run.
		[Fact]
		public void A_popup_queued_while_a_tapped_panel_opens_waits_until_that_panel_is_closed()
		{
			string[] newGame = { "wait 10", "tap StartGame", "wait 2", "tap GameSlot3", "wait 2", "tap Hard", "wait 1", "tap PlayerFlagButton1",
				"tap Next", "wait 1", "tap Input", "type Wolves", "tap Next", "wait 1", "tap Next", "wait 8", "tap OK", "wait 1" };
			string[] play = With(With(newGame, HostRun.TutorialSearch), "wait 8.6", "tap QuestButton", "wait 0.016", "show", "tap Quest/Exit",
				"wait 1", "show", "tap LeagueAnnouncement/OK", "wait 10", "show");
			string[] s = HostRun.Shows(HostRun.Run(new[] { "--seed", "7" }, HostRun.NewSave(), play));
			Assert.Contains("Date/Week: \"03\"", s[0]);
			Assert.Contains("Panels/Quest/Exit", s[0]);
			Assert.DoesNotContain("LeagueAnnouncement/", s[0]);
			Assert.DoesNotContain("Panels/Quest/", s[1]);
			Assert.Contains("LeagueAnnouncement/OK", s[1]);
			Assert.DoesNotContain("LeagueAnnouncement/", s[2]);
			Assert.Contains("Date/Week: \"04\"", s[2]);
		}

		[Fact]
		public void A_month_passes_and_the_monthly_report_pays_its_income()
		{
			string save = HostRun.NewSave();
			string[] s = HostRun.Shows(HostRun.Run(save, With(EmptyName, "show")));
			Assert.Contains("Date/Month: \"02\"", s[1]);
			Assert.Contains("Money/Gold: \"2500\"", s[1]);

			// The week's commit flushed the save at the month's start: after a restart the slot continues there and the
			// month's report pays its income.
			s = HostRun.Shows(HostRun.Run(save, "wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 8", "show"));
			Assert.Contains("Date/Month: \"02\"", s[0]);
			Assert.Contains("MonthlyReport/FIGold: \"+200\"", s[0]);
			Assert.Contains("MonthlyReport/Gold: \"+200\"", s[0]);
			Assert.Contains("MonthlyReport/Tips: \"", s[0]);
			Assert.Contains("Money/Gold: \"2700\"", s[0]);
		}

		[Fact]
		public void The_game_speed_makes_days_pass_faster_and_is_saved_with_the_slot()
		{
			string save = HostRun.NewSave();
			string[] s = HostRun.Shows(HostRun.Run(save, With(NewGame, "tap OK", "wait 3", "show", "tap Speed3", "wait 2", "show")));
			Assert.Contains("Date/Week: \"01\"", s[2]);
			Assert.Contains("Date/Week: \"02\"", s[3]);
			Assert.Contains("GameSpeedCtrlSave0\t3", File.ReadAllText(Path.Combine(save, "PlayerPrefs.txt")));

			s = HostRun.Shows(HostRun.Run(save, "wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 4", "show"));
			Assert.Contains("Date/Week: \"03\"", s[0]);
		}

		[Fact]
		public void Deleting_a_slot_empties_it_and_the_next_lobby_wipes_its_keys_and_keeps_the_chosen_slot()
		{
			string save = HostRun.NewSave();
			HostRun.Run(save, With(NewGame, "tap OK", "wait 8"));
			string[] s = HostRun.Shows(HostRun.Run(save, "wait 10", "tap StartGame", "wait 2", "tap DeleteSlot1", "wait 1", "show",
				"tap Yes", "wait 1", "show", "tap GameSlot2", "wait 2", "tap Normal", "wait 1", "tap PlayerFlagButton2", "tap Next",
				"wait 1", "tap Next", "wait 1", "tap Next", "wait 10", "tap OK", "wait 8"));
			Assert.Contains("GenericConfirmDialog/Title: \"DELETE SAVED FILE\"", s[0]);
			Assert.Contains("GameSlot1/Background [sprite] ui_mainmenu_slot_new", s[1]);
			string prefs = File.ReadAllText(Path.Combine(save, "PlayerPrefs.txt"));
			Assert.Contains("SlotOccupied0\t0", prefs);
			Assert.Contains("CurrentDate0\t\n", prefs);
			Assert.Contains("CurrentDate1\t1810/1/2/", prefs);
		}

		[Fact]
		public void Focus_loss_pauses_the_days_resume_goes_on_and_the_main_menu_button_leaves_the_lobby()
		{
			string[] s = HostRun.Shows(HostRun.Run(HostRun.NewSave(), With(NewGame, "tap OK", "wait 2", "focus off", "focus on", "wait 7",
				"show", "tap Resume", "wait 7", "show", "tap SettingsButton", "wait 1", "tap MainMenuButton", "wait 1", "show", "tap Yes",
				"wait 6", "show")));
			Assert.Contains("PauseMessages/Resume", s[2]);
			Assert.Contains("Date/Week: \"01\"", s[2]);
			Assert.DoesNotContain("PauseMessages", s[3]);
			Assert.Contains("Date/Week: \"02\"", s[3]);
			Assert.Contains("GenericConfirmDialog/Title: \"TO MAIN MENU\"", s[4]);
			Assert.StartsWith("scene: StartMenu", s[5]);
		}
	}
}
