using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Tests
{
	// Runs the built host program as a player would: commands on standard input, the screen read from standard output.
	static class HostRun
	{
		// A new game on Hard in the first slot, flag 3, team "Lions", its first tutorial step closed (tutorial mode goes on
		// until the recruitment tutorial's search).
		public static readonly string[] NewHardGame = { "wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 2", "tap Hard", "wait 1",
			"tap PlayerFlagButton3", "tap Next", "wait 1", "tap Input", "type Lions", "tap Next", "wait 1", "tap Next", "wait 8", "tap OK", "wait 1" };

		// The recruitment tutorial that the first step's OK leads into (until it, the lobby is in tutorial mode): a village
		// search (500 gold), its progress step closed, and its list, which comes with the results step, closed.
		public static readonly string[] TutorialSearch = { "tap RecruitButton", "wait 1", "tap Village", "tap Village", "wait 1",
			"tap TutorialManager/OK", "wait 5", "tap TutorialManager/OK", "tap RecruitmentList/Exit", "wait 0.5" };

		// The top bar's date lines of a show.
		public static string Date(string show)
		{
			return string.Join("\n", show.Split('\n').Where(l => l.Contains("TopBar/Date/")));
		}

		public static string NewSave()
		{
			string dir = Path.Combine(Path.GetTempPath(), "host-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		public static string Run(string save, params string[] commands) { return Run(new string[0], save, commands); }

		// With host settings (e.g. --lan, --platform android) before the save folder.
		public static string Run(string[] options, string save, params string[] commands)
		{
			ProcessStartInfo psi = new ProcessStartInfo("dotnet");
			psi.ArgumentList.Add(typeof(Host.Program).Assembly.Location);
			foreach (string o in options) psi.ArgumentList.Add(o);
			psi.ArgumentList.Add("--save");
			psi.ArgumentList.Add(save);
			if (System.Array.IndexOf(options, "--seed") < 0)
			{
				psi.ArgumentList.Add("--seed");
				psi.ArgumentList.Add("1");
			}
			psi.RedirectStandardInput = true;
			psi.RedirectStandardOutput = true;
			psi.RedirectStandardError = true;
			using (Process p = Process.Start(psi))
			{
				var err = p.StandardError.ReadToEndAsync();
				p.StandardInput.Write(string.Join("\n", commands) + "\n");
				p.StandardInput.Close();
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				return output + err.Result;
			}
		}

		// The lines of each `show`, in order.
		public static string[] Shows(string output)
		{
			string[] parts = output.Split("scene: ");
			string[] shows = new string[parts.Length - 1];
			for (int i = 1; i < parts.Length; i++)
				shows[i - 1] = "scene: " + parts[i];
			return shows;
		}
	}
}
