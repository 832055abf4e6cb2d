/// <summary>
/// Normal is 0 and the default, Disabled is 1 and Selected is 2.
/// </summary>
[System.Serializable]
public enum CharacterIconState
{
	Normal,
	Disabled,
	Selected
}
