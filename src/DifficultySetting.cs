/// <summary>
/// Normal is 0 and the default, and Tutorial is last at 3.
/// </summary>
[System.Serializable]
public enum DifficultySetting
{
	Normal,
	Hard,
	Insane,
	Tutorial
}
