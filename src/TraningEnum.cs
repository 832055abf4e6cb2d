/// <summary>
/// Twelve members are numbered 0 to 11, with Rest as the default 0.
/// </summary>
public enum TraningEnum
{
	Rest,
	Gym,
	Read,
	Dance,
	Swim,
	Travel,
	Swordplay,
	Equestrian,
	Debate,
	Chess,
	Wrestle,
	Hunting
}
