using System.IO;
using Xunit;

namespace Tests
{
	// Jobs 4, 5, 6 and 11 of shared/JOBS.md: a new game from the start menu into the lobby, the weekly save, the slot list
	// and continuing after a restart.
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
			string[] s = HostRun.Shows(HostRun.Run(save, With(NewGame, "tap OK", "wait 8", "show")));
			Assert.Contains("Date/Week: \"02\"", s[2]);
			Assert.True(File.Exists(Path.Combine(save, "PlayerPrefs.txt")));

			s = HostRun.Shows(HostRun.Run(save, "wait 10", "tap StartGame", "wait 2", "show", "tap GameSlot1", "wait 8", "show"));
			Assert.Contains("GameSlot1/Background [sprite] ui_mainmenu_slot_save", s[0]);
			Assert.Contains("Slot1/Details/Week: \"02\"", s[0]);
			Assert.Contains("Slot1/Details/Achievement: \"0/", s[0]);
			Assert.StartsWith("scene: OptimizedLobby", s[1]);
			Assert.Contains("Money/Gold: \"2500\"", s[1]);
			Assert.Contains("Date/Week: \"02\"", s[1]);
		}
	}
}
