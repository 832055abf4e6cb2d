/*
 * Runs UIAnchor's Update for about five frames after each enable, then disables itself in play
 * mode; OnEnable resets the flag so that re-enabling anchors again.
 */
using UnityEngine;
using System.Collections;

public class OptimizedAnchor : UIAnchor {

	bool delayStopUpdate = false;
	
	protected new void Update ()
	{
		base.Update ();
		if(!delayStopUpdate){
			delayStopUpdate = true;
			StartCoroutine(DelayStopUpdate());
		}
	}
	
	IEnumerator DelayStopUpdate(){
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		if(Application.isPlaying){
			enabled = false;
		}
	}
	
	void OnEnable () {
		delayStopUpdate = false;
	}
}
