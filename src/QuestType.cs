/// <summary>
/// Royal is 0 and the default, followed by Golden 1, Blade 2 and Shadow 3.
/// </summary>
[System.Serializable]
public enum QuestType
{
	Royal,
	Golden,
	Blade,
	Shadow
}
