// Stand-in for the plug-in manager base class (AbstractManager) of the Google Play game services plug-in.
using System;
using UnityEngine;

/// <summary>
/// Managers live as components of one hidden object that survives scene loads; the plug-in's
/// answers are raised from there.
/// </summary>
public abstract class AbstractManager : MonoBehaviour
{
	private static GameObject managerObject;

	public static MonoBehaviour initialize(Type type)
	{
		if (managerObject == null)
		{
			managerObject = new GameObject();
			managerObject.name = "~PluginManagers";
			DontDestroyOnLoad(managerObject);
		}
		Component manager = managerObject.transform.GetComponent(type);
		if (manager == null)
		{
			manager = managerObject.AddComponent(type);
		}
		return (MonoBehaviour)manager;
	}
}
