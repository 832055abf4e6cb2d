// Stand-in for the Unity 4 engine: the host's handle on the engine (scene table, frames, input, reading).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineHost
	{
		// --- set-up (before the first scene) ---
		public static string persistentDataPath;
		public static string streamingAssetsPath;
		public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
		public static RuntimePlatform platform = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer;
		// WWW's http requests go through this proxy (an address on this machine); with none they fail
		// as with no network, so nothing leaves the machine.
		public static string proxy;

		public static void SetSeed(int seed) { Random.Seed(seed); }

		public static void RegisterScene(string name, Action build)
		{
			Engine.scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		public static void RegisterResource(string path, Func<Object> make) { Resources.Register(path, make); }

		// --- running ---
		public static void LoadFirstScene(string name) { Engine.LoadSceneNow(name); }

		public static void Frame() { Engine.Frame(); }

		public static void RunSeconds(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / Time.Step - 1e-4);
			for (int i = 0; i < frames; i++) Engine.Frame();
		}

		public static bool Tap(string nameOrPath)
		{
			if (!Press(nameOrPath)) return false;
			Release();
			return true;
		}

		public static bool Press(string nameOrPath)
		{
			GameObject go = FindActive(nameOrPath);
			if (go == null) return false;
			Input.pointerTarget = go;
			Input.pointer = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
			Input.pressed = true;
			Input.downFrame = Time.frameCount + 1;
			Engine.Frame();
			return true;
		}

		public static void Release()
		{
			Input.pressed = false;
			Input.upFrame = Time.frameCount + 1;
			Engine.Frame();
			Input.pointerTarget = null;
		}

		public static void Drag(float dx, float dy)
		{
			Input.pointer = new Vector3(Input.pointer.x + dx, Input.pointer.y + dy, 0f);
			Input.moveFrame = Time.frameCount + 1;
			Engine.Frame();
		}

		public static void Key(string keyName)
		{
			Input.keyName = keyName;
			Input.keyFrame = Time.frameCount + 1;
			Engine.Frame();
		}

		public static void Type(string text)
		{
			Input.typed = text;
			Input.typedFrame = Time.frameCount + 1;
			Engine.Frame();
		}

		// Leaving the app (focus off) and coming back, as a phone reports both: focus, then pause.
		public static void Focus(bool focused)
		{
			Messages.ToAll("OnApplicationFocus", focused, true);
			Messages.ToAll("OnApplicationPause", !focused, true);
		}

		public static bool quitRequested { get { return Application.s_QuitRequested; } }

		// At the program's end: lets WWW requests already sent finish (each within its timeout).
		public static void FinishRequests() { WWW.FinishAll(); }

		// --- reading the screen ---
		public static GameObject[] Roots()
		{
			List<GameObject> roots = new List<GameObject>();
			foreach (GameObject go in Engine.SceneObjects())
				if (!go.m_Destroyed && go.m_Transform.m_Parent == null) roots.Add(go);
			return roots.ToArray();
		}

		public static string PathOf(GameObject go)
		{
			string path = go.m_Name;
			for (Transform t = go.m_Transform.m_Parent; t != null; t = t.m_Parent) path = t.m_GameObject.m_Name + "/" + path;
			return path;
		}

		// "NAME#N" (or "PATH#N"): the N-th active object of that name, in creation order, where a list repeats a name.
		public static GameObject FindActive(string nameOrPath)
		{
			int hash = nameOrPath.LastIndexOf('#');
			int nth = 0;
			if (hash > 0 && int.TryParse(nameOrPath.Substring(hash + 1), out nth)) nameOrPath = nameOrPath.Substring(0, hash);
			bool isPath = nameOrPath.IndexOf('/') >= 0;
			GameObject first = null;
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (go.m_Destroyed || !go.activeInHierarchy) continue;
				if (isPath)
				{
					string p = PathOf(go);
					if (p != nameOrPath && !p.EndsWith("/" + nameOrPath)) continue;
				}
				else if (go.m_Name != nameOrPath) continue;
				if (nth > 0)
				{
					if (--nth == 0) return go;
					continue;
				}
				Collider c = go.GetComponent<Collider>();
				if (c != null && c.enabled) return go;
				if (first == null) first = go;
			}
			return first;
		}
	}
}
