// Stand-in for the Unity 4 engine: the frame loop, object lifetime, activation and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();     // scene objects, creation order
		static readonly List<WeakReference<Object>> assets = new List<WeakReference<Object>>();
		static readonly List<List<GameObject>> buildStack = new List<List<GameObject>>();
		internal static int assetDepth;
		static readonly List<Object> destroyQueue = new List<Object>();
		static double fixedAccumulator;
		static List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();   // enabled, Start not yet called
		internal static readonly List<Collider> colliders = new List<Collider>();

		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static string loadedLevelName = "";
		internal static int loadedLevel = -1;
		static string pendingScene;
		internal static AsyncOperation pendingAsync;

		// ---------- registry ----------

		internal static void Register(GameObject go)
		{
			if (assetDepth > 0) go.m_IsAsset = true;
			if (buildStack.Count > 0) { go.m_Deferred = true; buildStack[buildStack.Count - 1].Add(go); }
			if (!go.m_IsAsset) objects.Add(go);
		}

		internal static void RegisterAsset(Object o)
		{
			if (assets.Count > 256) assets.RemoveAll(w => { Object t; return !w.TryGetTarget(out t); });
			assets.Add(new WeakReference<Object>(o));
		}

		internal static List<GameObject> SceneObjects() { return objects; }
		internal static GameObject[] Snapshot() { return objects.ToArray(); }

		internal static List<Object> FindAll(Type type, bool includeInactive)
		{
			List<Object> found = new List<Object>();
			bool wantGo = type.IsAssignableFrom(typeof(GameObject));
			foreach (GameObject go in objects)
			{
				if (go.m_Destroyed || (!includeInactive && !go.activeInHierarchy)) continue;
				if (wantGo) found.Add(go);
				foreach (Component c in go.m_Components)
					if (type.IsInstanceOfType(c) && !c.m_Destroyed) found.Add(c);
			}
			if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
			{
				foreach (WeakReference<Object> w in assets.ToArray())
				{
					Object o;
					if (w.TryGetTarget(out o) && !o.m_Destroyed && type.IsInstanceOfType(o)) found.Add(o);
				}
			}
			return found;
		}

		internal static GameObject FindGameObject(string name)
		{
			if (name.IndexOf('/') < 0)
			{
				foreach (GameObject go in objects)
					if (go.m_Name == name && go.activeInHierarchy) return go;
				return null;
			}
			bool rooted = name.StartsWith("/");
			string path = name.TrimStart('/');
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			string rest = slash < 0 ? "" : path.Substring(slash + 1);
			foreach (GameObject go in objects)
			{
				if (go.m_Name != first || (rooted && go.m_Transform.m_Parent != null) || go.m_Destroyed) continue;
				Transform t = rest.Length == 0 ? go.m_Transform : go.m_Transform.Find(rest);
				if (t != null && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
			}
			return null;
		}

		static readonly Dictionary<string, Type> typesByName = new Dictionary<string, Type>();

		internal static Type FindComponentType(string name)
		{
			Type found;
			if (typesByName.TryGetValue(name, out found)) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name, false) ?? a.GetType("UnityEngine." + name, false);
				if (t != null && typeof(Component).IsAssignableFrom(t)) { found = t; break; }
			}
			if (found != null) typesByName[name] = found;
			return found;
		}

		// ---------- deferred building (scenes, resources, copies) ----------

		internal static void BeginBuild() { buildStack.Add(new List<GameObject>()); }

		internal static void EndBuild()
		{
			List<GameObject> made = buildStack[buildStack.Count - 1];
			buildStack.RemoveAt(buildStack.Count - 1);
			if (buildStack.Count > 0) { buildStack[buildStack.Count - 1].AddRange(made); return; }
			foreach (GameObject go in made) go.m_Deferred = false;
			foreach (GameObject go in made)
				if (!go.m_Destroyed && !go.m_IsAsset && !go.m_MsgActive && go.activeInHierarchy) Activate(go);
		}

		// ---------- activation ----------

		internal static void RefreshActivation(GameObject go)
		{
			if (go.m_IsAsset) return;
			Refresh(go.m_Transform);
		}

		static void Refresh(Transform t)
		{
			GameObject go = t.m_GameObject;
			if (go.m_Destroyed || go.m_IsAsset) return;
			if (!go.m_Deferred)
			{
				bool want = go.activeInHierarchy;
				if (want && !go.m_MsgActive) Activate(go);
				else if (!want && go.m_MsgActive) Deactivate(go);
			}
			foreach (Transform child in t.m_Children.ToArray())
				if (child.m_Parent == t) Refresh(child);
		}

		static List<MonoBehaviour> Behaviours(GameObject go)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (Component c in go.m_Components) { MonoBehaviour mb = c as MonoBehaviour; if (mb != null) list.Add(mb); }
			return list;
		}

		static void Activate(GameObject go)
		{
			go.m_MsgActive = true;
			foreach (MonoBehaviour mb in Behaviours(go))
			{
				if (!go.m_MsgActive || go.m_Destroyed) return;
				if (mb.m_Destroyed) continue;
				AwakeAndEnable(mb);
			}
		}

		static void AwakeAndEnable(MonoBehaviour mb)
		{
			if (!mb.m_Awoken) { mb.m_Awoken = true; Messages.Call(mb, "Awake"); }
			if (mb.m_Enabled && !mb.m_EnableSent && mb.m_GameObject.m_MsgActive && !mb.m_Destroyed)
			{
				mb.m_EnableSent = true;
				if (!mb.m_Started) pendingStart.Add(mb);
				Messages.Call(mb, "OnEnable");
			}
		}

		static void Deactivate(GameObject go)
		{
			go.m_MsgActive = false;
			foreach (MonoBehaviour mb in Behaviours(go))
			{
				if (mb.m_EnableSent && !mb.m_Destroyed) { mb.m_EnableSent = false; Messages.Call(mb, "OnDisable"); }
			}
			Coroutines.StopAll(go);
		}

		internal static void ComponentAdded(GameObject go, Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && go.m_MsgActive && !go.m_Deferred && !go.m_IsAsset) AwakeAndEnable(mb);
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			GameObject go = mb.m_GameObject;
			if (go == null || !go.m_MsgActive || !mb.m_Awoken) return;
			if (mb.m_Enabled && !mb.m_EnableSent)
			{
				mb.m_EnableSent = true;
				if (!mb.m_Started) pendingStart.Add(mb);
				Messages.Call(mb, "OnEnable");
			}
			else if (!mb.m_Enabled && mb.m_EnableSent) { mb.m_EnableSent = false; Messages.Call(mb, "OnDisable"); }
		}

		// ---------- destruction ----------

		internal static void Destroy(Object obj)
		{
			if ((object)obj == null || obj.m_Destroyed) return;
			if (obj is Transform)
			{
				Debug.Write(LogType.Error, "Destroying the transform component is not allowed.", "");
				return;
			}
			GameObject go = obj as GameObject;
			if (go != null) { if (go.m_PendingDestroy) return; go.m_PendingDestroy = true; }
			if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj);
		}

		static void ProcessDestroyQueue()
		{
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				List<Transform> tree = new List<Transform>();
				Collect(go.m_Transform, tree);
				foreach (Transform t in tree) if (t.m_GameObject.m_MsgActive) Deactivate(t.m_GameObject);
				foreach (Transform t in tree)
				{
					foreach (MonoBehaviour mb in Behaviours(t.m_GameObject))
						if (mb.m_Awoken && !mb.m_Destroyed) { mb.m_Awoken = false; Messages.Call(mb, "OnDestroy"); }
				}
				if (go.m_Transform.m_Parent != null) go.m_Transform.m_Parent.m_Children.Remove(go.m_Transform);
				go.m_Transform.m_Parent = null;
				foreach (Transform t in tree)
				{
					GameObject g = t.m_GameObject;
					g.m_Destroyed = true;
					g.m_MsgActive = false;
					foreach (Component c in g.m_Components)
					{
						c.m_Destroyed = true;
						if (c is Collider) RemoveCollider((Collider)c);
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null) Coroutines.CancelInvokes(mb);
					}
					Coroutines.StopAll(g);
					objects.Remove(g);
				}
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				MonoBehaviour mb = comp as MonoBehaviour;
				if (mb != null)
				{
					if (mb.m_EnableSent) { mb.m_EnableSent = false; Messages.Call(mb, "OnDisable"); }
					if (mb.m_Awoken) { mb.m_Awoken = false; Messages.Call(mb, "OnDestroy"); }
					Coroutines.StopAll(mb);
					Coroutines.CancelInvokes(mb);
				}
				comp.m_Destroyed = true;
				if (comp is Collider) RemoveCollider((Collider)comp);
				if (comp.m_GameObject != null) comp.m_GameObject.m_Components.Remove(comp);
				return;
			}
			obj.m_Destroyed = true;
		}

		static void RemoveCollider(Collider c) { colliders.RemoveAll(x => ReferenceEquals(x, c)); }

		static void Collect(Transform t, List<Transform> list)
		{
			list.Add(t);
			foreach (Transform c in t.m_Children) Collect(c, list);
		}

		// ---------- scenes ----------

		internal static int SceneIndex(string name)
		{
			for (int i = 0; i < scenes.Count; i++) if (scenes[i].Key == name) return i;
			return -1;
		}

		internal static void RequestLoad(string name)
		{
			if (SceneIndex(name) < 0)
			{
				Debug.Write(LogType.Error, "Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.", "");
				return;
			}
			pendingScene = name;
		}

		internal static void LoadSceneNow(string name)
		{
			int index = SceneIndex(name);
			if (index < 0) { RequestLoad(name); return; }
			ProcessDestroyQueue();
			foreach (GameObject go in Snapshot())
				if (!go.m_Destroyed && go.m_Transform.m_Parent == null && !go.m_DontDestroy) DestroyNow(go);
			loadedLevelName = name;
			loadedLevel = index;
			Time.s_LevelStart = Time.s_Time;
			BeginBuild();
			try { scenes[index].Value(); }
			catch (Exception e) { Debug.WriteException(e); }
			finally { EndBuild(); }
			Messages.ToAll("OnLevelWasLoaded", index, true);
		}

		// ---------- the frame ----------

		internal static void Frame()
		{
			Time.s_FrameCount++;
			// Each frame's deltaTime is Time.Step scaled by timeScale, not a measured frame
			// duration as in Unity.
			Time.s_DeltaTime = Time.Step * Time.s_TimeScale;
			Time.s_Time += Time.s_DeltaTime;
			Time.s_Realtime += Time.Step;

			RunStarts();
			fixedAccumulator += Time.s_DeltaTime;
			while (fixedAccumulator >= Time.FixedStep - 1e-7)
			{
				fixedAccumulator -= Time.FixedStep;
				EachBehaviour(Phase.FixedUpdate);
			}
			if (Time.s_TimeScale > 0f) Physics.TestTriggers();

			RunStarts();   // behaviours enabled by FixedUpdate or a trigger
			EachBehaviour(Phase.Update);
			Coroutines.RunAfterUpdate();
			AsyncOperation.Advance();
			EachBehaviour(Phase.LateUpdate);
			Coroutines.RunEndOfFrame();
			ProcessDestroyQueue();
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadSceneNow(name);
				if (pendingAsync != null) { pendingAsync.Finish(); pendingAsync = null; }
			}
		}

		enum Phase { FixedUpdate, Update, LateUpdate }

		// Start, once, for behaviours enabled on active objects that have not started yet.
		static void RunStarts()
		{
			if (pendingStart.Count == 0) return;
			List<MonoBehaviour> list = pendingStart;
			pendingStart = new List<MonoBehaviour>();
			foreach (MonoBehaviour mb in list)
			{
				if (mb.m_Started || mb.m_Destroyed || !mb.m_Enabled || !mb.m_EnableSent || !mb.m_GameObject.m_MsgActive) continue;
				mb.m_Started = true;
				MethodInfo m = FrameMessages.Of(mb).start;
				if (m != null) Messages.Invoke(mb, m, null);
			}
		}

		static void EachBehaviour(Phase phase)
		{
			foreach (GameObject go in Snapshot())
			{
				if (!go.m_MsgActive || go.m_Destroyed) continue;
				List<Component> comps = go.m_Components;
				for (int i = 0; i < comps.Count; i++)
				{
					if (!go.m_MsgActive) break;
					MonoBehaviour mb = comps[i] as MonoBehaviour;
					if ((object)mb == null || mb.m_Destroyed || !mb.m_Enabled || !mb.m_EnableSent) continue;
					if (!mb.m_Started) continue;
					FrameMessages f = FrameMessages.Of(mb);
					MethodInfo m = phase == Phase.Update ? f.update : phase == Phase.LateUpdate ? f.lateUpdate : f.fixedUpdate;
					if (m != null) Messages.Invoke(mb, m, null);
				}
			}
		}
	}

	// Instantiate: a deep copy of a hierarchy with references into it remapped to the copies.
	internal static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		internal static Object Instantiate(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if ((object)original == null || original.m_Destroyed)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject srcGo = original as GameObject;
			Component srcComp = original as Component;
			if (srcGo == null && srcComp == null)
			{
				Object copy = original.ShallowCopy();
				copy.m_Name = original.m_Name + "(Clone)";
				Engine.RegisterAsset(copy);
				return copy;
			}
			if (srcGo == null) srcGo = srcComp.m_GameObject;

			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			Engine.BeginBuild();
			GameObject root;
			try
			{
				root = CopyTree(srcGo.m_Transform, map).m_GameObject;
				root.m_Name = srcGo.m_Name + "(Clone)";
				foreach (KeyValuePair<Object, Object> p in map)
					if (p.Value is Component && !(p.Value is Transform)) Remap((Component)p.Value, map);
				if (place)
				{
					root.m_Transform.m_LocalPosition = position;
					root.m_Transform.m_LocalRotation = rotation;
				}
			}
			finally { Engine.EndBuild(); }
			if (srcComp != null) { Object c; return map.TryGetValue(srcComp, out c) ? c : null; }
			return root;
		}

		static Transform CopyTree(Transform src, Dictionary<Object, Object> map)
		{
			GameObject sg = src.m_GameObject;
			GameObject g = new GameObject(sg.m_Name, true);
			g.m_ActiveSelf = sg.m_ActiveSelf;
			g.m_Tag = sg.m_Tag;
			g.m_Layer = sg.m_Layer;
			g.isStatic = sg.isStatic;
			map[sg] = g;
			foreach (Component c in sg.m_Components)
			{
				if (c.m_Destroyed) continue;
				Component copy = (Component)c.ShallowCopy();
				copy.m_GameObject = g;
				MonoBehaviour mb = copy as MonoBehaviour;
				if (mb != null) { mb.m_Awoken = false; mb.m_EnableSent = false; mb.m_Started = false; mb.m_Frame = null; }
				Transform t = copy as Transform;
				if (t != null)
				{
					t.m_Parent = null;
					t.m_Children = new List<Transform>();
					g.m_Transform = t;
				}
				g.m_Components.Add(copy);
				if (copy is Collider) Engine.colliders.Add((Collider)copy);
				map[c] = copy;
			}
			foreach (Transform child in src.m_Children)
			{
				Transform tc = CopyTree(child, map);
				tc.m_Parent = g.m_Transform;
				g.m_Transform.m_Children.Add(tc);
			}
			return g.m_Transform;
		}

		static FieldInfo[] Fields(Type type)
		{
			FieldInfo[] fields;
			if (fieldCache.TryGetValue(type, out fields)) return fields;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly && f.DeclaringType.Assembly == typeof(Object).Assembly) continue;
					Type ft = f.FieldType;
					if (ft.IsPrimitive || ft.IsEnum || ft == typeof(string) || (ft.IsValueType && ft.Assembly == typeof(Object).Assembly)) continue;
					list.Add(f);
				}
			}
			fields = list.ToArray();
			fieldCache[type] = fields;
			return fields;
		}

		static void Remap(Component copy, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields(copy.GetType()))
			{
				if (f.Name == "m_GameObject" && f.DeclaringType == typeof(Component)) continue;
				object v = f.GetValue(copy);
				if (v == null) continue;
				// Delegates and events are not serialized by Unity: a copy starts without subscribers.
				if (v is Delegate) { f.SetValue(copy, null); continue; }
				object nv = RemapValue(v, map);
				if (!ReferenceEquals(nv, v)) f.SetValue(copy, nv);
			}
		}

		static object RemapValue(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (o != null || v is Object)
			{
				Object m;
				return map.TryGetValue((Object)v, out m) ? m : v;
			}
			Array arr = v as Array;
			if (arr != null)
			{
				Array copy = (Array)arr.Clone();
				Type et = arr.GetType().GetElementType();
				if (!et.IsValueType && arr.Rank == 1)
					for (int i = 0; i < copy.Length; i++)
					{
						object e = copy.GetValue(i);
						if (e is Object) copy.SetValue(RemapValue(e, map), i);
					}
				return copy;
			}
			Type vt = v.GetType();
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)v;
				IList copy = (IList)Activator.CreateInstance(vt, src.Count);
				bool refs = !vt.GetGenericArguments()[0].IsValueType;
				foreach (object e in src) copy.Add(refs && e is Object ? RemapValue(e, map) : e);
				return copy;
			}
			return v;
		}
	}
}
