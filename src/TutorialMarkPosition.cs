/// <summary>
/// TopMiddle is 0 and the default, and None is last at 8.
/// </summary>
public enum TutorialMarkPosition
{
	TopMiddle,
	TopQuarterLeft,
	TopQuarterRight,
	BottomMiddle,
	BottomQuarterLeft,
	BottomQuarterRight,
	Left,
	Right,
	None
}
