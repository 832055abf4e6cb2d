// Stand-in for SpriteManager 2's AutoSpriteBase: plays animations by name.
/// <summary>
/// PlayAnim always starts the animation from the beginning; DoAnim starts it only when that
/// animation is not already running, so it can be called every frame.
/// </summary>
public abstract class AutoSpriteBase : SpriteBase
{
	public void PlayAnim(string name)
	{
		StartAnim(name);
	}

	public void DoAnim(string name)
	{
		if (animating && curAnimIndex >= 0 && animationNames[curAnimIndex] == name)
		{
			return;
		}
		StartAnim(name);
	}
}
