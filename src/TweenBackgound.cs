using UnityEngine;

/// <summary>
/// Fades the pause screen's dim background: FadeIn shows it and fades it in, FadeOut fades it
/// out and hides it at the end.
/// </summary>
public class TweenBackgound : MonoBehaviour {

	private float duration = 0.3f;

	public void FadeIn()
	{
		gameObject.SetActive(true);
		TweenAlpha tween = TweenAlpha.Begin(gameObject, duration, 1f);
		// Begin reuses the tween, which may still hold the hide of an earlier FadeOut.
		tween.onFinished = null;
	}

	public void FadeOut()
	{
		TweenAlpha tween = TweenAlpha.Begin(gameObject, duration, 0f);
		tween.onFinished = OnFinishFadeOut;
	}

	void OnFinishFadeOut(UITweener tween)
	{
		tween.onFinished = null;
		gameObject.SetActive(false);
	}
}
