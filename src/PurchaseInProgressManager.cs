/*
 * Overlay shown while a purchase or restore is pending. Enabling it hides the OK button, dims the
 * background and starts a frame countdown. The result methods stop the countdown, set the label
 * text, stop its tween and show OK, and a click hides the root and restores input. Only an
 * instance with isParent set counts down to the timeout message.
 */
using UnityEngine;

public class PurchaseInProgressManager : MonoBehaviour 
{
	public GameObject root;
	public GameObject ok;
	public UILabel _label;
	public bool isConnecting;
	public bool isParent;
	public BlockLayer blockLayer = BlockLayer.Second;

	/// <summary>
	/// Counted in frames, not seconds: 1200 frames is about 20 seconds at 60 frames per second.
	/// </summary>
	private int iCounter = 12 * 100;

	private void OnEnable()
	{
		if(ok != null)
		{
			ok.SetActive(false);
		}
		
		// Reset on every enable, so each new request gets the full timeout.
		iCounter = 12 * 100;

		isConnecting = true;
		
		BlockInputControllerV2.Instance.DimBackground(blockLayer);
	}

	private void OnClick()
	{
		isConnecting = false;
		// Hides the root object and undoes the dimming applied in OnEnable.
		root.SetActive (false);
		BlockInputControllerV2.Instance.BackToNormal ();
	}

	private void Update()
	{
		if(isConnecting && isParent)
		{
			iCounter--;
			
			if(iCounter <= 0)
			{
				TimeOutResult();
			}
		}
	}

	private void TimeOutResult()
	{
		isConnecting = false;

		if(_label!=null)
		{
			_label.transform.GetComponent<PremiumPurchaseTweening>().CancelTweeniningLabel();
			_label.text = "Unable to connect to purchase.";
		}

		if(ok != null)
		{
			ok.SetActive(true);
		}
	}

	//purchase
	public void PurchasementResult(bool isSuccess)
	{
		isConnecting = false;

		if(isSuccess && _label!=null)
		{
			_label.text = "Purchase Successful!";
			_label.transform.GetComponent<PremiumPurchaseTweening>().CancelTweeniningLabel();
		}
		else if(!isSuccess && _label!=null)
		{
			_label.text = "Purchase Failed!";
			_label.transform.GetComponent<PremiumPurchaseTweening>().CancelTweeniningLabel();
		}

		if(ok != null)
		{
			ok.SetActive(true);
		}
	}

	/// <summary>
	/// Sets only the waiting text; isConnecting stays true and OK stays hidden, so the timeout can
	/// still fire.
	/// </summary>
	public void PurchasementResult()
	{
		if(_label!=null)
		{
			_label.text = "Please Wait...";
		}
	}

	public void PurchasementResultFail()
	{
		isConnecting = false;

		if(_label!=null)
		{
			_label.transform.GetComponent<PremiumPurchaseTweening>().CancelTweeniningLabel();
			_label.text = "Connection failed! Please try again!";
		}
		
		if(ok != null)
		{
			ok.SetActive(true);
		}
	}

	public void RestoreTransaction()
	{
		if(_label!=null)
		{
			_label.text = "Restoring Purchase...";
		}
	}

	//restore transaction
	public void RestoreTransactionResult(bool isSuccess)
	{
		isConnecting = false;

		if(isSuccess && _label!=null)
		{
			_label.text = "Restore Purchase Successful!";
			_label.transform.GetComponent<PremiumPurchaseTweening>().CancelTweeniningLabel();
		}
		else if(!isSuccess && _label!=null)
		{
			_label.text = "Restore Purchase Failed!";
			_label.transform.GetComponent<PremiumPurchaseTweening>().CancelTweeniningLabel();
		}
		
		if(ok != null)
		{
			ok.SetActive(true);
		}
	}

	/// <summary>
	/// Shown when the store lists the product as bought but the player does not have the unit.
	/// </summary>
	public void ReadyforRecruit()
	{
		isConnecting = false;
		if(_label!=null)
		{
			_label.transform.GetComponent<PremiumPurchaseTweening>().CancelTweeniningLabel();
			_label.text = "You have purchased this before.\nTap the Restore Purchase button to \nretrieve the character!";
		}

		if(ok != null)
		{
			ok.SetActive(true);
		}
	}

	private void OnDestroy()
	{
		// Restores normal input if the overlay is destroyed while the background is dimmed.
		BlockInputControllerV2.Instance.BackToNormal ();
	}
}
