using UnityEngine;

/// <summary>
/// Pulses the alpha of the "please wait" label on this object while a purchase is in progress.
/// CancelTweeniningLabel stops the pulse and leaves the label fully visible for the result text.
/// </summary>
public class PremiumPurchaseTweening : MonoBehaviour {

	private float duration = 0.5f;
	private TweenAlpha tweenAlpha;

	void OnEnable()
	{
		GetComponent<UILabel>().alpha = 1f;
		tweenAlpha = TweenAlpha.Begin(gameObject, duration, 0.2f);
		tweenAlpha.style = UITweener.Style.PingPong;
	}

	public void CancelTweeniningLabel()
	{
		if(tweenAlpha != null)
		{
			tweenAlpha.enabled = false;
		}
		GetComponent<UILabel>().alpha = 1f;
	}
}
