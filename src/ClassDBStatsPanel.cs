/*
 * Shows the class bonuses of the unit on the detail card. It reuses StatsPanel's slot filling
 * through PopulateStats, and is triggered by the card's OnPopulate event.
 */
using UnityEngine;

public class ClassDBStatsPanel : StatsPanel
{
	public ClassDBCardPanel cardPanel;

    /// <summary>
    /// This subscription is separate from the button and controller subscriptions that StatsPanel's
    /// OnEnable and OnDisable still add and remove.
    /// </summary>
    void Awake() {
        cardPanel.OnPopulate += OnPopulate;
    }

    void OnDestroy() {
        cardPanel.OnPopulate -= OnPopulate;
    }

    void OnPopulate(UnitInfo unitInfo) {
        PopulateStats(unitInfo.currentClass);
    }

    /// <summary>
    /// Replaces the base lookup with paths under ClassDBRightPanel and sets only the card and the
    /// stat slots.
    /// </summary>
    protected override void Reset() {
        cardPanel = GameObject.Find("ClassDBDetail/CardPanel").GetComponent<ClassDBCardPanel>();

        statSprites[0] = GameObject.Find("ClassDBRightPanel/Stats/Stat1").GetComponentInChildren<UISprite>();
        statSprites[1] = GameObject.Find("ClassDBRightPanel/Stats/Stat2").GetComponentInChildren<UISprite>();
        statSprites[2] = GameObject.Find("ClassDBRightPanel/Stats/Stat3").GetComponentInChildren<UISprite>();
        statSprites[3] = GameObject.Find("ClassDBRightPanel/Stats/Stat4").GetComponentInChildren<UISprite>();

        statLabels[0] = GameObject.Find("ClassDBRightPanel/Stats/Stat1").GetComponentInChildren<UILabel>();
        statLabels[1] = GameObject.Find("ClassDBRightPanel/Stats/Stat2").GetComponentInChildren<UILabel>();
        statLabels[2] = GameObject.Find("ClassDBRightPanel/Stats/Stat3").GetComponentInChildren<UILabel>();
        statLabels[3] = GameObject.Find("ClassDBRightPanel/Stats/Stat4").GetComponentInChildren<UILabel>();
    }
}
