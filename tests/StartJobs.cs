/*
 * Drives the game host from a fresh save with scripted taps, waits and presses, then checks the
 * text snapshots that each "show" command records. HostRun.Run executes the command list, and
 * HostRun.Shows splits its output into one string per "show", indexed in command order. CreditY
 * turns the credits snapshots into scroll positions.
 */
using System.Linq;
using Xunit;

namespace Tests
{
	// Jobs 1, 3, 4, 8, 9, 10 of shared/JOBS.md, from the start, as a player drives them.
	public class StartJobs
	{
		/// <summary>
		/// Ten seconds passes the 10.1-second point by which the first test finds the start menu
		/// loaded, so later tests can tap its buttons straight away.
		/// </summary>
		const string Boot = "wait 10";

		[Fact]
		public void Boot_fades_the_logos_and_opens_the_start_menu()
		{
			// The three snapshots fall at 0.3, 1.1 and 10.1 seconds: before the publisher logo,
			// during it, and once the start menu is up.
			string[] s = HostRun.Shows(HostRun.Run(HostRun.NewSave(),
				"wait 0.3", "show", "wait 0.8", "show", "wait 9", "show",
				"tap ErrorReporter", "tap GooglePlayManager"));
			Assert.StartsWith("scene: InitInit", s[0]);
			Assert.DoesNotContain("PublisherLogo", s[0]);
			Assert.Contains("PublisherLogo [sprite]", s[1]);
			Assert.StartsWith("scene: StartMenu", s[2]);
			Assert.Contains("music: MainMenu", s[2]);
			Assert.DoesNotContain("no such object", s[2]);
		}

		[Fact]
		public void Version_label_reads_version_txt_and_a_double_tap_shows_the_long_form()
		{
			string[] s = HostRun.Shows(HostRun.Run(HostRun.NewSave(),
				Boot, "show", "tap VersionNumber", "tap VersionNumber", "show"));
			Assert.Contains("VersionNumber: \"VERSION 1.0.0\"", s[0]);
			Assert.Contains("Beta Version 1.0\"", s[0]);
			Assert.Contains("VersionNumber: \"VERSION 1.0.0-b1\"", s[1]);
		}

		[Fact]
		public void Start_game_shows_three_empty_slots()
		{
			string[] s = HostRun.Shows(HostRun.Run(HostRun.NewSave(), Boot, "show", "tap StartGame", "wait 2", "show"));
			Assert.Contains("StartGame/Background", s[0]);
			Assert.DoesNotContain("GameSlot1", s[0]);
			for (int i = 1; i <= 3; i++)
				Assert.Contains("GameSlot" + i + "/Background [sprite] ui_mainmenu_slot_new", s[1]);
			Assert.DoesNotContain("Details", s[1]);
			Assert.DoesNotContain("DeleteSlot", s[1]);
			Assert.DoesNotContain("StartGame/Background", s[1]);
		}

		[Fact]
		public void Music_and_sfx_toggles_switch_off_and_on()
		{
			// Music is tapped twice, so s[2] shows it back on while SFX, tapped once, stays off.
			string[] s = HostRun.Shows(HostRun.Run(HostRun.NewSave(), Boot, "show", "tap Music", "tap SFX", "show", "tap Music", "show"));
			Assert.Contains("Music [sprite] ui_mainmenu_sound_bgm_on", s[0]);
			Assert.Contains("SFX [sprite] ui_mainmenu_sound_sfx_on", s[0]);
			Assert.Contains("Music [sprite] ui_mainmenu_sound_bgm_off", s[1]);
			Assert.Contains("SFX [sprite] ui_mainmenu_sound_sfx_off", s[1]);
			Assert.Contains("Music [sprite] ui_mainmenu_sound_bgm_on", s[2]);
			Assert.Contains("SFX [sprite] ui_mainmenu_sound_sfx_off", s[2]);
		}

		[Fact]
		public void Credits_open_scroll_pause_while_held_and_close()
		{
			string[] s = HostRun.Shows(HostRun.Run(HostRun.NewSave(), Boot, "show", "tap CreditButton", "wait 1", "show",
				"wait 2", "show", "press CreditText", "wait 2", "show", "release", "wait 1", "show", "tap CreditCloseButton", "wait 1", "show"));
			Assert.DoesNotContain("Credit/", s[0]);
			// The ranges imply a scroll of about 60 units a second: 2 seconds gives 115–125, a
			// 2-second hold gives 0–3, and 1 second after release gives 55–65.
			int y1 = CreditY(s[1]), y2 = CreditY(s[2]), y3 = CreditY(s[3]), y4 = CreditY(s[4]);
			Assert.InRange(y2 - y1, 115, 125);
			Assert.InRange(y3 - y2, 0, 3);
			Assert.InRange(y4 - y3, 55, 65);
			Assert.DoesNotContain("Credit/", s[5]);
		}

		[Fact]
		public void Back_returns_from_the_difficulty_panel_to_the_slot_list_and_close_to_the_start_menu()
		{
			// s[0] is the difficulty panel, s[1] follows Back, and s[2] follows Close on a second
			// visit.
			string[] s = HostRun.Shows(HostRun.Run(HostRun.NewSave(), Boot, "tap StartGame", "wait 2", "tap GameSlot1", "wait 2", "show",
				"tap Back", "wait 2", "show", "tap GameSlot1", "wait 2", "tap Close", "wait 2", "show"));
			Assert.DoesNotContain("GameSlot1/Background", s[0]);
			Assert.Contains("DifficultyPanel/Back [sprite]", s[0]);
			Assert.Contains("GameSlot1/Background [sprite] ui_mainmenu_slot_new", s[1]);
			Assert.Contains("StartGame/Background [sprite]", s[2]);
			Assert.DoesNotContain("DifficultyPanel/", s[2]);
		}

		static int CreditY(string show)
		{
			// First throws if no line holds CreditText; a line ending "y=120" yields 120.
			string line = show.Split('\n').First(l => l.Contains("CreditText"));
			return int.Parse(line.Substring(line.LastIndexOf("y=") + 2).Trim());
		}
	}
}
