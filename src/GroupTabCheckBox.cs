/*
 * Switches upgrade-class views. A click shows linkedGameObject and hides its active siblings at
 * the end of the frame. It then stores this object's name minus its first three characters as
 * UpgradeClassManager.currentViewName, refreshes all buttons and raises OnClickButton.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GroupTabCheckBox: MonoBehaviour {
	private UICheckbox _thisUICheckBox;
	
	public UICheckbox thisUICheckBox {
		get {
			if(_thisUICheckBox == null) {
				_thisUICheckBox = GetComponent<UICheckbox>();
			}
			return _thisUICheckBox;
		}
	}
	
	public GameObject linkedGameObject;
	public delegate void OnClickButtonEvent(GameObject gameObject);
	public event OnClickButtonEvent OnClickButton;
	void OnClick() {
		for(int i = 0; i < linkedGameObject.transform.parent.childCount; i++) {
			Transform child = linkedGameObject.transform.parent.GetChild(i);
			if(child == linkedGameObject.transform) {
				continue;
			}
			
			if(child.gameObject.activeSelf) {
				// Siblings are hidden at the end of the frame through SetActiveDelay, while the
				// linked page is activated at once.
				StartCoroutine(SetActiveDelay (child.gameObject, false));
			}
		}
		
		if(!linkedGameObject.activeSelf) {
			linkedGameObject.SetActive(true);
		}
		
		// Example: an object named tabKnight stores Knight; a name shorter than three characters
		// makes Remove throw.
		UpgradeClassManager.GetInstance().currentViewName = name.Remove(0, 3);
		UpgradeClassManager.GetInstance().RefreshAllButtons(null);
		
		if(OnClickButton != null) {
			OnClickButton(gameObject);
		}
	}
	
	void OnDestroy() {
		OnClickButton = null;
	}
	
	private IEnumerator SetActiveDelay(GameObject go, bool isActive) {
		yield return new WaitForEndOfFrame();
		go.SetActive(isActive);
	}
}
