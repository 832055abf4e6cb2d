/// <summary>
/// Describes one purchasable unit: two string forms of its store product id, the UnitEnum unit it
/// refers to, display text, sprite and icon names, a price and a purchased flag. The empty
/// constructor leaves every field at its default (null strings, zero price, false) to be filled in
/// later, and the full constructor copies each argument into its matching field.
/// </summary>
public class PremiumUnit
{
    public string ProductIdEnum;
    public string ProductId;
    public UnitEnum UnitId;
    public string Name;
    public string Description;
    public string SpecialAbilityTitle;
    public string SpecialAbility;
    public string Sprite;
    public string Icon;
    public float Price;
    public bool IsPurchase;

    public PremiumUnit()
    {
    }

    public PremiumUnit(string productIdEnum, string productId, UnitEnum unitId, string name, string description, string specialAbilityTitle, string specialAbility, string sprite, string icon, float price, bool isPurchase)
    {
        ProductIdEnum = productIdEnum;
        ProductId = productId;
        UnitId = unitId;
        Name = name;
        Description = description;
        SpecialAbilityTitle = specialAbilityTitle;
        SpecialAbility = specialAbility;
        Sprite = sprite;
        Icon = icon;
        Price = price;
        IsPurchase = isPurchase;
    }
}
