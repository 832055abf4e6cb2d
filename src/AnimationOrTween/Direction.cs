/*
 * Reverse is -1, Toggle 0 and Forward 1, so the sign separates the two directions.
 */
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle,
		Forward
	}
}
