/*
 * Holds one class's two upgrade options and which one, if any, is picked, parsed from a
 * comma-separated record. Fields 0 and 2 name ClassUpgrade values, fields 1 and 3 are their picked
 * flags, and field 4 says whether the class is upgraded.
 */
using UnityEngine;

[System.Serializable]
public class UpgradeClassData {

	public bool isUpgraded = false;
    public UpgradeClassManager.ClassUpgrade selected = UpgradeClassManager.ClassUpgrade.NONE;
    public UpgradeClassManager.ClassUpgrade[] classUpgrades = new UpgradeClassManager.ClassUpgrade[2];
    
    public UpgradeClassData(string rawData) {
        string[] split = rawData.Split(new char[] { ',' });
        UpgradeClassManager.ClassUpgrade classUpgrade1 = (UpgradeClassManager.ClassUpgrade)System.Enum.Parse(typeof(UpgradeClassManager.ClassUpgrade), split[0]);
        UpgradeClassManager.ClassUpgrade classUpgrade2 = (UpgradeClassManager.ClassUpgrade)System.Enum.Parse(typeof(UpgradeClassManager.ClassUpgrade), split[2]);

        classUpgrades[0] = classUpgrade1;
        classUpgrades[1] = classUpgrade2;

        // The selected flags are compared with the exact text "True". If neither matches, selected
        // stays NONE: nothing is picked.
        if (split[1].Equals("True")) {
            selected = classUpgrade1;
        }
        else if (split[3].Equals("True")) {
            selected = classUpgrade2;
        }

        // bool.Parse throws on anything but true or false in any letter case, and Enum.Parse
        // throws on unknown names. A record with fewer than five fields also throws.
        isUpgraded = bool.Parse(split[4]);
    }
}
