/// <summary>
/// Disabled is 0 and so the default, then Idle 1, Selected 2 and Full 3.
/// </summary>
[System.Serializable]
public enum ClassIconState
{
	Disabled,
	Idle,
	Selected,
	Full
}
