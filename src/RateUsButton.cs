/*
 * On release it plays the click sound; on click it either opens the rating page and sets the shown
 * flag, or closes the window, depending on rateUs.
 */
using UnityEngine;

public class RateUsButton : MonoBehaviour
{
	public enum RateUsState
	{
		RateUs,
		NoThanks,
	}

	public RateUsState rateUs;

	void OnPress (bool isTrue)
	{
		if (!isTrue) {
			SoundManager.GetInstance ().PlayClicked ();
		}
	}

	void OnClick ()
	{
		switch (rateUs) {
		case RateUsState.RateUs:
			BaseManager<RateUsManager>.Instance.RateUs ();
			EventUniqueCharManager.isRateUsShown2nd = true;
			break;
		case RateUsState.NoThanks:
			BaseManager<RateUsManager>.Instance.CloseWindow ();
			break;
		}
	}
}
