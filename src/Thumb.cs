/*
 * Keeps a marker at the end of a LoadingBar and labels it with the bar's value. On each value
 * change it sets its x to the bar's x plus the fill's x scale plus offset, keeping y and z.
 */
using UnityEngine;

public class Thumb : MonoBehaviour
{
    public LoadingBar loadingBar;

    public UILabel barValue;
    public float offset;
    public UILabel titleName;

    private Transform thisTransform;

    private void Awake()
    {
        loadingBar.OnValueChange += OnValueChange;
    }

    private void OnDestroy()
    {
        loadingBar.OnValueChange -= OnValueChange;
    }

    private void OnValueChange()
    {
        // The transform is cached on first use.
        if (thisTransform == null)
            thisTransform = transform;

        thisTransform.localPosition = new Vector3(loadingBar.transform.localPosition.x +
            loadingBar.bar.cachedTransform.localScale.x +
            offset,
            thisTransform.localPosition.y,
            thisTransform.localPosition.z
            );
        // The value is truncated, not rounded: a BarValue of 25.7 with a requirement of 120 shows
        // "25/120".
        barValue.text = ((int)loadingBar.BarValue).ToString() + "/" + AchHelper.GetAchPointForNextLevel(titleName.text);
    }

    /// <summary>
    /// An editor callback that finds the bar by the object name "AchievementBar" and takes the
    /// first child UILabel.
    /// </summary>
    private void Reset()
    {
        loadingBar = GameObject.Find("AchievementBar").GetComponent<LoadingBar>();
        barValue = GetComponentInChildren<UILabel>();
    }
}
