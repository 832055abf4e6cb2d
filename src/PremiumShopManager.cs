/*
 * Drives the premium unit shop window. On every enable, Init finds the PremiumUnit that matches
 * unitEnum, fills the sprites, labels and stats panel, and copies the product id and localized
 * price onto the buy button. It then sets the button state from ownership and past purchases.
 * Static IAPManager events, subscribed in Start and removed in OnDestroy, pass purchase and
 * restore results through ChangeState to PurchaseVirtualItemButton. A completed purchase builds a
 * Unit, adds it to the player, places it in the first unlocked empty lobby slot and unlocks its
 * class.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PremiumShopManager : BaseManager<PremiumShopManager>
{
	/// <summary>
	/// These names must match the strings in PremiumUnit.ProductIdEnum, because PurchaseUnit parses
	/// them with Enum.Parse, and a string not listed here throws.
	/// </summary>
	public enum ProductIdEnum
	{
		Premium_Unit_Dragoon,
		Premium_Unit_ObsidianKnight,
		Premium_Unit_Archmage,
		Premium_Unit_Windwalker,
		Premium_Unit_Nightshade
	};

	/// <summary>
	/// PurchaseVirtualItemButton.UpdateButton turns Failed back into Purchase, and it may turn
	/// Restored into Purchase or Recruited depending on the previous state.
	/// </summary>
	public enum PurchasementState
	{
		Purchase,
		Failed,
		ReadyForRecruit,
		Recruited,
		Restored
	};

	public GameObject premiumBuy;
	public UISprite _sprite;
	public UISprite _spriteIcon;
	public UILabel _labelName;
	public UILabel _labelDescription;
	public UILabel _labelSpeAbiTitle;
	public UILabel _labelSpeAbi;
	public PremiumShopStatsPanel _premiumShopStatsPanel;
	public GameObject lobbyMenuControl;
    public PurchaseVirtualItemButton _purchaseVirtualItemButton;
    public UnitEnum unitEnum;

    /// <summary>
    /// Lobby slot objects, looked up by the LobbyMenu tag on the first enable and again after each
    /// purchase.
    /// </summary>
    private GameObject[] lobbyUnits;
	public PremiumUnit pUnit;
	/// <summary>
	/// Replaced from PremiumManager on every Init, and OnPurchaseComplete searches it by product
	/// id.
	/// </summary>
	List<PremiumUnit> pUnitList = new List<PremiumUnit>();

	private bool isPlayerOwnUnit;
	private PurchasableItem pItem;

	private Ray ray;

	private List<Unit> units = new List<Unit>();

	private SoundManager _soundManager = SoundManager.GetInstance();


	private void OnEnable()
	{
		// Init runs on every enable, so the window shows the unitEnum that was set just before
		// SetActive(true).
		Init();

		if(lobbyUnits == null)
		{
			lobbyMenuControl = GameObject.FindGameObjectWithTag("LobbyMenu");
			lobbyUnits = lobbyMenuControl.GetComponent<LobbyMenuControl>().units;
		}
	}

	private void Start()
	{
		// Subscribed in Start rather than OnEnable, so the handlers stay attached while the window
		// is hidden and are removed only when it is destroyed.
		IAPManager.OnPurchaseCancel += OnPurchaseCancelled;
		IAPManager.OnPurchaseFail += OnPurchaseFailed;
		IAPManager.OnPurchaseSuccess += OnPurchaseComplete;
		IAPManager.OnTransactionsRestore += OnTransactionsRestore;
	}

	private void OnDestroy()
	{
		IAPManager.OnPurchaseCancel -= OnPurchaseCancelled;
		IAPManager.OnPurchaseFail -= OnPurchaseFailed;
		IAPManager.OnPurchaseSuccess -= OnPurchaseComplete;
		IAPManager.OnTransactionsRestore -= OnTransactionsRestore;
	}

	private void Init()
	{
		pUnitList = PremiumManager.GetPremiumUnitList();

		// The loop has no break, so if several entries share unitEnum the last one wins, and if
		// none match pUnit keeps whatever it held before.
		for(int i = 0; i < pUnitList.Count; i++)
		{
			if(pUnitList[i].UnitId == unitEnum)
			{
				pUnit = pUnitList[i];
			}
		}

		_sprite.spriteName = pUnit.Sprite;
		_sprite.MakePixelPerfect();

		_spriteIcon.spriteName = pUnit.Icon;
		_spriteIcon.MakePixelPerfect();

		_labelName.text = pUnit.Name.ToUpper();
		_labelDescription.text = pUnit.Description;
		_labelSpeAbiTitle.text = pUnit.SpecialAbilityTitle;
		_labelSpeAbi.text = pUnit.SpecialAbility;

		_premiumShopStatsPanel.Init(unitEnum);

        _purchaseVirtualItemButton.productId = pUnit.ProductId;

		// The price comes from the first non-consumable item whose Id equals the unit's product
		// id, and with no match the button keeps its earlier price values.
		PurchasableItem[] _purchasableItems = Unibiller.AllNonConsumablePurchasableItems;

		foreach(PurchasableItem pI in _purchasableItems)
		{
			if(pI.Id == pUnit.ProductId)
			{
				_purchaseVirtualItemButton.fPrice = (float)pI.localizedPrice;
				_purchaseVirtualItemButton.priceInString = pI.localizedPriceString; 
				break;
			}
		}

		ClassAdvHelper.GetClassIconSpritePosTraining (_labelName, _spriteIcon);

		// Ownership is checked by comparing the unit enum's int value with each player unit's Id.
		isPlayerOwnUnit = CheckingOnPremiumUnit((int)pUnit.UnitId);

		// Setting Purchase first refreshes the price label. Recruited then overrides it when the
		// player already has the unit, or ReadyForRecruit does when IAPManager lists the product
		// as purchased but the unit is missing.
		ChangeState(PurchasementState.Purchase);

		if(isPlayerOwnUnit)
		{
			ChangeState(PurchasementState.Recruited);
		}
		else
		{
			foreach(PurchasableItem pI in IAPManager.Instance.PurchasedItems)
			{
				if(pI.Id == pUnit.ProductId)
				{
					ChangeState(PurchasementState.ReadyForRecruit);
				}
			}
		}

	}

	private void Update()
	{
		MouseSelection();
	}

	/// <summary>
	/// A press over BuyNow or Exit plays a sound, while a release over Exit closes the window, so
	/// closing happens on button up.
	/// </summary>
	private void MouseSelection()
	{
		if (Input.GetMouseButtonDown (0))
		{
			SoundControl();
		}

		if (Input.GetMouseButtonUp (0))
		{
			CheckTouchPost(Input.mousePosition);
		}
	}

	private void CheckTouchPost(Vector3 touchPost)
	{
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit = new RaycastHit();

		if (Physics.Raycast(ray))
		{
			// Hits are matched by transform name and limited to 1500 units along the camera ray.
			if (Physics.Raycast(ray,out hit, 1500))
			{
				if(hit.transform.name == "Exit")
				{
					CloseWindow();
				}
			}
		}
	}

	private void SoundControl()
	{
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit = new RaycastHit();

		if (Physics.Raycast(ray))
		{
			if (Physics.Raycast(ray,out hit, 1500))
			{
				if(hit.transform.name == "BuyNow" || hit.transform.name == "Exit")
				{
					_soundManager.PlayClicked();
				}
			}
		}
	}

	/// <summary>
	/// premiumBuy is enabled at once, and this window deactivates itself only at the end of the
	/// frame, in SetActiveDelay.
	/// </summary>
	public void CloseWindow()
	{
		premiumBuy.SetActive(true);
		StartCoroutine(SetActiveDelay());
	}

	private IEnumerator SetActiveDelay()
	{
		yield return new WaitForEndOfFrame();
		gameObject.SetActive(false);
	}


	/// <summary>
	/// Failure and cancellation are handled the same way: the button reports a failed result and
	/// goes back to Purchase.
	/// </summary>
	private void OnPurchaseFailed(PurchasableItem obj)
	{
		Debug.Log("premium shop: Purchase Failed " + obj.name + " " + obj.description);
		ChangeState(PurchasementState.Failed);
	}
	
	private void OnPurchaseCancelled(PurchasableItem obj)
	{
		Debug.Log("premium shop: Cancel purchase " + obj.name + " " + obj.description);
		ChangeState(PurchasementState.Failed);
	}
	
	//purchasement successful
	private void OnPurchaseComplete(PurchasableItem obj)
	{
		PremiumUnit pU = null;

		// Searches all premium units by product id, not only the one on display, and the last
		// match wins; product ids that match no unit are ignored.
		for(int i = 0; i < pUnitList.Count; i++)
		{
			if(pUnitList[i].ProductId == obj.Id)
			{
				pU = pUnitList[i];
			}
		}

		if(pU != null)
		{
			// The ownership check stops a repeated completion event from adding a second copy of a
			// unit the player already has.
			isPlayerOwnUnit = CheckingOnPremiumUnit((int)pU.UnitId);
			if(!isPlayerOwnUnit)
			{
				PurchaseUnit(pU);
				ChangeState(PurchasementState.Recruited);
			}
		}
	}

	private void OnTransactionsRestore(bool obj)
	{
		// obj is the restore success flag, passed on to the button's Restored handling.
		ChangeState(PurchasementState.Restored, obj);
	}

	public void PurchaseUnit(PremiumUnit pU)
	{
		// New ids follow on from the player's recruit count: with 7 units recruited so far, this
		// unit gets id 8.
		int iNewRecruitId = PlayerManager.Instance.iTotalRecruitedUnits + 1;
		Unit newUnit = new Unit();

		// Each product gets its own fixed constructor values; between cases only the third
		// argument and the four numbers after the level differ, and UnitGenerator supplies the
		// class type string.
		ProductIdEnum enumId = (ProductIdEnum)System.Enum.Parse (typeof(ProductIdEnum), pU.ProductIdEnum);

		switch(enumId)
		{
		case ProductIdEnum.Premium_Unit_Dragoon:
			newUnit = new Unit(iNewRecruitId, 
			                   (int)pU.UnitId, 
			                   2, 
			                   UnitGenerator.Instance.GetClassType((int)pU.UnitId).ToString(), 
			                   pU.Name.ToUpper(), 
			                   1, 
			                   18, 26, 16, 20, 
			                   9999, 3, 
			                   false, 0, string.Empty, false, 
			                   0, 0, 0);
			break;
		case ProductIdEnum.Premium_Unit_ObsidianKnight:
			newUnit = new Unit(iNewRecruitId, 
			                   (int)pU.UnitId, 
			                   1, 
			                   UnitGenerator.Instance.GetClassType((int)pU.UnitId).ToString(), 
			                   pU.Name.ToUpper(), 
			                   1, 
			                   38, 15, 12, 13, 
			                   9999, 3, 
			                   false, 0, string.Empty, false, 
			                   0, 0, 0);
			break;
		case ProductIdEnum.Premium_Unit_Archmage:
			newUnit = new Unit(iNewRecruitId, 
			                   (int)pU.UnitId, 
			                   42, 
			                   UnitGenerator.Instance.GetClassType((int)pU.UnitId).ToString(), 
			                   pU.Name.ToUpper(), 
			                   1, 
			                   12, 20, 34, 14, 
			                   9999, 3, 
			                   false, 0, string.Empty, false, 
			                   0, 0, 0);
			break;
		case ProductIdEnum.Premium_Unit_Windwalker:
			newUnit = new Unit(iNewRecruitId, 
			                   (int)pU.UnitId, 
			                   55, 
			                   UnitGenerator.Instance.GetClassType((int)pU.UnitId).ToString(), 
			                   pU.Name.ToUpper(), 
			                   1, 
			                   24, 18, 12, 26, 
			                   9999, 3, 
			                   false, 0, string.Empty, false, 
			                   0, 0, 0);
			break;
		case ProductIdEnum.Premium_Unit_Nightshade:
			newUnit = new Unit(iNewRecruitId, 
			                   (int)pU.UnitId, 
			                   29, 
			                   UnitGenerator.Instance.GetClassType((int)pU.UnitId).ToString(), 
			                   pU.Name.ToUpper(), 
			                   1, 
			                   22, 15, 12, 29, 
			                   9999, 3, 
			                   false, 0, string.Empty, false, 
			                   0, 0, 0);
			break;
		}

		if(newUnit!=null)
		{
			PlayerManager.Instance.AddUnit(newUnit);
		}

		// Lobby slots are read again here. The unit becomes a battle unit in the first slot that
		// is both unlocked and empty, and the break limits it to one slot; if no slot qualifies,
		// the unit is only in the roster.
		lobbyMenuControl = GameObject.FindGameObjectWithTag("LobbyMenu");
		lobbyUnits = lobbyMenuControl.GetComponent<LobbyMenuControl>().units;
		foreach(GameObject g in lobbyUnits)
		{
			bool isLock = true;
			isLock = g.GetComponent<LobbyUnitManager>().isLock;

			if(!isLock)
			{
				bool isEmpty = true;
				isEmpty = g.GetComponent<LobbyUnitManager>().isEmpty;

				if(isEmpty)
				{
					PlayerManager.Instance.AddBattleUnit(newUnit);
					g.transform.parent.GetComponent<LobbyCharControl>().CharacterInitialization(true);
					break;
				}
			}
		}

		// The class database entry is unlocked for every purchase that reaches this method,
		// including when no lobby slot was free.
		ClassDatabaseManager.Instance.UnlockClassDB(pU.UnitId);
	}

	/// <summary>
	/// The one-argument overload reports isSuccess as false, which only affects the Restored state.
	/// </summary>
	private void ChangeState(PurchasementState pState)
	{
		_purchaseVirtualItemButton.ChangePurchasementState(pState,false);
	}

	private void ChangeState(PurchasementState pState,bool isSuccess)
	{
		_purchaseVirtualItemButton.ChangePurchasementState(pState,isSuccess);
	}

	/// <summary>
	/// A linear search of PlayerManager.playerUnits, which also replaces the units field with that
	/// list.
	/// </summary>
	private bool CheckingOnPremiumUnit(int iId)
	{
		units = PlayerManager.playerUnits;

		for(int i = 0; i < units.Count; i++)
		{
			if(iId == units[i].Id)
			{
				return true;
			}
		}

		return false;
	}
}
