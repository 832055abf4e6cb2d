/*
 * Turns this object and its whole child hierarchy on or off when asked.
 */
using UnityEngine;

public class DisableControl : MonoBehaviour {
	
	public void ObjectActiveControl(bool isActive)
	{
		gameObject.SetActiveRecursively(isActive);
	}
}
