// Stand-in for the Unity 4 engine: application, scenes, resources, logging, screen, device and WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		internal static LogCallback s_LogCallback;
		internal static bool s_QuitRequested;
		static int s_TargetFrameRate = -1;

		public static string loadedLevelName { get { return Engine.loadedLevelName; } }
		public static string persistentDataPath { get { return EngineHost.persistentDataPath; } }
		public static string streamingAssetsPath { get { return EngineHost.streamingAssetsPath; } }
		public static NetworkReachability internetReachability { get { return EngineHost.internetReachability; } }
		/// <summary>
		/// Fixed at false in this stub; Unity reports true when running inside the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static RuntimePlatform platform { get { return EngineHost.platform; } }
		public static int targetFrameRate { get { return s_TargetFrameRate; } set { s_TargetFrameRate = value; } }

		// Takes effect at the end of the current frame.
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation op = new AsyncOperation();
			if (Engine.SceneIndex(levelName) < 0) { Engine.RequestLoad(levelName); op.Finish(); return op; }
			op.m_Scene = levelName;
			AsyncOperation.loading.Add(op);
			return op;
		}

		/// <summary>
		/// Only prints the address in this stub; Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("[open-url] " + url); }

		public static void Quit() { s_QuitRequested = true; }

		public static void RegisterLogCallback(LogCallback handler) { s_LogCallback = handler; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
		internal string m_Scene;
		internal int m_Steps;
		internal float m_Progress;
		internal bool m_IsDone;
		bool m_Allow = true;

		internal AsyncOperation() { }

		internal static AsyncOperation Done() { AsyncOperation op = new AsyncOperation(); op.Finish(); return op; }

		public bool allowSceneActivation { get { return m_Allow; } set { m_Allow = value; } }
		public float progress { get { return m_Progress; } }
		/// <summary>
		/// Internal here, while Unity's AsyncOperation exposes isDone publicly.
		/// </summary>
		internal bool isDone { get { return m_IsDone; } }

		internal void Finish() { m_IsDone = true; m_Progress = 1f; }

		// Each frame: progress rises 0.3 a frame up to 0.9; with activation allowed the scene switches
		// at the end of that frame, then the operation is done.
		internal static void Advance()
		{
			foreach (AsyncOperation op in loading.ToArray())
			{
				if (op.m_Steps < 3) { op.m_Steps++; op.m_Progress = op.m_Steps >= 3 ? 0.9f : op.m_Steps * 0.3f; }
				if (op.m_Steps >= 3 && op.m_Allow)
				{
					loading.Remove(op);
					Engine.RequestLoad(op.m_Scene);
					Engine.pendingAsync = op;
				}
			}
		}
	}

	public sealed class Resources
	{
		static readonly Dictionary<string, Func<Object>> table = new Dictionary<string, Func<Object>>();
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		internal static void Register(string path, Func<Object> make) { table[path] = make; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object o;
			Func<Object> make;
			if (table.TryGetValue(path, out make))
			{
				if (!loaded.TryGetValue(path, out o) || o.m_Destroyed)
				{
					o = Build(make);
					loaded[path] = o;
				}
				// Unity loads the asset of the asked type at the path: an atlas prefab and its texture share one path.
				Object c = Convert(o, systemTypeInstance);
				if ((object)c != null) return c;
			}
			// With nothing registered for the path, this stub returns a cached blank object of the
			// asked type, unlike Unity, whose Resources.Load gives null for a missing asset.
			string key = path + "|" + systemTypeInstance.FullName;
			if (!loaded.TryGetValue(key, out o) || o.m_Destroyed)
			{
				o = Blank(path, systemTypeInstance);
				loaded[key] = o;
			}
			return o;
		}

		static Object Build(Func<Object> make)
		{
			Engine.assetDepth++;
			Engine.BeginBuild();
			try { return make(); }
			finally { Engine.EndBuild(); Engine.assetDepth--; }
		}

		static Object Convert(Object o, Type type)
		{
			if ((object)o == null || type.IsInstanceOfType(o)) return o;
			GameObject go = o as GameObject;
			if (go != null && typeof(Component).IsAssignableFrom(type)) return go.GetComponentByType(type);
			Component c = o as Component;
			if (c != null && type == typeof(GameObject)) return c.gameObject;
			return null;
		}

		// Missing art: a blank object of the asked type, named after the path's last part.
		static Object Blank(string path, Type type)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || type == typeof(Object))
			{
				Type comp = typeof(Component).IsAssignableFrom(type) && type != typeof(Transform) ? type : null;
				Object made = Build(() =>
				{
					GameObject go = new GameObject(name);
					return comp != null ? (Object)go.AddComponent(comp) : go;
				});
				return made;
			}
			Object o;
			if (type == typeof(Material)) o = new Material();
			else if (type == typeof(Cubemap)) o = new Cubemap();
			else if (typeof(Texture).IsAssignableFrom(type)) o = new Texture2D(2, 2);
			else o = (Object)Activator.CreateInstance(type, true);
			o.m_Name = name;
			return o;
		}

		/// <summary>
		/// Does nothing in this stub, unlike Unity, which unloads the asset from memory.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload) { }

		/// <summary>
		/// Unloads nothing here and returns an operation that is already finished.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return AsyncOperation.Done(); }

		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			List<Object> found = Engine.FindAll(type, true);
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result[i] = found[i];
			return result;
		}
	}

	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public sealed class Debug
	{
		/// <summary>
		/// Fixed at false here; Unity reports true in the editor and in development builds.
		/// </summary>
		public static bool isDebugBuild { get { return false; } }

		public static void Log(object message) { Write(LogType.Log, message == null ? "Null" : message.ToString(), Trace()); }

		// Unity's short form: "UnityEngine.Debug:Log(Object)" then "Class:Method()" per caller frame.
		static string Trace()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder("UnityEngine.Debug:Log(Object)\n");
			bool any = false;
			foreach (System.Diagnostics.StackFrame f in new System.Diagnostics.StackTrace(2, false).GetFrames())
			{
				System.Reflection.MethodBase m = f.GetMethod();
				if (m == null || m.DeclaringType == null || m.DeclaringType.Namespace == "System.Reflection") continue;
				if (m.DeclaringType.Assembly == typeof(Debug).Assembly) { if (any) break; continue; }
				any = true;
				sb.Append(m.DeclaringType.FullName).Append(':').Append(m.Name).Append("()\n");
			}
			return sb.ToString();
		}

		internal static void WriteException(Exception e)
		{
			// The engine's own reflection frames are left out of the trace.
			List<string> lines = new List<string>();
			foreach (string line in (e.StackTrace ?? "").Split('\n'))
				if (line.IndexOf("System.Reflection.", StringComparison.Ordinal) < 0) lines.Add(line.TrimEnd('\r'));
			Write(LogType.Exception, e.GetType().Name + ": " + e.Message, string.Join("\n", lines));
		}

		static bool inCallback;

		internal static void Write(LogType type, string condition, string stackTrace)
		{
			string prefix = type == LogType.Log ? "[log] " : type == LogType.Warning ? "[warning] "
				: type == LogType.Exception ? "[exception] " : "[error] ";
			Console.WriteLine(prefix + condition);
			if (type == LogType.Exception && stackTrace.Length > 0) Console.WriteLine(stackTrace);
			Application.LogCallback cb = Application.s_LogCallback;
			if (cb == null || inCallback) return;
			inCallback = true;
			try { cb(condition, stackTrace, type); }
			catch (Exception) { }
			finally { inCallback = false; }
		}
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public sealed class Screen
	{
		static int s_SleepTimeout = -2;
		/// <summary>
		/// Fixed at 1280 by 720 here, not the real window size as in Unity.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout { get { return s_SleepTimeout; } set { s_SleepTimeout = value; } }
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public sealed class SystemInfo
	{
		/// <summary>
		/// A fixed value in this stub, not the device's memory size as Unity reports.
		/// </summary>
		public static int systemMemorySize { get { return 2048; } }
	}

	public enum FullScreenMovieControlMode { Full = 0, Minimal = 1, CancelOnInput = 2, Hidden = 3 }

	public sealed class Handheld
	{
		/// <summary>
		/// Plays nothing in this stub: it prints the path and returns true at once.
		/// </summary>
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Console.WriteLine("[movie] " + path);
			return true;
		}
	}

	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public WWWForm() { }

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	// file:// URLs and plain paths are read at once; http(s) gets a real request (10 s timeout) through
	// EngineHost.proxy, and fails as with no network when there is none. The frame that first asks
	// isDone waits for the answer, so what a run does next does not hang on how fast it comes.
	public sealed class WWW : IDisposable
	{
		static HttpClient client;
		static readonly List<Task<string>> sent = new List<Task<string>>();
		string m_Text;
		bool m_Done;
		Task<string> m_Task;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				m_Task = Request(url, form);
				sent.Add(m_Task);
				return;
			}
			string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? url.Substring(7) : url;
			try { m_Text = File.ReadAllText(path); }
			catch (Exception) { m_Text = ""; }
			m_Done = true;
		}

		static async Task<string> Request(string url, WWWForm form)
		{
			if (EngineHost.proxy == null) throw new HttpRequestException("Could not resolve host: no network");
			if (client == null)
				client = new HttpClient(new HttpClientHandler { Proxy = new System.Net.WebProxy(EngineHost.proxy), UseProxy = true }) { Timeout = TimeSpan.FromSeconds(10) };
			HttpResponseMessage response = form == null
				? await client.GetAsync(url).ConfigureAwait(false)
				: await client.PostAsync(url, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false);
			string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
			if (!response.IsSuccessStatusCode) throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase);
			return body;
		}

		internal static void FinishAll()
		{
			try { Task.WaitAll(sent.ToArray()); } catch (AggregateException) { }
		}

		/// <summary>
		/// The version is ignored and nothing is cached; each call starts a plain new load.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

		internal bool isDone
		{
			get
			{
				if (!m_Done && m_Task != null)
				{
					try { m_Task.Wait(); } catch (AggregateException) { }
					if (m_Task.IsFaulted || m_Task.IsCanceled) m_Text = "";
					else m_Text = m_Task.Result;
					m_Done = true;
				}
				return m_Done;
			}
		}

		public string text { get { return isDone ? m_Text : ""; } }

		/// <summary>
		/// Empty in this stub, so disposing neither aborts a request nor frees anything.
		/// </summary>
		public void Dispose() { }
	}
}
