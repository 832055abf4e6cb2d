// Stand-in for Unibill's PurchasableItem: one product of the store's inventory.
public class PurchasableItem
{
	private readonly string id;
	private readonly string itemName;
	private readonly string itemDescription;
	private readonly decimal price;
	private readonly string priceString;

	public PurchasableItem(string id, string name, string description, decimal localizedPrice, string localizedPriceString)
	{
		this.id = id;
		this.itemName = name;
		this.itemDescription = description;
		this.price = localizedPrice;
		this.priceString = localizedPriceString;
	}

	public string Id
	{
		get { return id; }
	}

	public string name
	{
		get { return itemName; }
	}

	public string description
	{
		get { return itemDescription; }
	}

	public decimal localizedPrice
	{
		get { return price; }
	}

	public string localizedPriceString
	{
		get { return priceString; }
	}
}
