// Stand-in for the audio toolkit's SingletonMonoBehaviour<T> base class.
using UnityEngine;

/// <summary>
/// One instance of T: the component that woke first, or one found in the scene, or, when a
/// static call needs it and there is none, one made on a new object.
/// </summary>
public abstract class SingletonMonoBehaviour<T> : MonoBehaviour, ISingletonMonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public bool isSingletonObject
	{
		get { return true; }
	}

	public static T Instance
	{
		get
		{
			if (!DoesInstanceExist())
			{
				GameObject go = new GameObject();
				go.name = typeof(T).Name;
				instance = go.AddComponent<T>();
			}
			return instance;
		}
	}

	public static bool DoesInstanceExist()
	{
		if (instance == null)
		{
			instance = (T)FindObjectOfType(typeof(T));
		}
		return instance != null;
	}

	protected virtual void Awake()
	{
		if (instance == null)
		{
			instance = this as T;
		}
	}
}
