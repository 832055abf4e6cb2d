/*
 * Singleton exposing a read-only DevMode flag, fixed false here, and logging at Awake when it is
 * set.
 */
using UnityEngine;

public class DevManager : BaseManager<DevManager> {

	bool _devMode = false;
	
	public bool DevMode
	{
		get
		{
			return _devMode;
		}
	}
	
	void Awake()
	{
		if (DevMode) {
			Debug.Log("Attention : Dev mode is " + DevMode);
		}
	}
}
