/*
 * Moves a slider toward recruitBarValue. Setting isUpdate makes the next Update tween from the
 * current value to the target over half a second, through UpdateDateBar, and then clear the flag.
 * While a tutorial runs, the request waits. OnTutorial fills the bar and starts the foreground
 * animation; EndTutorial stops it and empties the bar.
 */
using UnityEngine;
using System.Collections;

public class RecruitmentBarControl : MonoBehaviour {
    GameObject foreground;//For Tutorial animation
    Color initColor, disabledColor;
    bool isTutorialOn;

    public bool isUpdate;
    public float recruitBarValue;

    UISlider _slider;

    void Awake()
    {
        _slider = gameObject.GetComponent<UISlider>();
    }	

	// Update is called once per frame
	void Update () {
        if (isUpdate && !isTutorialOn)
        {
            // LeanTween's useEstimatedTime option keeps the tween running even when Time.timeScale
            // is 0.
            LeanTween.value(gameObject, "UpdateDateBar", _slider.sliderValue, recruitBarValue, 0.5f, new System.Collections.Hashtable() { { "useEstimatedTime", true }, { "ease", LeanTweenType.easeOutQuad } });
            // Clearing the flag stops a new tween from starting every frame.
            isUpdate = false;
        }
	}

    void UpdateDateBar(float barValue)
    {
        _slider.sliderValue = barValue;
    }

    public void SetBarValue(float barValue)
    {
        _slider.sliderValue = barValue;
    }

    #region AutoTutorial
    public void OnTutorial() //Visualize Tutorial
    {
        isTutorialOn = true;
        SetBarValue(1f);
        foreground = transform.Find("Foreground").gameObject;
        foreground.GetComponent<TutorialTweening>().tweeningType = TweeningType.RecruitmentBar;
        foreground.GetComponent<TutorialTweening>().Initialization();
        foreground.GetComponent<TutorialTweening>().TweeningFunction();
    }
    /// <summary>
    /// The bar ends at 0, not at its value from before the tutorial.
    /// </summary>
    public void EndTutorial() //Visualize Tutorial
    {
        isTutorialOn = false;
        foreground = transform.Find("Foreground").gameObject;
        foreground.GetComponent<TutorialTweening>().CancelTweenAndResetColor();
        SetBarValue(0f);
    }
    #endregion
}
