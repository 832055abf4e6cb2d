/*
 * Adds the Anchor resource prefab under the UI camera on every Awake, loading it only once.
 */
using UnityEngine;

public class CachedInstantiateObject : MonoBehaviour 
{
	static GameObject prefab;
	
	void Awake()
	{
		if(prefab == null)
		{
			prefab = Resources.Load("LobbyExtraContents/Anchor", typeof(GameObject)) as GameObject; 
		}
		
		NGUITools.AddChild(UICamera.mainCamera.gameObject, prefab);
	}
}
