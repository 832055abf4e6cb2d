/*
 * Holds inspector arrays of settlements and groups. Its Unity callbacks are empty.
 */
using UnityEngine;


public class TklEventListener : MonoBehaviour {

	public TklEvent[] tklEvents;
	public TklEventGroup[] tklEventGroups;
	
	#region Unity Methods
	void Awake () {
	}
	// Use this for initialization
	void Start () {
		
	}
	#endregion


}
