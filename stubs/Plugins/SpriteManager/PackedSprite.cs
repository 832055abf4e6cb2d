// Stand-in for SpriteManager 2's PackedSprite, the sprite component the battle's units and effects carry.
public class PackedSprite : AutoSpriteBase
{
}
