/*
 * Holds one class upgrade skill's type, title, description, cost and icon sprite name, all set by
 * the constructor into public fields.
 */
using UnityEngine;

public class UpgradeClassSkillData {
    public UpgradeClassManager.ClassUpgrade type;
    public string title;
    public string description;
    public int cost;
    public string iconSpriteName;

    public UpgradeClassSkillData(UpgradeClassManager.ClassUpgrade type, string title, string description, int cost, string iconSpriteName) {
        this.type = type;
        this.title = title;
        this.iconSpriteName = iconSpriteName;
        this.description = description;
        this.cost = cost;
    }
}
