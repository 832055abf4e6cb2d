/*
 * Buy button for the premium unit on display. PremiumShopManager sets productId and the price,
 * then drives purState through ChangePurchasementState. UpdateButton refreshes the label and
 * reports results to the in-progress overlay. OnClick acts on the current state: it starts a
 * Unibiller purchase, shows the already-purchased message, or only logs once recruited.
 */
using UnityEngine;

public class PurchaseVirtualItemButton : MonoBehaviour
{
	public float fPrice;
	public string productId = "Premium_Unit_Dragoon";
	public string priceInString = string.Empty;
	public UILabel _label;
	public GameObject recruit;
	public GameObject PurchasementInProgress;
	public PremiumShopManager.PurchasementState purState;
	/// <summary>
	/// The state before the latest change, which UpdateButton uses to decide what a restore result
	/// leaves behind.
	/// </summary>
	public PremiumShopManager.PurchasementState purStatePrev;

	private void OnClick()
	{
		switch(purState)
		{
		case PremiumShopManager.PurchasementState.Purchase:
			if(IAPManager.Instance.isReady)
			{
				Unibiller.initiatePurchase(productId);
				// The overlay is activated before its method is called, so its OnEnable reset runs
				// first and the call after it sets the waiting text.
				PurchasementInProgress.SetActive(true);
				PurchasementInProgress.transform.GetComponent<PurchaseInProgressManager>().PurchasementResult();
			}
			else
			{
				Debug.Log ("Error, not ready to make purchase, please try again later");
				PurchasementInProgress.SetActive(true);
				PurchasementInProgress.transform.GetComponent<PurchaseInProgressManager>().PurchasementResultFail();
			}
			break;

		case PremiumShopManager.PurchasementState.ReadyForRecruit:
			PurchasementInProgress.SetActive(true);
			PurchasementInProgress.transform.GetComponent<PurchaseInProgressManager>().ReadyforRecruit();
			break;

		case PremiumShopManager.PurchasementState.Recruited:
			Debug.Log ("recruited");
			break;
		}
	}

	private void Test()
	{
		foreach(PurchasableItem pI in IAPManager.Instance.PurchasedItems)
		{
			if(pI.Id == "Premium_Unit_Dragoon")
			{
			}
		}
	}

	public void ChangePurchasementState(PremiumShopManager.PurchasementState pState, bool isSuccess)
	{
		// purStatePrev has to be saved before purState is overwritten, or the Restored case could
		// not see the earlier state.
		purStatePrev = purState;
		purState = pState;
		UpdateButton(isSuccess);
	}

	//update button graphic
	private void UpdateButton(bool isSuccess)
	{
		// Missing references are looked up when first needed, by the PurchaseInProgress tag and
		// the lblBuyNow object name.
		if(PurchasementInProgress == null)
		{
			PurchasementInProgress = GameObject.FindGameObjectWithTag("PurchaseInProgress");
		}

		if(_label == null)
		{
			_label = GameObject.Find("lblBuyNow").GetComponent<UILabel>();
		}

		switch(purState)
		{
		case PremiumShopManager.PurchasementState.Purchase:
			PurchasementInProgress.transform.GetComponent<PurchaseInProgressManager>().PurchasementResult();
			_label.gameObject.SetActive(true);

			// A null or whitespace-only price shows "..." until a localized price string is
			// available.
			if(priceInString == null || priceInString.Trim() == string.Empty)
			{
				_label.text = "...";
			}
			else
			{
				_label.text = priceInString;
			}


			if(priceInString != null)
			{
				Debug.Log("priceInString : " + priceInString.ToString());
			}
			break;
		case PremiumShopManager.PurchasementState.Failed:
			PurchasementInProgress.transform.GetComponent<PurchaseInProgressManager>().PurchasementResult(false);
			// After the failure is reported, the button falls back to Purchase, so the next click
			// starts a new purchase.
			purState = PremiumShopManager.PurchasementState.Purchase;
			break;
		case PremiumShopManager.PurchasementState.ReadyForRecruit:
			break;
		case PremiumShopManager.PurchasementState.Recruited:
			PurchasementInProgress.transform.GetComponent<PurchaseInProgressManager>().PurchasementResult(true);
			_label.gameObject.SetActive(true);
			_label.text = "RECRUITED";
			_label.transform.localScale = new Vector3(26,26,0);
			break;
		case PremiumShopManager.PurchasementState.Restored:
			PurchasementInProgress.transform.GetComponent<PurchaseInProgressManager>().RestoreTransactionResult(isSuccess);

			// Example: a previous state of Recruited stays Recruited whatever the result. From
			// Purchase, a failed restore goes back to Purchase, and a successful one stays
			// Restored.
			if(purStatePrev != PremiumShopManager.PurchasementState.Recruited)
			{
				if(!isSuccess)
					purState = PremiumShopManager.PurchasementState.Purchase;
			}
			else
			{
				purState = PremiumShopManager.PurchasementState.Recruited;
			}
			break;
		}
	}
}
