/*
 * Forces a full garbage collection whenever the frame count is a multiple of 30.
 */
using UnityEngine;

public class GCCollect : MonoBehaviour {
	
	void Update ()
	{
		if (Time.frameCount % 30 == 0)
		{
			System.GC.Collect();
		}
	}
	
}
