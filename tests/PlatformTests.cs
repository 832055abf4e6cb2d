/*
 * Runs the game host through HostRun.Run with command-line flags, a save folder and a script of
 * taps and waits, then checks the printed log and the scene dumps it returns. The lan test starts
 * a loopback listener before the run and passes its address as the proxy. ReceiveOne captures the
 * one request the host sends, and the finally block stops the listener even when an assertion
 * fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
	// Jobs 1 (the expansion-file step), 2 and 36 of shared/JOBS.md, from the start, on the stand-ins.
	public class PlatformTests
	{
		[Fact]
		public void On_android_with_no_expansion_storage_the_boot_goes_on_to_the_start_menu()
		{
			string output = HostRun.Run(new[] { "--platform", "android" }, HostRun.NewSave(), "wait 10", "show", "tap ErrorReporter");
			Assert.Contains("[log] error", output);
			Assert.StartsWith("scene: StartMenu", HostRun.Shows(output)[0]);
			Assert.DoesNotContain("no such object", output);
		}
	
		[Fact]
		public void On_a_lan_a_logged_exception_posts_the_log_and_version_through_the_proxy_and_quits()
		{
			// A damaged save: the slot list's date cannot be read (MainMenuManager.LoadData's int.Parse).
			string save = HostRun.NewSave();
			// Each prefs line is a type letter, key and value separated by tabs; marking slot 0
			// occupied makes the menu read that slot's date.
			File.WriteAllText(Path.Combine(save, "PlayerPrefs.txt"), "i\tSlotOccupied0\t1\ns\tCurrentDate0\ttorn\n");
			// Port 0 lets the operating system pick a free port, which is read back from
			// LocalEndpoint for the proxy address.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			try
			{
				// The accept is already waiting while the host runs, so its post is captured
				// rather than refused.
				Task<string> posted = ReceiveOne(listener);
				string proxy = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
				string output = HostRun.Run(new[] { "--lan", "--proxy", proxy }, save, "wait 10", "tap StartGame", "wait 1", "show");
				Assert.Contains("[exception] FormatException", output);
				// No scene dump at all means the host quit before the show step ran.
				Assert.DoesNotContain("scene: ", output);
				Assert.True(posted.Wait(10000));
				Assert.StartsWith("POST http://bugreports.example/report/email_bug_report_android.php ", posted.Result);
				// The body starts four characters past the blank line that ends the headers.
				string form = WebUtility.UrlDecode(posted.Result.Substring(posted.Result.IndexOf("\r\n\r\n", StringComparison.Ordinal) + 4));
				Assert.StartsWith("debugDataVar=", form);
				Assert.Contains("Exception", form);
				Assert.Contains("FormatException", form);
				// The form is the log, then CRLF, then the version string.
				Assert.EndsWith("\r\n1.0.0-b1", form);
			}
			finally { listener.Stop(); }
		}

		[Fact]
		public void Entering_the_lobby_at_build_index_1_signs_in_resubmits_the_stored_score_and_sends_an_achievement_reached()
		{
			string save = HostRun.NewSave();
			File.WriteAllText(Path.Combine(save, "PlayerPrefs.txt"), "i\tYOUR_LEADERBOARD_ID_1\t250\n");
			List<string> taps = new List<string> { "wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 2", "tap Hard", "wait 1",
				"tap Next", "wait 1", "tap Next", "wait 1", "tap Next", "wait 8", "show", "tap OK", "wait 3" };
			taps.AddRange(HostRun.TutorialSearch);
			// The gold booster three times over (22500 gold) buys the four Admin tiers, which reach U1.
			taps.AddRange(Enumerable.Repeat("tap GoldBooster", 24));
			taps.AddRange(new[] { "wait 1", "tap UpgradeButton", "wait 1", "tap btnUpgradeFacility", "wait 1" });
			for (int i = 1; i <= 4; i++)
				taps.AddRange(new[] { "tap btnAdmin_" + i, "tap btnAdmin_" + i, "wait 0.3" });
			taps.Add("wait 0.5");
			string output = HostRun.Run(new[] { "--lan" }, save, taps.ToArray());
			Assert.StartsWith("scene: OptimizedLobby", HostRun.Shows(output)[0]);
			Assert.Contains("[gpg] score YOUR_LEADERBOARD_ID_1 250", output);
			Assert.Contains("[gpg] achievement U1", output);
		}

		// A proxy on this machine that answers one request with 200 and hands back the request's text.
		static async Task<string> ReceiveOne(TcpListener listener)
		{
			using (TcpClient client = await listener.AcceptTcpClientAsync())
			{
				NetworkStream stream = client.GetStream();
				MemoryStream got = new MemoryStream();
				byte[] buffer = new byte[8192];
				int headerEnd = -1, length = 0;
				// Reading stops once the headers are found and got holds the headers plus
				// Content-Length bytes; with 120 header bytes and Content-Length 300 it stops at
				// 420, or earlier if the stream closes.
				while (headerEnd < 0 || got.Length < headerEnd + length)
				{
					int n = await stream.ReadAsync(buffer, 0, buffer.Length);
					if (n == 0) break;
					got.Write(buffer, 0, n);
					// The whole buffer is decoded again each pass, so a blank line split across
					// two reads is still found.
					string text = Encoding.ASCII.GetString(got.ToArray());
					if (headerEnd < 0 && (headerEnd = text.IndexOf("\r\n\r\n", StringComparison.Ordinal)) >= 0)
					{
						headerEnd += 4;
						// "Content-Length:" is 15 characters long; a request without that header
						// keeps length at 0 and ends at the headers.
						foreach (string line in text.Substring(0, headerEnd).Split("\r\n"))
							if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
					}
				}
				byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
				await stream.WriteAsync(answer, 0, answer.Length);
				// Returns the raw request: request line, headers and body.
				return Encoding.UTF8.GetString(got.ToArray());
			}
		}
	}
}
