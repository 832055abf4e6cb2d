/*
 * Singleton countdown badge that hides itself on Awake. AttachTo parents it to a GameObject at
 * offset and shows it; Detach unparents and hides it. The label shows the day count followed by
 * "D", for example 3 gives "3D". Clicks on the badge are forwarded to its current parent.
 */
using UnityEngine;
using System.Text;

public class IndicatorController : BaseManager<IndicatorController>
{
    public UILabel countDownLabel;

    Transform thisTransform;
    GameObject thisGO;

    public Vector3 offset = new Vector3(0, 50, 0);

    void Awake()
    {
        _instance = this;
        thisTransform = transform;
        thisGO = gameObject;
        thisGO.SetActive(false);
    }

    public void AttachTo(GameObject parentGO)
    {
        thisTransform.parent = parentGO.transform;
        // The offset is in the parent's local space, 50 units up by default.
        thisTransform.localPosition = Vector3.zero + offset;

        thisGO.SetActive(true);
    }

    public void Detach()
    {
        thisTransform.parent = null;
        thisGO.SetActive(false);
    }

    public void UpdateCountDownLabel(int day)
    {
        StringBuilder sb = new StringBuilder();

        sb.Append(day.ToString());
        sb.Append("D");

        countDownLabel.text = sb.ToString();
    }

    void OnClick()
    {
        // Relies on a parent set by AttachTo; SendMessage lets the parent handle the click as if
        // it were clicked directly.
        thisTransform.parent.SendMessage("OnClick");
    }
}
