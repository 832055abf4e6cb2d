// Stand-in for the Unity 4 engine: input (one simulated pointer/touch, keys), raycasts and trigger colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Input
	{
		internal static GameObject pointerTarget;   // what the simulated pointer is over
		internal static bool pressed;
		internal static int downFrame = -1, upFrame = -1, moveFrame = -1, keyFrame = -1;
		internal static string keyName;
		internal static string typed = "";
		internal static int typedFrame = -1;
		internal static Vector3 pointer = new Vector3(640f, 360f, 0f);

		public static Vector3 mousePosition { get { return pointer; } }

		public static bool GetMouseButtonDown(int button) { return button == 0 && downFrame == Time.frameCount; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && upFrame == Time.frameCount; }
		public static bool GetMouseButton(int button) { return button == 0 && pressed; }

		public static int touchCount { get { return pressed || upFrame == Time.frameCount ? 1 : 0; } }

		public static Touch GetTouch(int index)
		{
			if (index != 0 || touchCount == 0) throw new ArgumentException("Index out of bounds.");
			int f = Time.frameCount;
			TouchPhase phase = downFrame == f ? TouchPhase.Began : upFrame == f ? TouchPhase.Ended
				: moveFrame == f ? TouchPhase.Moved : TouchPhase.Stationary;
			return new Touch(phase, new Vector2(pointer.x, pointer.y));
		}

		public static bool GetKey(string name)
		{
			return keyFrame == Time.frameCount && keyName != null && string.Equals(keyName, name, StringComparison.OrdinalIgnoreCase);
		}

		public static bool GetKeyDown(KeyCode key) { return GetKey(key.ToString()); }

		public static string inputString { get { return typedFrame == Time.frameCount ? typed : ""; } }
	}

	public struct Touch
	{
		TouchPhase m_Phase;
		Vector2 m_Position;

		internal Touch(TouchPhase phase, Vector2 position) { m_Phase = phase; m_Position = position; }

		public TouchPhase phase { get { return m_Phase; } }
		public Vector2 position { get { return m_Position; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode
	{
		R = 114
	}

	public struct LayerMask
	{
		int m_Mask;

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }
	}

	public struct Ray
	{
		internal Vector3 m_Origin;
		internal Vector3 m_Direction;

		internal Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction; }
	}

	public struct RaycastHit
	{
		internal Collider m_Collider;
		internal Vector3 m_Point;

		public Vector3 point { get { return m_Point; } set { m_Point = value; } }
		public Collider collider { get { return m_Collider; } }
		public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
	}

	public class Physics
	{
		const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray)
		{
			RaycastHit hit;
			return Cast(ray, out hit, float.PositiveInfinity, DefaultRaycastLayers);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Cast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			return Cast(ray, out hitInfo, distance, DefaultRaycastLayers);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			return Cast(ray, out hitInfo, distance, layerMask);
		}

		// The ray goes into the screen (+z) through the pointer's target and hits the first collider on its way: the
		// target's, unless another collider lies over it (see Over). The collider hit is active and enabled, lies on a
		// layer of the mask, and lies within the distance of the ray's origin (the camera).
		static bool Cast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			GameObject go = Input.pointerTarget;
			if (go == null || !go.activeInHierarchy) return false;
			Collider c = go.GetComponent<Collider>();
			if (c == null || !c.enabled) return false;
			c = Over(c, layerMask);
			if ((layerMask & (1 << c.m_GameObject.m_Layer)) == 0) return false;
			Vector3 p = c.bounds.center;
			if (Vector3.Distance(ray.m_Origin, p) > distance) return false;
			hit.m_Collider = c;
			// The point under the pointer: the target's centre, moved by a drag since the press.
			float k = 1f / (Screen.height * 0.5f);
			hit.m_Point = p + new Vector3((Input.pointer.x - Screen.width * 0.5f) * k, (Input.pointer.y - Screen.height * 0.5f) * k, 0f);
			return true;
		}

		// The nearest collider of the mask's layers that lies over the target: nearer the camera, its box holding the
		// target's box and larger. The scene table gives most buttons no size (a unit box at their parent's centre), so
		// those do not cover one another; an area that the table sizes, such as a panel laid over others, does.
		static Collider Over(Collider target, int layerMask)
		{
			Bounds t = target.bounds;
			Collider top = target;
			float near = t.center.z - t.extents.z;
			foreach (Collider o in Engine.colliders)
			{
				if (!o.m_Enabled || o.m_Destroyed || !o.m_GameObject.activeInHierarchy || (layerMask & (1 << o.m_GameObject.m_Layer)) == 0) continue;
				Bounds b = o.bounds;
				if (b.center.z - b.extents.z >= near || b.extents.x * b.extents.y <= t.extents.x * t.extents.y) continue;
				if (Math.Abs(t.center.x - b.center.x) + t.extents.x > b.extents.x || Math.Abs(t.center.y - b.center.y) + t.extents.y > b.extents.y) continue;
				top = o;
				near = b.center.z - b.extents.z;
			}
			return top;
		}

		// Trigger pairs that overlapped after the last test.
		static HashSet<long> touching = new HashSet<long>();
		static Dictionary<Collider, int> ids = new Dictionary<Collider, int>(ReferenceEqualityComparer.Instance);
		static int nextId;

		static int Id(Collider c)
		{
			int id;
			if (!ids.TryGetValue(c, out id)) { id = ++nextId; ids[c] = id; }
			return id;
		}

		internal static void TestTriggers()
		{
			List<Collider> all = new List<Collider>();
			int triggers = 0;
			foreach (Collider c in Engine.colliders)
			{
				if (!c.m_Enabled || c.m_Destroyed || !c.m_GameObject.m_MsgActive) continue;
				all.Add(c);
				if (c.m_IsTrigger) triggers++;
			}
			if (triggers == 0 && touching.Count == 0) return;
			// Only pairs with a trigger are tested: triggers first, then the rest.
			all.Sort((x, y) => (y.m_IsTrigger ? 1 : 0) - (x.m_IsTrigger ? 1 : 0));
			Bounds[] boxes = new Bounds[all.Count];
			for (int i = 0; i < all.Count; i++) boxes[i] = all[i].bounds;
			HashSet<long> now = new HashSet<long>();
			List<KeyValuePair<Collider, Collider>> entered = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < triggers; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					if (all[i].m_GameObject == all[j].m_GameObject) continue;
					if (!Overlap(boxes[i], boxes[j])) continue;
					int a = Id(all[i]), b = Id(all[j]);
					long key = a < b ? ((long)a << 32) | (uint)b : ((long)b << 32) | (uint)a;
					now.Add(key);
					if (!touching.Contains(key)) entered.Add(new KeyValuePair<Collider, Collider>(all[i], all[j]));
				}
			}
			touching = now;
			if (ids.Count > 256)
			{
				HashSet<Collider> alive = new HashSet<Collider>(all, ReferenceEqualityComparer.Instance);
				List<Collider> gone = new List<Collider>();
				foreach (Collider c in ids.Keys) if (!alive.Contains(c)) gone.Add(c);
				foreach (Collider c in gone) ids.Remove(c);
			}
			foreach (KeyValuePair<Collider, Collider> p in entered)
			{
				if (p.Key.m_GameObject.m_MsgActive) Messages.SendTrigger(p.Key.m_GameObject, p.Value);
				if (p.Value.m_GameObject.m_MsgActive) Messages.SendTrigger(p.Value.m_GameObject, p.Key);
			}
		}

		static bool Overlap(Bounds a, Bounds b)
		{
			Vector3 d = a.center - b.center, e = a.extents, f = b.extents;
			return Math.Abs(d.x) <= e.x + f.x && Math.Abs(d.y) <= e.y + f.y && Math.Abs(d.z) <= e.z + f.z;
		}
	}
}
