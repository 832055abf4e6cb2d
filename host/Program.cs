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
			for (int i = 0; i + 1 < args.Length; i++)
			{
				if (args[i] == "--save") save = args[++i];
				else if (args[i] == "--seed") EngineHost.SetSeed(int.Parse(args[++i], CultureInfo.InvariantCulture));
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
						return 0;
					default:
						Console.WriteLine("unknown command: " + w[0]);
						break;
				}
				Console.Out.Flush();
			}
			return 0;
		}

		static float Num(string s)
		{
			return float.Parse(s, CultureInfo.InvariantCulture);
		}
	}
}
