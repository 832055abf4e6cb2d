/*
 * Restore button: a tap-down plays a click, and a click shows the progress overlay with its
 * restoring text and then asks Unibiller to restore transactions.
 */
using UnityEngine;

public class RestorePurchase : MonoBehaviour 
{
	public GameObject PurchasementInProgress;
	public PremiumShopManager.PurchasementState purState;

	private void OnPress(bool isTapDown)
	{
		if(isTapDown)
			SoundManager.GetInstance().PlayClicked();
	}

	private void OnClick()
	{
		PurchasementInProgress.SetActive(true);
		PurchasementInProgress.transform.GetComponent<PurchaseInProgressManager>().RestoreTransaction();
		Unibiller.restoreTransactions();
	}
}
