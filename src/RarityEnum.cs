/// <summary>
/// Common is 0 and the default, followed by Uncommon 1, Rare 2 and Unique 3.
/// </summary>
public enum RarityEnum
{
	Common,
	Uncommon,
	Rare,
	Unique
}
