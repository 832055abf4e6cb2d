/// <summary>
/// Stats panel that ignores enable and disable and is filled only through Init.
/// </summary>
public class PremiumShopStatsPanel : StatsPanel 
{
	protected override void OnEnable()
	{
	}
	
	protected override void OnDisable()
	{
	}

	public void Init(UnitEnum uE)
	{
		PopulateStats (uE);
	}
}
