/*
 * Animates a slider from its current value to expBarValue and can then reveal a stats panel.
 * Another script sets expBarValue and isUpdate. The next Update starts a single LeanTween value
 * tween over 0.5 seconds. LeanTween calls UpdateExpBar with each step and CompleteUpdate when it
 * ends. If isStatsUp is set, CompleteUpdate waits 0.2 seconds, shows statsValue and hides this
 * bar.
 */
using UnityEngine;
using System.Collections;

public class ExperienceBarControl : MonoBehaviour {

	public bool isUpdate=false;
	public float expBarValue=0f;
	public bool isStatsUp=false;
	public GameObject statsValue;

	private float delay=0;
	private UISlider _slider;

	// Use this for initialization
	void Awake () {
		_slider=this.gameObject.GetComponent<UISlider>();
	}
	
	// Update is called once per frame
	void Update () {

		if(isUpdate) {
			Hashtable optional=new Hashtable();
			optional.Add("delay", delay);
			optional.Add("useEstimatedTime", false);
			optional.Add("ease", LeanTweenType.easeOutQuad);
			optional.Add("onComplete", "CompleteUpdate");
			LeanTween.value(this.gameObject, 
			                "UpdateExpBar", 
			                _slider.sliderValue, 
			                expBarValue, 
			                0.5f, 
			                optional);


			// Clearing the flag means one request starts one tween; without it a new tween would
			// start on every frame.
			isUpdate=false;
		}
	}

	void UpdateExpBar(float barValue) {		
		_slider.sliderValue=barValue;
	}

	public void SetBarValue(float barValue) {		
		_slider.sliderValue=barValue;
	}
	void CompleteUpdate() {
		if(isStatsUp) {
			StartCoroutine("WaitStatUpShow", 0.2f );			
		}
	}

	IEnumerator WaitStatUpShow(float timeDelay) {
		yield return new WaitForSeconds(timeDelay);
		
		statsValue.GetComponent<StatsUpControl>().Initialization();		
		statsValue.SetActive(true);		
		isStatsUp=false;
		// Stops any tween still running on this object before it is deactivated.
		LeanTween.cancel(this.gameObject);				
		this.gameObject.SetActive(false);

	}
}
