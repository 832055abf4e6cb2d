/*
 * Fills the description, quote and bonus heading of the detail view whenever the detail card
 * raises OnPopulate. It subscribes in Awake and unsubscribes in OnDestroy.
 */
using UnityEngine;

public class ClassDBRightPanel : MonoBehaviour {
    public ClassDBCardPanel cardPanel;

    public UILabel desc;
    public UILabel quote;
    public UILabel className;

    public float offset = 0.3f;

    void Reset() {
        cardPanel = GameObject.Find("ClassDBDetail/CardPanel").GetComponent<ClassDBCardPanel>();

        desc = GameObject.Find("ClassDBRightPanel/Description").GetComponent<UILabel>();
        quote = GameObject.Find("ClassDBRightPanel/Quote").GetComponent<UILabel>();
        className = GameObject.Find("ClassDBRightPanel/ClassName").GetComponent<UILabel>();
    }

    void Awake() {
        cardPanel.OnPopulate += OnPopulate;
    }

    void OnPopulate(UnitInfo unitInfo) {
        // The quote is set before it is measured so the description can be placed under it.
        quote.text = "\"" + unitInfo.quote + "\"";
        desc.cachedTransform.position = GetDescPos(quote, desc);
        desc.text = unitInfo.description;
        className.text = unitInfo.displayName.ToUpper() + "'S BONUSES :";
    }

    /// <summary>
    /// Keeps the description's x and z and takes y from the quote widget's corner 1 plus offset,
    /// which is 0.3 by default.
    /// </summary>
    Vector3 GetDescPos(UILabel quote, UILabel desc) {
        Vector3[] quoteCorners = NGUIMath.CalculateWidgetCorners(quote);
        Vector3 descPosition = desc.cachedTransform.position;
        return new Vector3(descPosition.x, quoteCorners[1].y + offset, descPosition.z);
    }

    void OnDestroy() {
        cardPanel.OnPopulate -= OnPopulate;
    }

}
