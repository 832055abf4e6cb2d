using System.Reflection;
using UnityEngine;

namespace Host
{
	// Small helpers for the scene table: named objects under a parent, and serialized fields the game keeps private.
	public static class Build
	{
		public static GameObject Make(string name, GameObject parent = null)
		{
			GameObject go = new GameObject(name);
			if (parent != null)
			{
				go.transform.parent = parent.transform;
				go.layer = parent.layer;
			}
			return go;
		}

		// An object that the code taps or raycasts by name: it needs a collider.
		public static GameObject Button(string name, GameObject parent)
		{
			GameObject go = Make(name, parent);
			go.AddComponent<BoxCollider>();
			return go;
		}

		public static UILabel Label(string name, GameObject parent, string text = "")
		{
			UILabel label = Make(name, parent).AddComponent<UILabel>();
			label.text = text;
			return label;
		}

		public static UISprite Sprite(string name, GameObject parent, string spriteName = "")
		{
			UISprite sprite = Make(name, parent).AddComponent<UISprite>();
			sprite.spriteName = spriteName;
			return sprite;
		}

		// A tweener as it sits in a scene: set up, not playing until the code plays it.
		public static T Tween<T>(GameObject go) where T : UITweener
		{
			T t = go.AddComponent<T>();
			t.enabled = false;
			return t;
		}

		// Sets a [SerializeField] field the game's component keeps private.
		public static void Set(object target, string field, object value)
		{
			FieldInfo f = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			f.SetValue(target, value);
		}

		// A component whose scene values are those the editor's Reset gave it when it was added.
		public static void EditorReset(Component c)
		{
			c.GetType().GetMethod("Reset", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(c, null);
		}

		// The UI root of a scene, with its camera: the main camera, which also takes the taps (UICamera).
		public static GameObject UIRoot(string name = "UI Root")
		{
			GameObject root = Make(name);
			root.AddComponent<UIRoot>();
			GameObject cam = Make("Camera", root);
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			cam.AddComponent<UICamera>();
			return root;
		}

		// A material the scene's components hold (no art: the engine gives a blank one).
		public static Material Material(string name)
		{
			return (Material)Resources.Load("Host/Materials/" + name, typeof(Material));
		}

		// The audio controller prefab that InitMusic instantiates (no sound device: the stand-in keeps the state).
		public const string AudioControllerPrefab = "Host/AudioController";

		public static GameObject AudioControllerAsset()
		{
			return (GameObject)Resources.Load(AudioControllerPrefab, typeof(GameObject));
		}

		public static void RegisterPrefabs()
		{
			EngineHost.RegisterResource(AudioControllerPrefab, () =>
			{
				GameObject go = new GameObject("AudioController");
				go.AddComponent<AudioController>();
				return go;
			});
		}
	}
}
