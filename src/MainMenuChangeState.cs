/*
 * A click sets MainMenuManager.data and switches the menu to GameSlot; a press plays a click
 * sound.
 */
using UnityEngine;

public class MainMenuChangeState : MonoBehaviour {	
	void OnClick () {
		MainMenuManager.data = "Exception";
		MainMenuManager.instance.ChangeMenuState(MainMenuManager.MenuState.GameSlot);
	}
	protected void OnPress(bool isTrue){
		if (isTrue) SoundManager.GetInstance().PlayClicked();
	}
}
