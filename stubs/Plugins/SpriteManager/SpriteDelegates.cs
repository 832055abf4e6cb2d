// Stand-in for SpriteManager 2's sprite delegate types.

public delegate void AnimCompleteDelegate(SpriteBase sprite);

public delegate void SpriteResizedDelegate(float newWidth, float newHeight, SpriteRoot sprite);
