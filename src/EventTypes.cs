/// <summary>
/// Seventeen members are numbered 0 to 16, running from Lancer to AndroidGuy.
/// </summary>
[System.Serializable]
public enum EventTypes
{
	Lancer,
	Spearman,
	Sage,
	Cleric,
	Ranger,
	Hunter,
	Thief,
	King,
	BlackMarket,
	BattleMage,
	Champion,
	Javelineen,
	Phantom,
	RoyalGuard,
	QuestEvent,
	KingAfterBattle,
	AndroidGuy
}
