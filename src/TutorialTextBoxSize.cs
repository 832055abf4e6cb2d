/// <summary>
/// Long is 0 and the default, and Box is 1.
/// </summary>
public enum TutorialTextBoxSize
{
	Long,
	Box
}
