/// <summary>
/// Lists 24 names numbered 0 to 23 in declaration order, from GenericWindowAtlas at 0 to Misc at
/// 23. Their only ordering is this numbering, and inserting a name shifts every later value.
/// </summary>
[System.Serializable]
public enum TexturePriority
{
	GenericWindowAtlas,
	MapAtlas,
	NewLobby,
	Training,
	NotificationAtlas,
	Battleground,
	Depth,
	AtlasUpgradeFacility,
	LoadingWallAtlas,
	AchievementsAtlas,
	SmallAvatarsAtlas,
	QuestAtlas,
	Recruitment,
	MainMenuAtlas,
	BlackMarketAtlas,
	ClassAdv,
	SiegeAtlas,
	ClassAdvAtlas,
	ClassDBAtlas,
	SettingAtlas,
	Dungeon,
	BattlethonAtlas,
	PremiumAtlas,
	Misc
}
