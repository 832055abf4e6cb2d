/*
 * Each click flips isOn and sets the first UISprite found to leave_on or leave_off.
 */
using UnityEngine;

public class ToggleButton : MonoBehaviour {
	[HideInInspector]
	public bool isOn;
	private void OnClick() {
		isOn = !isOn;
		if (isOn) {
			GetComponentInChildren<UISprite>().spriteName = "leave_on";
		} else {
			GetComponentInChildren<UISprite>().spriteName = "leave_off";	
		}
	}
}
