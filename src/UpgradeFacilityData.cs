/*
 * Serializable record for one facility upgrade. SelectionPanel reads its item, title, description
 * and icon name (adding "_i"), but takes the price from UpgradeFacilityManager.GetUpgradeCost
 * rather than from cost.
 */
using UnityEngine;

[System.Serializable]
public class UpgradeFacilityData {
    public UpgradeFacilityManager.UpgradeItem upgradeItem;
    public string title = string.Empty;
    public string iconSpriteName = string.Empty;
    public int cost;
    public string description;

    public UpgradeFacilityData(UpgradeFacilityManager.UpgradeItem upgradeItem, string title, string iconSpriteName, int cost, string description) {
        this.upgradeItem = upgradeItem;
        this.title = title;
        this.iconSpriteName = iconSpriteName;
        this.cost = cost;
        this.description = description;
    }
}
