/*
 * Animates a counter label with LeanTween and pulses its scale. The label counts from one value to
 * another for gold, for TP shown as value/full, for TP maximum shown as current/value, or for a
 * rating, while the object briefly grows or shrinks and then returns to its base size. Awake
 * captures the base scale, the label and the timings, so every tween method depends on it having
 * run. All tweens use estimated time, so they follow real time rather than scaled time.
 */
using UnityEngine;
using System.Collections;

public class GoldTweeningManager : MonoBehaviour 
{
	private Vector3 goldScale;
	
	/// <summary>
	/// Using LeanTween on Gold Upgrade Scaling.
	/// </summary>
	private float fScalingSize = 2f;
	private float duration = 0.3f;
	private float durationLabel = 1f;
	
	private UILabel _label;
	
	private int iTPFull;
	private int iTPCurrent;

	void Awake()
	{
		// Overrides the field defaults: label tweens take twice the scale tween, 0.6 s, and the
		// pulse amount is a fifth of the base x scale. A base scale of 1 therefore expands to 1.2
		// or shrinks to 0.8 on x and y.
		durationLabel = duration * 2f;
		
		goldScale = transform.localScale;
		
		fScalingSize = goldScale.x * 0.2f;
		
		_label = transform.GetComponent<UILabel>();
	}
	
	public void TweeningGoldIncrease(int iValueFrom, int iValueTo)
	{
		TweeningGoldLabel(iValueFrom, iValueTo);
		TweeningGoldScaleExpand();
	}
	
	public void TweeningGoldDecrease(int iValueFrom, int iValueTo)
	{
		TweeningGoldLabel(iValueFrom, iValueTo);
		TweeningGoldScaleShrink();
	}

	void TweeningGoldLabel(int iValueFrom, int iValueTo)
	{
		// LeanTween calls UpdateGoldLabel by name with each interpolated float, so the method name
		// must match this string.
		LeanTween.value(gameObject, "UpdateGoldLabel", iValueFrom, iValueTo, durationLabel, 
			new Hashtable() { {"useEstimatedTime", true}, {"ease", LeanTweenType.easeOutQuad}});
	}
	
	
	void UpdateGoldLabel(float fValue)
	{
		// F0 rounds the float to a whole number for display.
		_label.text = fValue.ToString("F0");
	}
	
	void TweeningGoldScaleExpand()
	{
		// z keeps its base value, so only x and y pulse. The onComplete name makes
		// CompleteScalingGold tween back to the base scale.
		LeanTween.scale(gameObject, new Vector3(goldScale.x + fScalingSize, goldScale.y + fScalingSize, goldScale.z), duration, 
			new Hashtable() { {"useEstimatedTime", true}, {"ease", LeanTweenType.easeOutQuad},{"onComplete", "CompleteScalingGold"}});
	}
	
	void TweeningGoldScaleShrink()
	{
		LeanTween.scale(gameObject, new Vector3(goldScale.x - fScalingSize, goldScale.y - fScalingSize, goldScale.z), duration, 
			new Hashtable() { {"useEstimatedTime", true}, {"ease", LeanTweenType.easeOutQuad},{"onComplete", "CompleteScalingGold"}});
	}
	
	void CompleteScalingGold()
	{
		LeanTween.scale(gameObject, new Vector3(goldScale.x, goldScale.y, goldScale.z), duration, 
			new Hashtable() { {"useEstimatedTime", true}, {"ease", LeanTweenType.easeOutQuad}});
	}
	
	public void TweeningTPIncrease(int iValueFrom, int iValueTo, int iValueFull)
	{
		// Stored before tweening because UpdateTPLabel reads it on every step to print the
		// denominator.
		iTPFull = iValueFull;
		TweeningTPLabel(iValueFrom, iValueTo);
		TweeningGoldScaleExpand();
	}
	
	public void TweeningTPDecrease(int iValueFrom, int iValueTo, int iValueFull)
	{
		iTPFull = iValueFull;
		TweeningTPLabel(iValueFrom, iValueTo);
		TweeningGoldScaleShrink();
	}
	
	void TweeningTPLabel(int iValueFrom, int iValueTo)
	{
		LeanTween.value(gameObject, "UpdateTPLabel", iValueFrom, iValueTo, durationLabel, 
			new Hashtable() { {"useEstimatedTime", true}, {"ease", LeanTweenType.easeOutQuad}});
	}
	
	void UpdateTPLabel(float fValue)
	{
		_label.text = fValue.ToString("F0") + "/" + iTPFull.ToString();
	}
	
	public void TweeningTPMaxIncrease(int iValueFrom, int iValueTo, int iValueCurrentTP)
	{
		// The current TP stays fixed while the maximum counts, e.g. 40/100 counting to 40/120.
		iTPCurrent = iValueCurrentTP;
		TweeningTPMaxLabel(iValueFrom, iValueTo);
		TweeningGoldScaleExpand();
	}
	
	void TweeningTPMaxLabel(int iValueFrom, int iValueTo)
	{
		LeanTween.value(gameObject, "UpdateTPMaxLabel", iValueFrom, iValueTo, durationLabel, 
			new Hashtable() { {"useEstimatedTime", true}, {"ease", LeanTweenType.easeOutQuad}});
	}
	
	void UpdateTPMaxLabel(float fValue)
	{
		_label.text = iTPCurrent.ToString() + "/" + fValue.ToString("F0");
	}
	
	public void TweeningRatingLabel(int iValueFrom, int iValueTo, float dur)
	{
		// Unlike the other label tweens, this one takes its duration from the caller.
		LeanTween.value(gameObject, "UpdateRatingLabel", iValueFrom, iValueTo, dur, 
			new Hashtable() { {"useEstimatedTime", true}, {"ease", LeanTweenType.easeOutQuad},{"onComplete", "CompleteRating"}});
	}
	
	void UpdateRatingLabel(float fValue)
	{
		_label.text = fValue.ToString("F0");
		
		EndGameControl.Rating oldCurRank = EndGameControl.Rating.Rank_E;
		EndGameControl.Rating newCurRank = EndGameControl.Rating.Rank_D;
		
		// Bands by integer value: 9900–9999 is SSS, 9600 and up SS, 9300 and up S, 9000 and up A,
		// 8000 and up B, 7000 and up C, and up to 6999 D. For example, 9450 becomes Rank_S, and
		// anything above 9999 matches no band and keeps the initial Rank_D.
		if((int)fValue >= 9900 && (int)fValue <= 9999)
		{
			newCurRank = EndGameControl.Rating.Rank_SSS;
		}
		else if((int)fValue >= 9600 && (int)fValue <= 9899)
		{
			newCurRank = EndGameControl.Rating.Rank_SS;
		}
		else if((int)fValue >= 9300 && (int)fValue <= 9599)
		{
			newCurRank = EndGameControl.Rating.Rank_S;
		}
		else if((int)fValue >= 9000 && (int)fValue <= 9299)
		{
			newCurRank = EndGameControl.Rating.Rank_A;
		}
		else if((int)fValue >= 8000 && (int)fValue <= 8999)
		{
			newCurRank = EndGameControl.Rating.Rank_B;
		}
		else if((int)fValue >= 7000 && (int)fValue <= 7999)
		{
			newCurRank = EndGameControl.Rating.Rank_C;
		}
		else if((int)fValue <= 6999)
		{
			newCurRank = EndGameControl.Rating.Rank_D;
		}
		
		if(oldCurRank != newCurRank)
		{
			EndGameControl.instance.UpdateRatingSprite(newCurRank);
			oldCurRank = newCurRank;
		}
	}
	
	void CompleteRating()
	{
		// Runs once the rating count finishes, through the onComplete name set in
		// TweeningRatingLabel.
		EndGameControl.instance.EnableHelmetRadial();
	}
}
