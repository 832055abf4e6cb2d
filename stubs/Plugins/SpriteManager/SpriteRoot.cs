// Stand-in for SpriteManager 2's SpriteRoot: sprite size, centre and render camera, without drawing.
using UnityEngine;

/// <summary>
/// The sprite's size is the transform's local scale (x wide, y high). Its centre is the middle of
/// the sprite in its own local space, the origin, as for a middle-centre anchor.
/// </summary>
public abstract class SpriteRoot : MonoBehaviour
{
	public Camera RenderCamera;

	protected SpriteResizedDelegate resizedDelegate;

	public float width
	{
		get { return transform.localScale.x; }
	}

	public float height
	{
		get { return transform.localScale.y; }
	}

	public Vector3 GetCenterPoint()
	{
		return Vector3.zero;
	}

	public void SetSpriteResizedDelegate(SpriteResizedDelegate del)
	{
		resizedDelegate = del;
	}
}
