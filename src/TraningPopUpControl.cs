/*
 * Animates a training pop-up that rises in two tweened steps, fades out, then snaps back to its
 * start height and deactivates itself. Initialization picks the path by trainingPopUpType: StatsUp
 * resets colours and position, fills the stat icon and "+N" label, then rises 120 units twice,
 * while TrainMe rises 135 units twice and fades only its background. Each first tween's onComplete
 * starts the second tween after a 0.7 s delay, while a coroutine waits the same 0.7 s and starts
 * the fade, so the fade and the second rise begin together. The second tween's onComplete resets
 * the position and calls DisableGO.
 */
using UnityEngine;
using System.Collections;

public class TraningPopUpControl : MonoBehaviour {
	
	public enum TrainingPopUpType{
		StatsUp,
		TrainMe
	}
	public TrainingPopUpType trainingPopUpType;
	public  bool popUp;
	
	/// <summary>
	/// Indexes both statsSprite and statsColour, so it must be 0 to 3; the same index picks the
	/// icon and the exp foreground colour.
	/// </summary>
	public int iStatsType;
	public int iStatsUpValue;
	public  bool isStatsUp;
	
	public GameObject statsIcon;
	private UISprite _sprite;
	public GameObject statsBackground;
	public GameObject statsValue;
	private UILabel _label;
	
	public GameObject expForeground;
	public GameObject expShadow;
	
	private float fDefaultY = 20f;
	private float fDefaultYTrainMe = 10f;
	private float fFadeOutTime = 0.4f;
	private float yIncrement = 120f;
	private float yIncrementTrainMe = 135f;
	private float yAfterIncrement;
	private float delay = 0.7f;
	
	private Vector3 desirePosition;
	private Transform _transform;

	/// <summary>
	/// Stat colour for the exp foreground; the fade reuses its RGB with alpha 0 so it fades out
	/// without changing hue.
	/// </summary>
	private Color cExpFg;
	private Color[] statsColour;
	
	private string[] statsSprite = new string[]{"ui_trpr_profile_stats_vit",
												  "ui_trpr_profile_stats_str",
			                                      "ui_trpr_profile_stats_int",
			                                      "ui_trpr_profile_stats_agi"
												  };
	
	void Awake(){
		_transform = transform;
		// Only StatsUp pop-ups look up the sprite and label; the TrainMe path never touches them.
		switch (trainingPopUpType) {
		case TrainingPopUpType.StatsUp:
			_sprite = statsIcon.GetComponent<UISprite>();
			_label = statsValue.GetComponent<UILabel>();
			break;
		}
		
		statsColour = new Color[]{
								BaseManager<ColorManager>.Instance.GetColorFor(ColorName.StaminaGreen),
								BaseManager<ColorManager>.Instance.GetColorFor(ColorName.StrengthRed),
								BaseManager<ColorManager>.Instance.GetColorFor(ColorName.IntelligentBlue),
								BaseManager<ColorManager>.Instance.GetColorFor(ColorName.AgilityYellow),
		};
	}
	
	public void Initialization(){
		switch (trainingPopUpType) {
		case TrainingPopUpType.StatsUp:
			ResetPosition();
			StatsDetailsControl();
			StatsUpPopUp();
			break;
		case TrainingPopUpType.TrainMe:
			ResetPositionTrainMe();
			TrainMePopUp();
			break;
		}
	}
	
	void StatsDetailsControl(){
		_sprite.spriteName = statsSprite[iStatsType];
		_label.text = "+" + iStatsUpValue.ToString();
	}
	
	//first animation
	void StatsUpPopUp() 
	{		

		// From the reset height of 20 this tweens y to 140 over 0.5 s.
		yAfterIncrement = _transform.localPosition.y + yIncrement;
		
		
		// LeanTween calls UpdatePosition by name each frame with the eased y, and calls
		// OnFirstAnimationFinish by name when it ends.
		LeanTween.value( gameObject , "UpdatePosition" , _transform.localPosition.y, yAfterIncrement , 0.5f , new Hashtable() {
			{"useEstimatedTime", false}, {"ease", LeanTweenType.easeOutQuad}, {"onComplete","OnFirstAnimationFinish"}
		});
	}
	
	void UpdatePosition(float fY)
	{
		desirePosition = new Vector3(_transform.localPosition.x,fY,_transform.localPosition.z);
		_transform.localPosition = desirePosition;

	}
	
	//second animation
	void OnFirstAnimationFinish()
	{
		
		// Continuing from 140, the second rise ends at 260.
		yAfterIncrement = _transform.localPosition.y + yIncrement;
		
		
		LeanTween.value( gameObject , "UpdatePosition" , _transform.localPosition.y, yAfterIncrement , 0.4f , new Hashtable() {
			{"delay", delay}, {"useEstimatedTime", false}, {"ease", LeanTweenType.easeInQuad}, {"onComplete","OnSecondAnimationFinish"}
		});
		
		//freeze 0.7 secs then fadeout

		StartCoroutine("WaitFadeColour",delay);

	}

	IEnumerator WaitFadeColour(float timeDelay)
	{
		yield return new WaitForSeconds(timeDelay);
		Color c = new Color(1,1,1,0);
		cExpFg = new Color(cExpFg.r,cExpFg.g,cExpFg.b,0);
		TweenColor.Begin(statsIcon,fFadeOutTime,c);
		TweenColor.Begin(statsBackground,fFadeOutTime,c);
		// ResetPosition leaves statsValue inactive, so it is faded only if it has been activated
		// since.
		if(statsValue.activeInHierarchy){
			TweenColor.Begin(statsValue,fFadeOutTime,c);
		}
		TweenColor.Begin(expForeground,fFadeOutTime,cExpFg);
		TweenColor.Begin(expShadow,fFadeOutTime,c);

	}
	
	void OnSecondAnimationFinish()
	{
		ResetPosition();
		DisableGO();
		
	}
	
	public void ResetPosition()
	{
		// Guards for a call made before Awake has cached the transform or built the colour table.
		if(_transform == null)_transform = transform;
		_transform.localPosition = new Vector3(_transform.localPosition.x,fDefaultY,_transform.localPosition.z);
		
		Color c = new Color(1,1,1,1);
		if(statsColour == null){
			statsColour = new Color[]{
								BaseManager<ColorManager>.Instance.GetColorFor(ColorName.StaminaGreen),
								BaseManager<ColorManager>.Instance.GetColorFor(ColorName.StrengthRed),
								BaseManager<ColorManager>.Instance.GetColorFor(ColorName.IntelligentBlue),
								BaseManager<ColorManager>.Instance.GetColorFor(ColorName.AgilityYellow),
			};
		}
		
		cExpFg = statsColour[iStatsType];
		// A zero-duration TweenColor applies opaque white at once, undoing the previous fade.
		TweenColor.Begin(statsIcon,0.0f,c);
		
		TweenColor.Begin(statsBackground,0.0f,c);
		
		// statsValue is activated only for the colour reset and is left inactive afterwards.
		statsValue.SetActive(true);
		TweenColor.Begin(statsValue,0.0f,c);
		statsValue.SetActive(false);

		TweenColor.Begin(expForeground,0.0f,cExpFg);
		
		TweenColor.Begin(expShadow,0.0f,c);
	}

	void TrainMePopUp() 
	{		
		// From the TrainMe reset height of 10 this rises to 145, and the second tween to 280.
		yAfterIncrement = _transform.localPosition.y + yIncrementTrainMe;
		LeanTween.value( gameObject , "UpdatePosition" , _transform.localPosition.y, yAfterIncrement , 0.5f , new Hashtable() {
			{"useEstimatedTime", false}, {"ease", LeanTweenType.easeOutQuad}, {"onComplete","OnFirstAnimationFinishTrainMe"}
		});
	}

	//second animation
	void OnFirstAnimationFinishTrainMe()
	{
		yAfterIncrement = _transform.localPosition.y + yIncrementTrainMe;
		LeanTween.value( gameObject , "UpdatePosition" , _transform.localPosition.y, yAfterIncrement , 0.4f , new Hashtable() {
			{"delay", delay}, {"useEstimatedTime", false}, {"ease", LeanTweenType.easeInQuad}, {"onComplete","OnSecondAnimationFinishTrainMe"}
		});
		
		//freeze 0.7 secs then fadeout

		StartCoroutine("WaitFadeColourTrainMe",delay);
	}
	
	IEnumerator WaitFadeColourTrainMe(float timeDelay)
	{	
		yield return new WaitForSeconds(timeDelay);
		Color c = new Color(1,1,1,0);
		// Only the background fades on the TrainMe path.
		TweenColor.Begin(statsBackground,fFadeOutTime,c);
	}
	
	void OnSecondAnimationFinishTrainMe()
	{
		ResetPositionTrainMe();
		DisableGO();
		
	}
	
	public void ResetPositionTrainMe()
	{
		_transform.localPosition = new Vector3(_transform.localPosition.x,fDefaultYTrainMe,_transform.localPosition.z);
		Color c = new Color(1,1,1,1);
		TweenColor.Begin(statsBackground,0.0f,c);
	}

	public void DisableGO(){
		// Cancelling first stops any running tween from calling back into this object after it is
		// hidden.
		LeanTween.cancel(gameObject);
		gameObject.SetActiveRecursively(false);
	}
}
