// Stand-in for SpriteManager 2's SpriteBase: named animations that finish after a fixed time and call back.
using UnityEngine;

/// <summary>
/// An animation runs for ANIM_SECONDS of game time (there are no frames to count), then ends and
/// calls the delegate set with SetAnimCompleteDelegate. Starting an animation shows its first
/// frame, so the resize delegate is called with the sprite's size. Animation indices follow
/// animationNames, the order of the sprite's animation list (set with the object); a name not in
/// it is added at the end. An animation named in deactivateAtEnd (SpriteManager's end action
/// "Deactivate", set with the sprite's animations) deactivates the object when it ends.
/// </summary>
public abstract class SpriteBase : SpriteRoot
{
	public const float ANIM_SECONDS = 0.5f;

	public string[] animationNames = new string[0];
	public string[] deactivateAtEnd = new string[0];

	protected AnimCompleteDelegate animCompleteDelegate;
	protected int curAnimIndex = -1;
	protected bool animating;
	protected bool animPaused;
	protected float animTime;

	public virtual int CurAnimIndex
	{
		get { return curAnimIndex; }
	}

	public void SetAnimCompleteDelegate(AnimCompleteDelegate del)
	{
		animCompleteDelegate = del;
	}

	public void PauseAnim()
	{
		animPaused = true;
	}

	public void UnpauseAnim()
	{
		animPaused = false;
	}

	protected void StartAnim(string name)
	{
		curAnimIndex = System.Array.IndexOf(animationNames, name);
		if (curAnimIndex < 0)
		{
			string[] names = new string[animationNames.Length + 1];
			animationNames.CopyTo(names, 0);
			names[animationNames.Length] = name;
			animationNames = names;
			curAnimIndex = animationNames.Length - 1;
		}
		animating = true;
		animPaused = false;
		animTime = 0f;
		if (resizedDelegate != null)
		{
			resizedDelegate(width, height, this);
		}
	}

	protected virtual void Update()
	{
		if (!animating || animPaused)
		{
			return;
		}
		animTime += Time.deltaTime;
		if (animTime >= ANIM_SECONDS)
		{
			animating = false;
			bool deactivate = System.Array.IndexOf(deactivateAtEnd, animationNames[curAnimIndex]) >= 0;
			if (animCompleteDelegate != null)
			{
				animCompleteDelegate(this);
			}
			if (deactivate)
			{
				gameObject.SetActive(false);
			}
		}
	}
}
