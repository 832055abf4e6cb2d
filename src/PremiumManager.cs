using System.Collections.Generic;

/// <summary>
/// The premium units sold in the store, one per PremiumShopManager.ProductIdEnum. The product id
/// is the store item's Id (the enum name); name, text and sprites come from the class data
/// (ClassAdvHelper), the price from the store, and IsPurchase from what the store reported bought.
/// </summary>
public class PremiumManager
{
	public static List<PremiumUnit> GetPremiumUnitList()
	{
		List<PremiumUnit> pUnitList = new List<PremiumUnit>();

		// Builds the class data if no ClassAdvHelper has woken yet.
		ClassAdvHelper.GetClassAdvData();

		AddPremiumUnit(pUnitList, PremiumShopManager.ProductIdEnum.Premium_Unit_Dragoon, UnitEnum.Dragoon, "Regeneration");
		AddPremiumUnit(pUnitList, PremiumShopManager.ProductIdEnum.Premium_Unit_ObsidianKnight, UnitEnum.AbyssKnight, "Life Steal");
		AddPremiumUnit(pUnitList, PremiumShopManager.ProductIdEnum.Premium_Unit_Archmage, UnitEnum.Archmage, "Area Damage");
		AddPremiumUnit(pUnitList, PremiumShopManager.ProductIdEnum.Premium_Unit_Windwalker, UnitEnum.Windwalker, "Never Misses");
		AddPremiumUnit(pUnitList, PremiumShopManager.ProductIdEnum.Premium_Unit_Nightshade, UnitEnum.Nightshade, "Double Speed Kill");

		return pUnitList;
	}

	private static void AddPremiumUnit(List<PremiumUnit> pUnitList, PremiumShopManager.ProductIdEnum productIdEnum, UnitEnum unitId, string specialAbilityTitle)
	{
		UnitInfo unitInfo = ClassAdvHelper.GetUnitInfo(unitId);
		string productId = productIdEnum.ToString();

		float price = 0;
		foreach (PurchasableItem pI in Unibiller.AllNonConsumablePurchasableItems)
		{
			if (pI.Id == productId)
			{
				price = (float)pI.localizedPrice;
			}
		}

		bool isPurchase = false;
		foreach (PurchasableItem pI in IAPManager.Instance.PurchasedItems)
		{
			if (pI.Id == productId)
			{
				isPurchase = true;
			}
		}

		pUnitList.Add(new PremiumUnit(productId, 
		                              productId, 
		                              unitId, 
		                              unitInfo.displayName, 
		                              unitInfo.quote, 
		                              specialAbilityTitle.ToUpper(), 
		                              unitInfo.description, 
		                              ClassAdvHelper.GetCharacterIconSpriteName(unitId, CharacterIconState.Normal), 
		                              ClassAdvHelper.GetClassIconSpriteName(unitId, ClassIconState.Idle), 
		                              price, 
		                              isPurchase));
	}
}
