/*
 * Plays a click when pressed down, and on click passes blockLayer to
 * BlockInputControllerV2.DimBackground and shows the credit object.
 */
using UnityEngine;

public class CreditButton : MonoBehaviour {
	
	public GameObject credit;
	public BlockLayer blockLayer;
	
	void OnPress(bool isTapDown)
	{
		if(isTapDown)
		{
			SoundManager.GetInstance().PlayClicked();
		}
	}
	
	void OnClick()
	{
		BaseManager<BlockInputControllerV2>.Instance.DimBackground(blockLayer);
		credit.SetActive(true);
	}
}
