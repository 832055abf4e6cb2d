/*
 * Animates a UISlider toward trainingBarValue: setting isUpdate starts a half-second tween from
 * the current slider value on the next frame, with each step passed to UpdateDateBar. SetBarValue
 * sets the slider at once.
 */
using System.Collections;
using UnityEngine;

public class TrainingBarControl : MonoBehaviour {
    //val
    public bool isUpdate = false;            //업데이트 상태
    public float trainingBarValue;            //바 수치

    public UISprite bar;                    //바
    private UISlider _slider;                //슬라이드

    void Awake ()
    {
        _slider = gameObject.GetComponent<UISlider>();
    }

    //--------------------------------------------------------------------------------update
    void Update ()
    {
        if (isUpdate)        //업데이트일 경우
        {
            LeanTween.value(gameObject, "UpdateDateBar", _slider.sliderValue, trainingBarValue, 0.5f,
            new Hashtable()
            {
                {"useEstimatedTime", true}, //시간지연
                {"ease", LeanTweenType.easeOutQuad}, //라인
            });

            // Clearing the flag keeps it to one tween per request; otherwise a new tween would
            // start every frame.
            isUpdate = false;
        }
    }

    //바 시간 업데이트
    private void UpdateDateBar (float barValue)
    {
        _slider.sliderValue = barValue;            //들어온 바수치 만큼 업데이트
    }

    public void SetBarValue(float barValue)
    {
        // Looks up the slider here in case this is called before Awake has run.
        if (_slider == null)    _slider = gameObject.GetComponent<UISlider>();
        _slider.sliderValue = barValue;
    }
}
