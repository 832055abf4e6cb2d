/*
 * Calls RegisterListener on each listed UniCharNotControl at Awake; Reset fills the list with two
 * scene objects found by name.
 */
using UnityEngine;

public class InactiveInitManager : BaseManager<InactiveInitManager> {
	public UniCharNotControl[] scripts;
	
	void Awake(){
		foreach(UniCharNotControl script in scripts){
			script.RegisterListener();
		}
	}
	void Reset(){
		scripts = new UniCharNotControl[]{
			GameObject.Find("SiegeNotification").GetComponent<UniCharNotControl>(),
			GameObject.Find("DungeonNotification").GetComponent<UniCharNotControl>(),
		};
	}
}
