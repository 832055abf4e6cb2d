/*
 * DisableAfterReverse is -1, DoNotDisable 0 and DisableAfterForward 1, matching the signs in
 * Direction.
 */
namespace AnimationOrTween
{
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable,
		DisableAfterForward
	}
}
