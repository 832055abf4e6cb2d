/*
 * Plays a click when pressed down, and on click restores normal input and hides parentGO.
 */
using UnityEngine;

public class CreditCloseButton : MonoBehaviour {
	
	public GameObject parentGO;
	
	void OnPress(bool isTapDown)
	{
		if(isTapDown)
		{
			SoundManager.GetInstance().PlayClicked();
		}
	}
	
	void OnClick()
	{
		BaseManager<BlockInputControllerV2>.Instance.BackToNormal();
		parentGO.SetActive(false);
	}
}
