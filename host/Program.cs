using System;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Host
{
	// The start: plays the engine's part. Loads the boot scene, runs frames and reads the player's commands.
	public static class Program
	{
		public static int Main(string[] args)
		{
			string save = "save";
			for (int i = 0; i < args.Length; i++)
			{
				bool value = i + 1 < args.Length;
				if (args[i] == "--save" && value) save = args[++i];
				else if (args[i] == "--seed" && value) EngineHost.SetSeed(int.Parse(args[++i], CultureInfo.InvariantCulture));
				// The device's connection: a LAN (the error report posts then; sign-in needs a connection).
				else if (args[i] == "--lan") EngineHost.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
				// Where WWW's http requests go: a proxy on this machine, e.g. http://127.0.0.1:8080.
				else if (args[i] == "--proxy" && value) EngineHost.proxy = LocalProxy(args[++i]);
				else if (args[i] == "--platform" && value) EngineHost.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[++i], true);
			}
			Directory.CreateDirectory(save);
			EngineHost.persistentDataPath = Path.GetFullPath(save);
			EngineHost.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

			SceneTable.Register();
			EngineHost.LoadFirstScene(SceneTable.First);
			EngineHost.Frame();

			string line;
			while (!EngineHost.quitRequested && (line = Console.ReadLine()) != null)
			{
				string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (w.Length == 0) continue;
				string rest = line.Trim().Substring(w[0].Length).Trim();
				switch (w[0])
				{
					case "tap":
						if (!EngineHost.Tap(rest)) Console.WriteLine("no such object: " + rest);
						break;
					case "press":
						if (!EngineHost.Press(rest)) Console.WriteLine("no such object: " + rest);
						break;
					case "release":
						EngineHost.Release();
						break;
					case "drag":
						EngineHost.Drag(Num(w[1]), Num(w[2]));
						break;
					case "key":
						EngineHost.Key(rest);
						break;
					case "type":
						EngineHost.Type(rest);
						break;
					case "focus":
						EngineHost.Focus(rest != "off");
						break;
					case "wait":
						EngineHost.RunSeconds(Num(w[1]));
						break;
					case "show":
						ScreenText.Show(Console.Out);
						break;
					case "quit":
						EngineHost.FinishRequests();
						return 0;
					default:
						Console.WriteLine("unknown command: " + w[0]);
						break;
				}
				Console.Out.Flush();
			}
			EngineHost.FinishRequests();
			return 0;
		}

		// Only a proxy on this machine: no run sends anything off it.
		static string LocalProxy(string url)
		{
			Uri uri = new Uri(url);
			if (!uri.IsLoopback) throw new ArgumentException("--proxy must be an address on this machine: " + url);
			return url;
		}

		static float Num(string s)
		{
			return float.Parse(s, CultureInfo.InvariantCulture);
		}
	}
}
