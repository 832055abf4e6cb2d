/// <summary>
/// Mark1 is 0 and the default, Mark2 is 1 and Mark3 is 2.
/// </summary>
public enum TutorialMarkType
{
	Mark1,
	Mark2,
	Mark3
}
