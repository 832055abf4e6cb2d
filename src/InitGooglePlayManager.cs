/*
 * Creates a persistent GooglePlayManager when none exists, then names the new object.
 */
using UnityEngine;

public class InitGooglePlayManager : InitSingleton<GooglePlayManager>{
	protected override void Awake(){
		base.Awake();
		if (go != null)
			go.name = "GooglePlayManager";
	}
}
