// Stand-in for the Unity 4 engine: MonoBehaviour, message calls by name, coroutines, Invoke and time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_EnableSent;
		internal bool m_Started;
		internal FrameMessages m_Frame;

		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.Start(this, routine, null); }

		public Coroutine StartCoroutine(string methodName) { return StartByName(methodName, null, false); }

		public Coroutine StartCoroutine(string methodName, object value) { return StartByName(methodName, value, true); }

		Coroutine StartByName(string methodName, object value, bool hasValue)
		{
			MethodInfo m = Messages.Find(GetType(), methodName, value, hasValue);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.Write(LogType.Error, "Coroutine '" + methodName + "' couldn't be started!", "");
				return null;
			}
			if (!Coroutines.CanStart(this)) return null;
			IEnumerator routine;
			try { routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value }); }
			catch (TargetInvocationException e) { Debug.WriteException(e.InnerException ?? e); return null; }
			return Coroutines.Start(this, routine, methodName);
		}

		public void StopCoroutine(string methodName) { Coroutines.StopByName(this, methodName); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Coroutines.AddInvoke(this, methodName, time, repeatRate);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	// Finds and calls message methods by name (private and inherited ones too), with Unity's argument rule.
	internal static class Messages
	{
		sealed class Candidate { public MethodInfo method; public Type param; }

		static readonly Dictionary<Type, Dictionary<string, Candidate[]>> cache = new Dictionary<Type, Dictionary<string, Candidate[]>>();
		static readonly Dictionary<MethodInfo, int> paramCounts = new Dictionary<MethodInfo, int>();

		static Candidate[] Candidates(Type type, string name)
		{
			Dictionary<string, Candidate[]> byName;
			if (!cache.TryGetValue(type, out byName)) { byName = new Dictionary<string, Candidate[]>(); cache[type] = byName; }
			Candidate[] found;
			if (byName.TryGetValue(name, out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition || m.GetParameters().Length > 1) continue;
					bool overridden = false;
					foreach (MethodInfo seen in list)
						if (seen.GetBaseDefinition() == m.GetBaseDefinition() && m.IsVirtual) overridden = true;
					if (!overridden) list.Add(m);
				}
			}
			found = new Candidate[list.Count];
			for (int i = 0; i < list.Count; i++)
			{
				ParameterInfo[] ps = list[i].GetParameters();
				found[i] = new Candidate { method = list[i], param = ps.Length == 0 ? null : ps[0].ParameterType };
				paramCounts[list[i]] = ps.Length;
			}
			byName[name] = found;
			return found;
		}

		// The method to call for this argument: one taking the argument, else one with no parameters.
		internal static MethodInfo Find(Type type, string name, object arg, bool hasArg)
		{
			MethodInfo none = null;
			foreach (Candidate c in Candidates(type, name))
			{
				if (c.param == null) { if (none == null) none = c.method; continue; }
				if (!hasArg) continue;
				Type pt = c.param;
				if (arg == null ? (!pt.IsValueType || Nullable.GetUnderlyingType(pt) != null) : pt.IsInstanceOfType(arg)) return c.method;
			}
			return none;
		}

		internal static void Invoke(MonoBehaviour mb, MethodInfo m, object arg)
		{
			try
			{
				int count;
				if (!paramCounts.TryGetValue(m, out count)) count = m.GetParameters().Length;
				object r = m.Invoke(mb, count == 0 ? null : new object[] { arg });
				IEnumerator e = r as IEnumerator;
				if (e != null && Coroutines.CanStart(mb)) Coroutines.Start(mb, e, null);
			}
			catch (TargetInvocationException e) { Debug.WriteException(e.InnerException ?? e); }
			catch (Exception e) { Debug.WriteException(e); }
		}

		// Calls the message on one behaviour; true when a method was found.
		internal static bool Call(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			MethodInfo m = Find(mb.GetType(), name, arg, hasArg);
			if (m == null) return false;
			Invoke(mb, m, arg);
			return true;
		}

		internal static bool Call(MonoBehaviour mb, string name) { return Call(mb, name, null, false); }

		static List<MonoBehaviour> Behaviours(GameObject go)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (Component c in go.m_Components)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.m_Destroyed) list.Add(mb);
			}
			return list;
		}

		// SendMessage: every behaviour of an active object, enabled or not.
		internal static bool Send(GameObject go, string name, object arg, bool hasArg)
		{
			if (!go.activeInHierarchy) return false;
			bool any = false;
			foreach (MonoBehaviour mb in Behaviours(go))
				if (!mb.m_Destroyed && Call(mb, name, arg, hasArg)) any = true;
			return any;
		}

		internal static bool Broadcast(Transform t, string name, object arg, bool hasArg)
		{
			bool any = Send(t.m_GameObject, name, arg, hasArg);
			foreach (Transform child in t.m_Children.ToArray())
				if (Broadcast(child, name, arg, hasArg)) any = true;
			return any;
		}

		// Trigger messages reach disabled behaviours too (as in Unity).
		internal static void SendTrigger(GameObject go, Collider other)
		{
			foreach (MonoBehaviour mb in Behaviours(go))
				if (!mb.m_Destroyed && go.m_MsgActive) Call(mb, "OnTriggerEnter", other, true);
		}

		// An engine message to every enabled behaviour of the active scene objects.
		internal static void ToAll(string name, object arg, bool hasArg)
		{
			foreach (GameObject go in Engine.Snapshot())
			{
				if (!go.m_MsgActive) continue;
				foreach (MonoBehaviour mb in Behaviours(go))
					if (mb.m_Enabled && mb.m_EnableSent && go.m_MsgActive && !mb.m_Destroyed) Call(mb, name, arg, hasArg);
			}
		}
	}

	// The per-frame message methods of one behaviour type (null where it has none).
	internal sealed class FrameMessages
	{
		internal MethodInfo start, update, lateUpdate, fixedUpdate;
		static readonly Dictionary<Type, FrameMessages> byType = new Dictionary<Type, FrameMessages>();

		internal static FrameMessages Of(MonoBehaviour mb)
		{
			if (mb.m_Frame != null) return mb.m_Frame;
			Type t = mb.GetType();
			FrameMessages f;
			if (!byType.TryGetValue(t, out f))
			{
				f = new FrameMessages();
				f.start = Messages.Find(t, "Start", null, false);
				f.update = Messages.Find(t, "Update", null, false);
				f.lateUpdate = Messages.Find(t, "LateUpdate", null, false);
				f.fixedUpdate = Messages.Find(t, "FixedUpdate", null, false);
				byType[t] = f;
			}
			mb.m_Frame = f;
			return f;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal int readyFrame;            // yield null: resume at or after this frame
		internal double until = -1;         // WaitForSeconds: game time to resume
		internal int endOfFrame = -1;       // WaitForEndOfFrame: frame whose end resumes it
		internal object waitOn;             // Coroutine, AsyncOperation or WWW
		internal Coroutine() { }
	}

	internal static class Coroutines
	{
		static readonly List<Coroutine> running = new List<Coroutine>();
		internal static bool inEndOfFrame;

		sealed class Invocation { public MonoBehaviour owner; public string method; public double next; public float rate; }
		static readonly List<Invocation> invokes = new List<Invocation>();

		internal static bool CanStart(MonoBehaviour mb)
		{
			if (mb.m_GameObject != null && mb.m_GameObject.activeInHierarchy && !mb.m_GameObject.m_IsAsset) return true;
			Debug.Write(LogType.Error, "Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!", "");
			return false;
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null || !CanStart(owner)) return null;
			Coroutine co = new Coroutine();
			co.owner = owner;
			co.methodName = name;
			co.stack.Push(routine);
			running.Add(co);
			Step(co);
			return co;
		}

		// Runs the coroutine until it yields something to wait for, or ends.
		static void Step(Coroutine co)
		{
			co.waitOn = null; co.until = -1; co.endOfFrame = -1; co.readyFrame = 0;
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.WriteException(e); Finish(co); return; }
				if (co.done) return;   // stopped from inside its own step
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { Finish(co); return; }
					continue;
				}
				object y = top.Current;
				IEnumerator nested = y as IEnumerator;
				if (nested != null) { co.stack.Push(nested); continue; }
				WaitForSeconds ws = y as WaitForSeconds;
				if (ws != null) co.until = Time.s_Time + ws.m_Seconds - 1e-6;
				else if (y is WaitForEndOfFrame) co.endOfFrame = inEndOfFrame ? Time.frameCount + 1 : Time.frameCount;
				else if (y is Coroutine || y is AsyncOperation || y is WWW) co.waitOn = y;
				else co.readyFrame = Time.frameCount + 1;
				return;
			}
		}

		static void Finish(Coroutine co)
		{
			co.done = true;
			co.stack.Clear();
			running.Remove(co);
		}

		static bool Ready(Coroutine co)
		{
			if (co.endOfFrame >= 0) return false;
			if (co.until >= 0) return Time.s_Time >= co.until;
			if (co.waitOn != null)
			{
				Coroutine other = co.waitOn as Coroutine;
				if (other != null) return other.done;
				AsyncOperation op = co.waitOn as AsyncOperation;
				if (op != null) return op.isDone;
				return ((WWW)co.waitOn).isDone;
			}
			return Time.frameCount >= co.readyFrame;
		}

		static bool Alive(Coroutine co)
		{
			MonoBehaviour mb = co.owner;
			return !co.done && !mb.m_Destroyed && mb.m_GameObject != null && mb.m_GameObject.activeInHierarchy;
		}

		// After Update: coroutines that waited a frame, for seconds, or for an operation.
		internal static void RunAfterUpdate()
		{
			foreach (Coroutine co in running.ToArray())
			{
				if (!Alive(co)) { if (!co.done) Finish(co); continue; }
				if (Ready(co)) Step(co);
			}
			foreach (Invocation inv in invokes.ToArray())
			{
				if (!invokes.Contains(inv)) continue;
				MonoBehaviour mb = inv.owner;
				if (mb.m_Destroyed) { invokes.Remove(inv); continue; }
				if (Time.s_Time + 1e-6 < inv.next) continue;
				if (inv.rate > 0f) inv.next += inv.rate; else invokes.Remove(inv);
				if (mb.m_GameObject.activeInHierarchy) Messages.Call(mb, inv.method);
			}
		}

		// After LateUpdate: WaitForEndOfFrame.
		internal static void RunEndOfFrame()
		{
			inEndOfFrame = true;
			try
			{
				foreach (Coroutine co in running.ToArray())
				{
					if (!Alive(co)) { if (!co.done) Finish(co); continue; }
					if (co.endOfFrame >= 0 && co.endOfFrame <= Time.frameCount) Step(co);
				}
			}
			finally { inEndOfFrame = false; }
		}

		internal static void StopByName(MonoBehaviour mb, string name)
		{
			foreach (Coroutine co in running.ToArray())
				if (co.owner == mb && co.methodName == name) Finish(co);
		}

		// The object was deactivated or destroyed: its coroutines end.
		internal static void StopAll(GameObject go)
		{
			foreach (Coroutine co in running.ToArray())
				if ((object)co.owner.m_GameObject == go) Finish(co);
		}

		internal static void StopAll(MonoBehaviour mb)
		{
			foreach (Coroutine co in running.ToArray())
				if ((object)co.owner == mb) Finish(co);
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate)
		{
			Invocation inv = new Invocation();
			inv.owner = mb; inv.method = method; inv.next = Time.s_Time + time; inv.rate = rate;
			invokes.Add(inv);
		}

		internal static void CancelInvokes(MonoBehaviour mb)
		{
			invokes.RemoveAll(i => (object)i.owner == mb);
		}
	}

	public sealed class Time
	{
		internal const float Step = 1f / 60f;
		internal const float FixedStep = 0.02f;
		internal static double s_Time, s_LevelStart, s_Realtime;
		internal static float s_DeltaTime, s_TimeScale = 1f;
		internal static int s_FrameCount;

		public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = value; } }
		public static float deltaTime { get { return s_DeltaTime; } }
		public static float time { get { return (float)s_Time; } }
		public static float timeSinceLevelLoad { get { return (float)(s_Time - s_LevelStart); } }
		/// <summary>
		/// This returns a stored field that changes only when the stub's own code sets it. Unity's
		/// realtimeSinceStartup reads the real clock.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)s_Realtime; } }
		public static int frameCount { get { return s_FrameCount; } }
	}
}
