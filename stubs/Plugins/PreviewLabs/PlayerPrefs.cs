// Stand-in for PreviewLabs.PlayerPrefs, the file-based replacement of Unity's PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace PreviewLabs
{
	/// <summary>
	/// Keys live in memory. They are read from "PlayerPrefs.txt" under Application.persistentDataPath
	/// on first use and written back on Flush. When persistentDataPath changes, the keys are read
	/// again from the new folder. One key a line: type letter (i, f, s), tab, key, tab, value, with
	/// backslash, tab, CR and LF escaped.
	/// </summary>
	public static class PlayerPrefs
	{
		private const string FILE_NAME = "PlayerPrefs.txt";

		private static Dictionary<string, object> prefs = new Dictionary<string, object>();
		private static string loadedPath;

		public static void SetInt(string key, int value)
		{
			Load();
			prefs[key] = value;
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			Load();
			object value;
			if (prefs.TryGetValue(key, out value) && value is int)
			{
				return (int)value;
			}
			return defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Load();
			prefs[key] = value;
		}

		public static float GetFloat(string key)
		{
			return GetFloat(key, 0f);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			Load();
			object value;
			if (prefs.TryGetValue(key, out value) && value is float)
			{
				return (float)value;
			}
			return defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Load();
			prefs[key] = value;
		}

		public static string GetString(string key)
		{
			return GetString(key, string.Empty);
		}

		public static string GetString(string key, string defaultValue)
		{
			Load();
			object value;
			if (prefs.TryGetValue(key, out value) && value is string)
			{
				return (string)value;
			}
			return defaultValue;
		}

		/// <summary>
		/// True for a key holding a non-zero int or the string "true" (any case); false otherwise,
		/// and for a missing key.
		/// </summary>
		public static bool GetBool(string key)
		{
			Load();
			object value;
			if (!prefs.TryGetValue(key, out value))
			{
				return false;
			}
			if (value is int)
			{
				return (int)value != 0;
			}
			if (value is string)
			{
				return string.Equals((string)value, "true", StringComparison.OrdinalIgnoreCase);
			}
			return false;
		}

		public static void Flush()
		{
			Load();
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in prefs)
			{
				string type;
				string text;
				if (pair.Value is int)
				{
					type = "i";
					text = ((int)pair.Value).ToString(CultureInfo.InvariantCulture);
				}
				else if (pair.Value is float)
				{
					type = "f";
					text = ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture);
				}
				else
				{
					type = "s";
					text = (string)pair.Value ?? string.Empty;
				}
				sb.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(text)).Append('\n');
			}
			Directory.CreateDirectory(Path.GetDirectoryName(loadedPath));
			File.WriteAllText(loadedPath, sb.ToString(), Encoding.UTF8);
		}

		/// <summary>
		/// Reads the file of the current persistentDataPath unless it is the one already read.
		/// </summary>
		private static void Load()
		{
			string path = Path.Combine(UnityEngine.Application.persistentDataPath, FILE_NAME);
			if (path == loadedPath)
			{
				return;
			}
			loadedPath = path;
			prefs = new Dictionary<string, object>();
			if (!File.Exists(path))
			{
				return;
			}
			foreach (string line in File.ReadAllText(path, Encoding.UTF8).Split('\n'))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
				{
					continue;
				}
				string key = Unescape(parts[1]);
				string text = Unescape(parts[2]);
				switch (parts[0])
				{
				case "i":
					prefs[key] = int.Parse(text, CultureInfo.InvariantCulture);
					break;
				case "f":
					prefs[key] = float.Parse(text, CultureInfo.InvariantCulture);
					break;
				case "s":
					prefs[key] = text;
					break;
				}
			}
		}

		private static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
		}

		private static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					i++;
					switch (s[i])
					{
					case 't': sb.Append('\t'); break;
					case 'r': sb.Append('\r'); break;
					case 'n': sb.Append('\n'); break;
					default: sb.Append(s[i]); break;
					}
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}
	}
}
