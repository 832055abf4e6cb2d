/// <summary>
/// Knight 0, Archer 1, Thief 2, Warrior 3, Magician 4, so casting to ClassType turns Archer into
/// Warrior.
/// </summary>
public enum UnitCategory
{
	Knight,
	Archer,
	Thief,
	Warrior,
	Magician
}
