/// <summary>
/// Knight 0, Warrior 1, Thief 2, Archer 3, Magician 4; UnitCategory orders these differently.
/// </summary>
[System.Serializable]
public enum ClassType
{
	Knight,
	Warrior,
	Thief,
	Archer,
	Magician
}
