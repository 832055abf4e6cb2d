/*
 * Shows a percentage as a sprite bar: BarValue is clamped to 0–100 and scaled to maxLength, which
 * sets the bar's X scale, and OnValueChange is raised after each change.
 */
using UnityEngine;

public class LoadingBar : MonoBehaviour {
	
	public delegate void OnValueChangeEvent();
	public event OnValueChangeEvent OnValueChange;
	public UISprite bar;
	public int maxLength = 608;
	
	private float _barValue;
	public float BarValue{
		get{ return _barValue; }
		set{ 
			// This compares the unclamped input, so setting 150 after 100 still runs and raises
			// the event.
			if(Mathf.Approximately(_barValue, value)) return;
			_barValue = value;
			if(_barValue > 100) _barValue = 100;
			else if(_barValue < 0) _barValue = 0;
			
			// For example, 50 with maxLength 608 gives 304; a length under 1 hides the sprite
			// instead.
			float len = (_barValue/100) * maxLength;
			if(len < 1){
				bar.gameObject.SetActive(false);
			}
			else{
				bar.gameObject.SetActive(true);
				bar.cachedTransform.localScale = new Vector3(len, bar.cachedTransform.localScale.y, bar.cachedTransform.localScale.z);
			}
			
			if(OnValueChange != null) 	OnValueChange();
		}
	}
	
	void OnDestroy () {
		OnValueChange = null;
	}
	
	void Reset () {
		bar = GetComponentsInChildren<UISprite>(true)[0];
	}
}
