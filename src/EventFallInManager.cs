/*
 * On each enable, makes this object's sliced sprite fully transparent and lifts it fFallInHeight
 * units up in local Y. It then starts two linear LeanTween tweens of equal length: one fades alpha
 * to 1 through UpdateAlphaaa, which is called by name, and one moves the object back to its saved
 * Y. When the fade finishes, CompleteFallIn is called by name and cancels every tween on the
 * object, and OnDestroy cancels them the same way.
 */
using UnityEngine;
using System.Collections;

public class EventFallInManager : MonoBehaviour {
	
	private readonly Color cBaseColor = new Color (1, 1, 1, 0);
	
	/// <summary>
    /// Control the time for UI shown/hide
    /// </summary>
    private float fDuration = 1.0f;
	
    private float fPostY;
	/// <summary>
	/// Worked example: a local Y of 50 starts the object at 60, and it falls back to 50 over
	/// fDuration seconds.
	/// </summary>
	private float fFallInHeight = 10;
	private Transform _transform;
	private UISlicedSprite _slicedSprite;
	
	void OnEnable () {
		
		if (_transform == null) {
			_transform = transform;
		}
		
		_slicedSprite = _transform.GetComponent<UISlicedSprite>();
		_slicedSprite.color = cBaseColor;
		
		fPostY = _transform.localPosition.y;
		_transform.localPosition = new Vector3(_transform.localPosition.x, _transform.localPosition.y + fFallInHeight, _transform.localPosition.z);
		FallIn();
	}
		
	private void FallIn () {
		LeanTween.value(gameObject, "UpdateAlphaaa", _transform.GetComponent<UISlicedSprite>().color.a, 1, fDuration, new Hashtable () {
            {"useEstimatedTime", false},
            {"ease", LeanTweenType.linear},
            {"onComplete" , "CompleteFallIn"}
        });
		
		LeanTween.moveLocalY (gameObject, fPostY, fDuration, new Hashtable () {
            {"useEstimatedTime", false},
            {"ease", LeanTweenType.linear},
        });
	}
	
	void UpdateAlphaaa (float fAlpha) {
		Color _cColor = _slicedSprite.color;
		_cColor.a = fAlpha;
		_transform.GetComponent<UISlicedSprite>().color = _cColor;
	}
	
	private void CompleteFallIn () {
        LeanTween.cancel(gameObject);
	}
	
	void OnDestroy ()
	{
		CompleteFallIn ();	
	}
}
