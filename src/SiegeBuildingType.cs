/// <summary>
/// Village is 0 and the default, and None is last at 3.
/// </summary>
public enum SiegeBuildingType
{
	Village,
	Town,
	City,
	None
}
