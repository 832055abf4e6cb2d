// Stand-in for the Unity 4 engine: objects, game objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal string m_Name = "";
		internal bool m_Destroyed;

		public string name
		{
			get { Component c = this as Component; return c != null && (object)c.m_GameObject != null ? c.m_GameObject.m_Name : m_Name; }
			set { Component c = this as Component; if (c != null && (object)c.m_GameObject != null) c.m_GameObject.m_Name = value; else m_Name = value; }
		}

		static bool IsDead(Object o) { return (object)o == null || o.m_Destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsDead(a), bn = IsDead(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsDead(o); }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (other != null && (object)o == null) return false;
			return this == o;
		}

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static Object Instantiate(Object original) { return Cloner.Instantiate(original, false, Vector3.zero, Quaternion.identity); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Instantiate(original, true, position, rotation);
		}

		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component) go = ((Component)target).m_GameObject;
			if ((object)go != null) go.transform.root.gameObject.m_DontDestroy = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = Engine.FindAll(type, false);
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result[i] = found[i];
			return result;
		}

		public static Object FindObjectOfType(Type type)
		{
			List<Object> found = Engine.FindAll(type, false);
			return found.Count > 0 ? found[0] : null;
		}

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_MsgActive;      // Awake/OnEnable state delivered (messages treat it as active)
		internal bool m_Deferred;       // created while a scene/resource/copy is built; messages wait
		internal bool m_IsAsset;        // a resource: no messages, not found
		internal bool m_DontDestroy;
		internal bool m_PendingDestroy;
		internal string m_Tag = "Untagged";
		internal int m_Layer;

		public bool isStatic;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			m_Name = name;
			Engine.Register(this);
			AddComponentInternal(typeof(Transform));
			Engine.RefreshActivation(this);
		}

		internal GameObject(string name, bool bare)
		{
			m_Name = name;
			Engine.Register(this);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		/// <summary>
		/// The setter stores any string here, while Unity throws UnityException for a tag that is
		/// not defined in the project.
		/// </summary>
		public string tag { get { return m_Tag; } set { m_Tag = value; } }
		/// <summary>
		/// Any int is stored here, while Unity refuses a layer outside 0 to 31 and logs an error.
		/// </summary>
		public int layer { get { return m_Layer; } set { m_Layer = value; } }

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (m_Destroyed || !m_ActiveSelf) return false;
				Transform p = m_Transform != null ? m_Transform.m_Parent : null;
				return p == null || p.m_GameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			// Unity throws MissingReferenceException when a destroyed object is used; this stub
			// ignores the call instead.
			if (m_Destroyed) return;
			m_ActiveSelf = value;
			Engine.RefreshActivation(this);
		}

		public void SetActiveRecursively(bool state)
		{
			if (m_Destroyed) return;
			SetFlagRecursive(m_Transform, state);
			Engine.RefreshActivation(this);
		}

		static void SetFlagRecursive(Transform t, bool state)
		{
			t.m_GameObject.m_ActiveSelf = state;
			for (int i = 0; i < t.m_Children.Count; i++) SetFlagRecursive(t.m_Children[i], state);
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponentByType(typeof(T)); }

		internal Component GetComponentByType(Type type)
		{
			for (int i = 0; i < m_Components.Count; i++)
				if (type.IsInstanceOfType(m_Components[i]) && !m_Components[i].m_Destroyed) return m_Components[i];
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return (T)FindInChildren(m_Transform, typeof(T));
		}

		internal static Component FindInChildren(Transform t, Type type)
		{
			if (!t.m_GameObject.activeInHierarchy) return null;
			Component c = t.m_GameObject.GetComponentByType(type);
			if (c != null) return c;
			for (int i = 0; i < t.m_Children.Count; i++)
			{
				c = FindInChildren(t.m_Children[i], type);
				if (c != null) return c;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> list = new List<T>();
			CollectInChildren(m_Transform, includeInactive, list);
			return list.ToArray();
		}

		internal static void CollectInChildren<T>(Transform t, bool includeInactive, List<T> list) where T : Component
		{
			GameObject go = t.m_GameObject;
			if (!includeInactive && !go.activeInHierarchy) return;
			for (int i = 0; i < go.m_Components.Count; i++)
			{
				T c = go.m_Components[i] as T;
				if (c != null && !c.m_Destroyed) list.Add(c);
			}
			for (int i = 0; i < t.m_Children.Count; i++) CollectInChildren(t.m_Children[i], includeInactive, list);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>
		/// Unity lets one object hold several colliders, but this stub refuses a second one and
		/// returns null. For BoxCollider, any collider already on the object blocks it.
		/// </summary>
		public Component AddComponent(Type componentType)
		{
			// Built-in components that allow one per object: a second one is not added (null).
			if ((componentType == typeof(Rigidbody) || typeof(Collider).IsAssignableFrom(componentType)
				|| componentType == typeof(Camera) || componentType == typeof(Transform))
				&& GetComponentByType(componentType == typeof(BoxCollider) ? typeof(Collider) : componentType) != null)
				return null;
			Component c = AddComponentInternal(componentType);
			Engine.ComponentAdded(this, c);
			return c;
		}

		public Component AddComponent(string className)
		{
			Type t = Engine.FindComponentType(className);
			if (t == null)
			{
				Debug.Write(LogType.Error, "AddComponent asking for invalid type \"" + className + "\"", "");
				return null;
			}
			return AddComponent(t);
		}

		internal Component AddComponentInternal(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (c is Transform) m_Transform = (Transform)c;
			if (c is Collider && !m_IsAsset) Engine.colliders.Add((Collider)c);
			return c;
		}

		public void BroadcastMessage(string methodName, object parameter)
		{
			BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			if (!Messages.Broadcast(m_Transform, methodName, parameter, true) && options == SendMessageOptions.RequireReceiver)
				Debug.Write(LogType.Error, "BroadcastMessage " + methodName + " has no receiver!", "");
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Messages.Send(this, methodName, value, true) && options == SendMessageOptions.RequireReceiver)
				Debug.Write(LogType.Error, "SendMessage " + methodName + " has no receiver!", "");
		}

		public static GameObject Find(string name) { return Engine.FindGameObject(name); }

		/// <summary>
		/// Unity throws UnityException for a tag that is not defined; this stub accepts any string
		/// and returns an empty array when nothing matches.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Engine.SceneObjects())
				if (go.m_Tag == tag && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws
		/// UnityException.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.SceneObjects())
				if (go.m_Tag == tag && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.m_Transform; } }
		public Collider collider { get { return m_GameObject.GetComponent<Collider>(); } }
		public Renderer renderer { get { return m_GameObject.GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return m_GameObject.GetComponent<ParticleSystem>(); } }

		/// <summary>
		/// The setter takes any string, unlike Unity, which throws for an undefined tag.
		/// </summary>
		public string tag { get { return m_GameObject.m_Tag; } set { m_GameObject.m_Tag = value; } }
		public bool CompareTag(string tag) { return m_GameObject.m_Tag == tag; }

		public T GetComponent<T>() where T : Component { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_GameObject.GetComponentByType(type); }
		public T GetComponentInChildren<T>() where T : Component { return m_GameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return m_GameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			return m_GameObject.GetComponentsInChildren<T>(includeInactive);
		}

		public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			m_GameObject.SendMessage(methodName, value, options);
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform>();
		internal Vector3 m_LocalPosition;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

		public Vector3 localEulerAngles
		{
			get { return m_LocalRotation.eulerAngles; }
			set { m_LocalRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 position
		{
			get
			{
				if (m_Parent == null) return m_LocalPosition;
				return m_Parent.TransformPoint(m_LocalPosition);
			}
			set
			{
				if (m_Parent == null) m_LocalPosition = value;
				else m_LocalPosition = m_Parent.InverseTransformPoint(value);
			}
		}

		public Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : Quaternion.Mul(m_Parent.rotation, m_LocalRotation); }
			set { m_LocalRotation = m_Parent == null ? value : Quaternion.Mul(Quaternion.Inverse(m_Parent.rotation), value); }
		}

		/// <summary>
		/// Internal in this stub; Unity exposes lossyScale publicly.
		/// </summary>
		internal Vector3 lossyScale
		{
			get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			return position + Quaternion.Rotate(rotation, Vector3.Scale(lossyScale, p));
		}

		/// <summary>
		/// Internal in this stub; Unity's InverseTransformPoint is public.
		/// </summary>
		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			return Vector3.Divide(Quaternion.Rotate(Quaternion.Inverse(rotation), p - position), lossyScale);
		}

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		internal void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (newParent == m_Parent) return;
			for (Transform t = newParent; t != null; t = t.m_Parent) if (t == this) return;
			Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
			if (m_Parent != null) m_Parent.m_Children.Remove(this);
			m_Parent = newParent;
			if (newParent != null) newParent.m_Children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				m_LocalScale = newParent == null ? scale : Vector3.Divide(scale, newParent.lossyScale);
			}
			Engine.RefreshActivation(m_GameObject);
		}

		public Transform root
		{
			get { Transform t = this; while (t.m_Parent != null) t = t.m_Parent; return t; }
		}

		public int childCount { get { return m_Children.Count; } }

		public Transform GetChild(int index) { return m_Children[index]; }

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				for (int i = 0; i < t.m_Children.Count; i++)
					if (t.m_Children[i].m_GameObject.m_Name == part && !t.m_Children[i].m_Destroyed) { next = t.m_Children[i]; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name) { return Find(name); }

		public IEnumerator GetEnumerator() { return new ChildEnumerator(this); }

		sealed class ChildEnumerator : IEnumerator
		{
			readonly Transform outer;
			int index = -1;
			public ChildEnumerator(Transform outer) { this.outer = outer; }
			public object Current { get { return outer.GetChild(index); } }
			public bool MoveNext() { return ++index < outer.childCount; }
			public void Reset() { index = -1; }
		}
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null) Engine.EnabledChanged(mb);
			}
		}
	}
}
