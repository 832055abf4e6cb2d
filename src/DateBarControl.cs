/*
 * Tweens the bar's X scale toward dateBarValue times 211 each time isUpdate is set; e.g. 0.5 gives
 * 105.5.
 */
using UnityEngine;
using System.Collections;

public class DateBarControl : MonoBehaviour {

    public bool isUpdate;
    public bool isDayOne;
    public float dateBarValue;
    public UISprite bar;

    private void Update()
    {
        if (isUpdate)
        {
            // The first day resets the bar to zero so it grows from empty.
            if (isDayOne)
            {
                bar.cachedTransform.localScale = new Vector3(0, bar.cachedTransform.localScale.y, bar.cachedTransform.localScale.z);
                isDayOne = false;
            }

            // Estimated time keeps the tween running while Time.timeScale is 0.
            LeanTween.value(this.gameObject, "UpdateDateBar", bar.cachedTransform.localScale.x, dateBarValue * 211, 0.5f,
                new Hashtable()
                {
                     {"useEstimatedTime", true},
                     {"ease", LeanTweenType.easeOutQuad},
                });

            isUpdate = false;
        }     
    }

    private void UpdateDateBar(float barValue)
    {
        bar.cachedTransform.localScale = new Vector3(barValue, bar.cachedTransform.localScale.y, bar.cachedTransform.localScale.z);
    }
}
