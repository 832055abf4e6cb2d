/*
 * Fills up to four stat slots, each with a sprite, a label and a tooltip, showing the positive
 * class bonuses of a unit. While enabled it listens to the three change-class buttons and the
 * ClassAdvController. Selecting a future class shows that class's bonuses. Deselecting resets the
 * slots to placeholders. A controller populate shows bonuses only for tier 3 units. The
 * subscriptions added in OnEnable are removed in OnDisable, so the handlers are only live while
 * the panel is active.
 */
using UnityEngine;
using System.Collections.Generic;

public class StatsPanel : MonoBehaviour {
    /// <summary>
    /// The declaration order sets the display order, since PopulateStats sorts bonuses by this
    /// enum's value.
    /// </summary>
    public enum StatBonuses {
        PhysicalAttack,
        MagicAttack,
        AttackSpeed,
        PhysicalDefense,
        MagicDefense,
        CriticalDamage,
        CriticalRate,
        KnockbackPower,
        KnockBackResistance,
        MaxHp,
        Movement
    }

    public ClassAdvController controller;

    /// <summary>
    /// Index i of statSprites, statLabels and toolTipButtons describes the same slot. The slot's
    /// visibility is toggled through the sprite's parent object.
    /// </summary>
    public UISprite[] statSprites = new UISprite[4];
    public UILabel[] statLabels = new UILabel[4];

    public ChangeClassButton[] changeClassButtons = new ChangeClassButton[3];
    /// <summary>
    /// Reset does not assign toolTipButtons, so they have to be set in the inspector.
    /// </summary>
    public ToolTipButton[] toolTipButtons = new ToolTipButton[4];

    /// <summary>
    /// Finds widgets by scene name at edit time. The names must be unique in the open scene, or
    /// GameObject.Find may return another object.
    /// </summary>
    protected virtual void Reset() {
        statSprites[0] = GameObject.Find("Stat1").GetComponentInChildren<UISprite>();
        statSprites[1] = GameObject.Find("Stat2").GetComponentInChildren<UISprite>();
        statSprites[2] = GameObject.Find("Stat3").GetComponentInChildren<UISprite>();
        statSprites[3] = GameObject.Find("Stat4").GetComponentInChildren<UISprite>();

        statLabels[0] = GameObject.Find("Stat1").GetComponentInChildren<UILabel>();
        statLabels[1] = GameObject.Find("Stat2").GetComponentInChildren<UILabel>();
        statLabels[2] = GameObject.Find("Stat3").GetComponentInChildren<UILabel>();
        statLabels[3] = GameObject.Find("Stat4").GetComponentInChildren<UILabel>();

        changeClassButtons[0] =
            GameObject.Find("RightUpPanel/Button").GetComponent<ChangeClassButton>();
        changeClassButtons[1] =
            GameObject.Find("RightDownPanel/Button").GetComponent<ChangeClassButton>();
        changeClassButtons[2] =
            GameObject.Find("RightFullPanel/Button").GetComponent<ChangeClassButton>();

        controller = GameObject.Find("ClassAdv").GetComponent<ClassAdvController>();
    }
    protected virtual void OnEnable() {
        foreach (ChangeClassButton button in changeClassButtons) {
            button.OnSelected += OnSelected;
            button.OnDeSelected += OnDeselected;
        }
        controller.OnPopulate += OnPopulate;
    }

    /// <summary>
    /// Shows placeholders in all four slots: the idle sprite, "-" in crystal text color and an
    /// empty tooltip. Slots that PopulateStats hid stay hidden.
    /// </summary>
    void OnDeselected(Unit unit) {

        foreach (UISprite statSprite in statSprites) {
            statSprite.spriteName = "ui_classadv_params_idle";
            statSprite.MakePixelPerfect();
        }

        foreach (UILabel label in statLabels) {
            label.text = "-";
            label.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.CrystalText);
        }

        foreach (ToolTipButton button in toolTipButtons) {
            button.toolTipDescText = string.Empty;
        }
    }

    /// <summary>
    /// Only tier 3 units show real bonuses. Other tiers get the idle sprite and "-" text, and their
    /// label colors and tooltips keep whatever they had before.
    /// </summary>
    void OnPopulate(UnitEnum unitEnum) {
        UnitInfo unitInfo = ClassAdvHelper.GetUnitInfo(unitEnum, false);

        if (unitInfo.tier == 3) {
            PopulateStats(unitEnum);
        } else {
            foreach (UISprite statSprite in statSprites) {
                statSprite.spriteName = "ui_classadv_params_idle";
                statSprite.MakePixelPerfect();
            }

            foreach (UILabel label in statLabels) {
                label.text = "-";
            }
        }
    }

    /// <summary>
    /// Previews the bonuses of the class the player would advance to, not the unit's current class.
    /// </summary>
    void OnSelected(Unit unit, UnitEnum futureUnitEnum) {
        PopulateStats(futureUnitEnum);
    }

    /// <summary>
    /// Collects each bonus greater than 0 into a SortedList keyed by StatBonuses, fills slots in
    /// enum order and hides the rest. Example: attackSpeed 10, maxHp 5, physicalAttack 3 gives slot
    /// 0 Physical Attack "+3%", slot 1 Attack Speed "+10%", slot 2 Maximum HP "+5%", and slot 3
    /// hidden. Zero and negative values are skipped. The slot indexing assumes no more than four
    /// positive bonuses.
    /// </summary>
    protected void PopulateStats(UnitEnum unitEnum) {
        UnitInfo unitInfo = ClassAdvHelper.GetUnitInfo(unitEnum, false);
        ClassStatBonuses classStatBonuses = unitInfo.classStatBonuses;

        SortedList<StatBonuses, int> tempList = new SortedList<StatBonuses, int>();

        if (classStatBonuses.attackSpeed > 0)
            tempList.Add(StatBonuses.AttackSpeed, classStatBonuses.attackSpeed);
        if (classStatBonuses.criticalDamage > 0)
            tempList.Add(StatBonuses.CriticalDamage, classStatBonuses.criticalDamage);
        if (classStatBonuses.criticalRate > 0)
            tempList.Add(StatBonuses.CriticalRate, classStatBonuses.criticalRate);
        if (classStatBonuses.knockbackPower > 0)
            tempList.Add(StatBonuses.KnockbackPower, classStatBonuses.knockbackPower);
        if (classStatBonuses.knockBackResistance > 0)
            tempList.Add(StatBonuses.KnockBackResistance, classStatBonuses.knockBackResistance);
        if (classStatBonuses.magicAttack > 0)
            tempList.Add(StatBonuses.MagicAttack, classStatBonuses.magicAttack);
        if (classStatBonuses.magicDefense > 0)
            tempList.Add(StatBonuses.MagicDefense, classStatBonuses.magicDefense);
        if (classStatBonuses.maxHp > 0)
            tempList.Add(StatBonuses.MaxHp, classStatBonuses.maxHp);
        if (classStatBonuses.movement > 0)
            tempList.Add(StatBonuses.Movement, classStatBonuses.movement);
        if (classStatBonuses.physicalAttack > 0)
            tempList.Add(StatBonuses.PhysicalAttack, classStatBonuses.physicalAttack);
        if (classStatBonuses.physicalDefense > 0)
            tempList.Add(StatBonuses.PhysicalDefense, classStatBonuses.physicalDefense);

        int counter = 0;
        foreach (KeyValuePair<StatBonuses, int> entry in tempList) {
            // The parent is reactivated because an earlier call with fewer bonuses may have hidden
            // it.
            statSprites[counter].transform.parent.gameObject.SetActive(true);
            statSprites[counter].spriteName = GetSpriteName(entry.Key);
            statSprites[counter].MakePixelPerfect();
            statLabels[counter].text = "+" + entry.Value + "%";
            // Gold marks real bonuses, while OnDeselected uses crystal text color for the
            // placeholder.
            statLabels[counter].color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.GoldText);
            toolTipButtons[counter].toolTipDescText = GetStatToolTips(entry.Key);

            counter++;
        }

        // Hides slots from counter up to 3. With no positive bonuses, all four are hidden.
        for (int i = counter; i < 4; i++) {
            statSprites[i].transform.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Gives the readable stat name used as tooltip text, or an empty string for a value not
    /// listed.
    /// </summary>
    private string GetStatToolTips(StatBonuses statBonus) {
        string str = string.Empty;
        switch (statBonus) {
            case StatBonuses.AttackSpeed:
            str = "Attack Speed";
            break;
            case StatBonuses.CriticalDamage:
            str = "Critical Damage";
            break;
            case StatBonuses.CriticalRate:
            str = "Critical Rate";
            break;
            case StatBonuses.KnockbackPower:
            str = "Knockback Power";
            break;
            case StatBonuses.KnockBackResistance:
            str = "Knockback Resistance";
            break;
            case StatBonuses.MagicAttack:
            str = "Magic Attack";
            break;
            case StatBonuses.MagicDefense:
            str = "Magic Defense";
            break;
            case StatBonuses.MaxHp:
            str = "Maximum HP";
            break;
            case StatBonuses.Movement:
            str = "Movement Speed";
            break;
            case StatBonuses.PhysicalAttack:
            str = "Physical Attack";
            break;
            case StatBonuses.PhysicalDefense:
            str = "Physical Defense";
            break;
        }

        return str;
    }

    /// <summary>
    /// Gives the icon sprite for a stat, or an empty string for a value not listed.
    /// </summary>
    private string GetSpriteName(StatBonuses statBonuses) {
        string spriteName = string.Empty;
        switch (statBonuses) {
            case StatBonuses.AttackSpeed:
            spriteName = "ui_classadv_params_speed_attack";
            break;
            case StatBonuses.CriticalDamage:
            spriteName = "ui_classadv_params_crit_dmg";
            break;
            case StatBonuses.CriticalRate:
            spriteName = "ui_classadv_params_crit_chance";
            break;
            case StatBonuses.KnockbackPower:
            spriteName = "ui_classadv_params_kb_pow";
            break;
            case StatBonuses.KnockBackResistance:
            spriteName = "ui_classadv_params_kb_resist";
            break;
            case StatBonuses.MagicAttack:
            spriteName = "ui_classadv_params_atk_magic";
            break;
            case StatBonuses.MagicDefense:
            spriteName = "ui_classadv_params_def_magic";
            break;
            case StatBonuses.MaxHp:
            spriteName = "ui_classadv_params_health";
            break;
            case StatBonuses.Movement:
            spriteName = "ui_classadv_params_speed_move";
            break;
            case StatBonuses.PhysicalAttack:
            spriteName = "ui_classadv_params_atk_phys";
            break;
            case StatBonuses.PhysicalDefense:
            spriteName = "ui_classadv_params_def_phys";
            break;
        }
        return spriteName;
    }

    /// <summary>
    /// Removes exactly the handlers added in OnEnable, so repeated enable and disable cycles do not
    /// stack them.
    /// </summary>
    protected virtual void OnDisable() {
        foreach (ChangeClassButton button in changeClassButtons) {
            button.OnSelected -= OnSelected;
            button.OnDeSelected -= OnDeselected;
        }
        controller.OnPopulate -= OnPopulate;
    }
}
