using Xunit;

namespace Tests
{
	// Jobs 29 and 30 of shared/JOBS.md: from a new game with one recruit, the league's first match ("TO BATTLE") runs
	// in TKL2 until one side is gone and returns to the lobby, where the ranking records it.
	public class BattleTests
	{
		static readonly string[] NewGameWithRecruit = { "wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 2",
			"tap Hard", "wait 1", "tap PlayerFlagButton3", "tap Next", "wait 1", "tap Input", "type Lions", "tap Next",
			"wait 1", "tap Next", "wait 8", "tap OK", "wait 1", "tap RecruitButton", "wait 1", "tap Village", "tap Village",
			"wait 7", "tap Unit1", "wait 0.5", "tap Recruit", "wait 1", "tap TutorialManager/OK", "wait 0.5",
			"tap RecruitmentList/Exit", "wait 31", "tap LeagueAnnouncement/OK", "wait 16" };

		[Fact]
		public void A_league_match_is_fought_in_TKL2_and_the_ranking_records_it_back_in_the_lobby()
		{
			string[] commands = new string[NewGameWithRecruit.Length + 6];
			NewGameWithRecruit.CopyTo(commands, 0);
			new[] { "show", "tap OKButton/OK", "wait 4", "show", "wait 26", "show" }.CopyTo(commands, NewGameWithRecruit.Length);
			string output = HostRun.Run(HostRun.NewSave(), commands);
			string[] s = HostRun.Shows(output);
			Assert.DoesNotContain("[exception]", output);
			Assert.Contains("Announcement/Player/General: \"LIONS\"", s[0]);
			Assert.StartsWith("scene: TKL2", s[1]);
			Assert.Contains("music: TKL War", s[1]);
			// One level-1 recruit against the league's side: the enemy wins by the units' stats.
			Assert.StartsWith("scene: OptimizedLobby", s[2]);
			Assert.Contains("Row3/Name: \"LIONS\"", s[2]);
			Assert.Contains("Row3/Win: \"0\"", s[2]);
			Assert.Contains("Row3/Loss: \"1\"", s[2]);
			Assert.Contains("Row3/Rating: \"984\"", s[2]);
			Assert.Contains("Date/Month: \"02\"", s[2]);
		}
	}
}
