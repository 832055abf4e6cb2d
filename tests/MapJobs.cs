using Xunit;

namespace Tests
{
	// Jobs 35 and 37 of shared/JOBS.md (the map area), from the start, as a player drives them.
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

		[Fact]
		public void A_new_game_plays_the_intro_movie_then_the_village_music()
		{
			string output = HostRun.Run(HostRun.NewSave(), With("show"));
			Assert.Contains("[movie] TKL2Intro.mp4", output);
			Assert.DoesNotContain("[exception]", output);
			string[] s = HostRun.Shows(output);
			Assert.StartsWith("scene: OptimizedLobby", s[s.Length - 1]);
			Assert.Contains("music: TKL Village", s[s.Length - 1]);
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
