// Stand-in for the Unity 4 engine: attributes, message options and the GUI event.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class ContextMenu : Attribute
	{
		public ContextMenu(string name) { }
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class Event
	{
		public static Event current = new Event();

		/// <summary>
		/// Always false in this stub, whereas Unity reports true for mouse events.
		/// </summary>
		public bool isMouse { get { return false; } }
	}
}
