/*
 * Animates the class database unlock bar when ClassDatabaseManager raises OnPopulateGrid. Awake
 * subscribes and OnDestroy unsubscribes, and each event tweens the bar and its percent label from
 * 0 up to the reported value.
 */
using UnityEngine;
using System.Collections;

public class ClassDBBar : MonoBehaviour {
    public LoadingBar bar;
    public UILabel percent;
    public UIScrollBar scrollBar;

    float barValue;

    void Reset() {
        bar = gameObject.GetComponentInChildren<LoadingBar>();
    }

    /// <summary>
    /// Resets the scroll bar to 0 whenever the panel is hidden.
    /// </summary>
    void OnDisable()
    {
        scrollBar.scrollValue = 0.0f;
    }

    void Awake() {
        BaseManager<ClassDatabaseManager>.Instance.OnPopulateGrid += OnPopulateGrid;
    }
    void OnDestroy() {
        if (BaseManager<ClassDatabaseManager>.Instance != null) {
            BaseManager<ClassDatabaseManager>.Instance.OnPopulateGrid -= OnPopulateGrid;
        }
    }

    void OnPopulateGrid(float unlockPercent) {
        barValue = unlockPercent;
        // LeanTween calls UpdateBar by name on every step, easing from 0 to unlockPercent over 0.3
        // seconds.
        LeanTween.value(gameObject, "UpdateBar", 0, barValue, 0.3f, new
            System.Collections.Hashtable() {
            {"useEstimatedTime",true},
            {"ease",LeanTweenType.easeInOutCubic }});
    }

    void UpdateBar(float newValue) {
        bar.BarValue = newValue;
        // The "0" format rounds to a whole number, so 42.6 shows as "43%".
        percent.text = newValue.ToString("0") + "%";
    }
}
