/*
 * Treats the TklEvent children of one object as a group. When the group object is enabled, it
 * subscribes to each child's state changes. It counts the distinct children that reach IDLE. Once
 * every child has been captured, it enables each group in nextGroups. SetState pushes AVAILABLE or
 * UNAVAILABLE to all children.
 */
using UnityEngine;
using System.Collections.Generic;

public class TklEventGroup : MonoBehaviour {

	public enum TklEventGroupState
	{
		DISABLED=0,
		ENABLED=1,		
	};


	public TklEventGroupState currentState = TklEventGroupState.DISABLED;
	private TklEvent[] tklEvents;
	public int captureCount = 0;
	private HashSet<GameObject> capturedEvents = new HashSet<GameObject>();
	public TklEventGroup[] nextGroups;

	#region Unity Methods
	// Use this for initialization
	void Awake () {
		tklEvents = GetComponentsInChildren<TklEvent>();		
	}

	void OnEnable() {
		foreach (TklEvent tklEvent in tklEvents) {
			tklEvent.OnStateChange+=OnStateChange;
		}
	}
	#endregion
	void OnStateChange(GameObject go, TklEvent.EventState state ) { 
		switch (state) {
		case TklEvent.EventState.IDLE:	// Event CAPTURED
			// HashSet.Add returns false for a settlement already recorded, so losing it and taking
			// it again adds nothing. With 3 children, the third distinct capture opens the next
			// groups.
			if(!capturedEvents.Add(go)) {
				break;
			}
			captureCount++;			
			// Compared with the number of TklEvent children. Each settlement is counted only once.
			if(captureCount==tklEvents.Length) {
				foreach(TklEventGroup tklEventGroup in nextGroups) {
					tklEventGroup.SetState(TklEventGroupState.ENABLED);				
				}			
			}
			break;
		}
	}
	
	// Set this event group to enabled or not
	public void SetState(TklEventGroupState state) {
		switch (state) {
		case TklEventGroupState.ENABLED:

			foreach(TklEvent tklEvent in tklEvents) {
				tklEvent.SetState(TklEvent.EventState.AVAILABLE, false);							
			}
			break;
		case TklEventGroupState.DISABLED:
			foreach(TklEvent tklEvent in tklEvents) {
				tklEvent.SetState(TklEvent.EventState.UNAVAILABLE, false);		
			}
			break;
		}

		currentState=state;
	}

}
