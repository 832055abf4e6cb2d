// Stand-in for LeanTween's LeanTweenType easing enum (the members the game uses).
public enum LeanTweenType
{
	linear,
	easeOutQuad,
	easeInQuad,
	easeInOutCubic
}
