// Stand-in for Unibill's Unibiller: a store that answers unpaid (a purchase fails, a restore finds nothing).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The inventory holds the game's five premium units as non-consumables. As a real store answers
/// later, no answer is raised inside the call: a hidden object that survives scene loads raises it
/// in its next Update: Initialise raises onBillerReady(true), initiatePurchase raises onPurchaseFailed with the
/// item, restoreTransactions raises onTransactionsRestored(true) and no purchase.
/// MarkPurchasedForTest is for tests alone.
/// </summary>
public static class Unibiller
{
	public static event Action<bool> onBillerReady;
	public static event Action<PurchasableItem> onPurchaseComplete;
	public static event Action<PurchasableItem> onPurchaseFailed;
	public static event Action<PurchasableItem> onPurchaseCancelled;
	public static event Action<bool> onTransactionsRestored;

	private static readonly PurchasableItem[] nonConsumables = new PurchasableItem[]
	{
		new PurchasableItem("Premium_Unit_Dragoon", "Dragoon", "Premium unit: Dragoon", 2.99m, "$2.99"),
		new PurchasableItem("Premium_Unit_ObsidianKnight", "Obsidian Knight", "Premium unit: Obsidian Knight", 2.99m, "$2.99"),
		new PurchasableItem("Premium_Unit_Archmage", "Archmage", "Premium unit: Archmage", 2.99m, "$2.99"),
		new PurchasableItem("Premium_Unit_Windwalker", "Windwalker", "Premium unit: Windwalker", 2.99m, "$2.99"),
		new PurchasableItem("Premium_Unit_Nightshade", "Nightshade", "Premium unit: Nightshade", 2.99m, "$2.99"),
	};

	private static UnibillerAnswers answers;

	public static PurchasableItem[] AllNonConsumablePurchasableItems
	{
		get { return (PurchasableItem[])nonConsumables.Clone(); }
	}

	public static void Initialise()
	{
		Answer(() => { if (onBillerReady != null) onBillerReady(true); });
	}

	public static void initiatePurchase(string purchasableId)
	{
		PurchasableItem item = GetPurchasableItemById(purchasableId);
		Answer(() => { if (onPurchaseFailed != null) onPurchaseFailed(item); });
	}

	public static void restoreTransactions()
	{
		Answer(() => { if (onTransactionsRestored != null) onTransactionsRestored(true); });
	}

	/// <summary>
	/// For tests only: raises onPurchaseComplete for the item at once, as if it had been bought.
	/// </summary>
	public static void MarkPurchasedForTest(string purchasableId)
	{
		PurchasableItem item = GetPurchasableItemById(purchasableId);
		if (onPurchaseComplete != null)
		{
			onPurchaseComplete(item);
		}
	}

	private static PurchasableItem GetPurchasableItemById(string id)
	{
		foreach (PurchasableItem item in nonConsumables)
		{
			if (item.Id == id)
			{
				return item;
			}
		}
		return null;
	}

	private static void Answer(Action answer)
	{
		if (answers == null)
		{
			GameObject go = new GameObject();
			go.name = "~Unibiller";
			UnityEngine.Object.DontDestroyOnLoad(go);
			answers = go.AddComponent<UnibillerAnswers>();
		}
		answers.pending.Add(answer);
	}
}

/// <summary>
/// Raises the store's queued answers in its Update, after the asking call has returned.
/// </summary>
internal class UnibillerAnswers : MonoBehaviour
{
	internal readonly List<Action> pending = new List<Action>();

	private void Update()
	{
		Action[] due = pending.ToArray();
		pending.Clear();
		foreach (Action answer in due)
		{
			answer();
		}
	}
}
