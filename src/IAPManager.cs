using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's wrapper of the Unibill store. It starts the store, tells when it is ready, keeps the
/// items the store reported as bought, and passes each answer of the store on through its own
/// static events. It buys nothing by itself: only the store's onPurchaseComplete adds an item.
/// It lives on its own object kept across scenes, made on first use.
/// </summary>
public class IAPManager : MonoBehaviour
{
	public static event Action<PurchasableItem> OnPurchaseSuccess;
	public static event Action<PurchasableItem> OnPurchaseFail;
	public static event Action<PurchasableItem> OnPurchaseCancel;
	public static event Action<bool> OnTransactionsRestore;

	private static IAPManager _instance;

	public static IAPManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(IAPManager)) as IAPManager;
				if (_instance == null)
				{
					GameObject go = new GameObject("IAPManager");
					_instance = go.AddComponent<IAPManager>();
				}
			}
			return _instance;
		}
	}

	public bool isReady;
	public List<PurchasableItem> PurchasedItems = new List<PurchasableItem>();

	private void Awake()
	{
		_instance = this;
		DontDestroyOnLoad(gameObject);

		Unibiller.onBillerReady += OnBillerReady;
		Unibiller.onPurchaseComplete += OnPurchaseComplete;
		Unibiller.onPurchaseFailed += OnPurchaseFailed;
		Unibiller.onPurchaseCancelled += OnPurchaseCancelled;
		Unibiller.onTransactionsRestored += OnTransactionsRestored;
		Unibiller.Initialise();
	}

	private void OnDestroy()
	{
		Unibiller.onBillerReady -= OnBillerReady;
		Unibiller.onPurchaseComplete -= OnPurchaseComplete;
		Unibiller.onPurchaseFailed -= OnPurchaseFailed;
		Unibiller.onPurchaseCancelled -= OnPurchaseCancelled;
		Unibiller.onTransactionsRestored -= OnTransactionsRestored;
	}

	private void OnBillerReady(bool isSuccess)
	{
		isReady = isSuccess;
	}

	private void OnPurchaseComplete(PurchasableItem item)
	{
		bool isListed = false;
		foreach (PurchasableItem pI in PurchasedItems)
		{
			if (pI.Id == item.Id)
			{
				isListed = true;
			}
		}
		if (!isListed)
		{
			PurchasedItems.Add(item);
		}
		if (OnPurchaseSuccess != null)
		{
			OnPurchaseSuccess(item);
		}
	}

	private void OnPurchaseFailed(PurchasableItem item)
	{
		if (OnPurchaseFail != null)
		{
			OnPurchaseFail(item);
		}
	}

	private void OnPurchaseCancelled(PurchasableItem item)
	{
		if (OnPurchaseCancel != null)
		{
			OnPurchaseCancel(item);
		}
	}

	private void OnTransactionsRestored(bool isSuccess)
	{
		if (OnTransactionsRestore != null)
		{
			OnTransactionsRestore(isSuccess);
		}
	}
}
