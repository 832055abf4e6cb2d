/*
 * Fills the upgrade screen's right panel in one of two modes. Clicking a group tab shows tab info:
 * a fixed title and that unit category's class names, one per label, with unused labels hidden and
 * every radio button's highlight cleared. Selecting a radio button shows skill info instead: icon,
 * title and description taken from the manager's skill data for
 * UpgradeClassRadioButton.selectedRadioButton, after which the highlight is cleared on all other
 * buttons. Start subscribes to the radio buttons found in the scene and to every tab, OnDestroy
 * unsubscribes the same sets, and the panel opens on the second tab.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpgradeClassRightPanel : BaseManager<UpgradeClassRightPanel>
{
    public UISprite icon;

    public UILabel title;

    public UILabel description;

    public UILabel[] beneficialClasses;

    public UILabel classTitle;

    public GroupTabCheckBox[] groupTabCheckBoxes;

    public GameObject skillInfo;

    public GameObject tabInfo;

    /// <summary>
    /// Set once in Start; buttons that appear later are neither subscribed nor cleared by this
    /// panel.
    /// </summary>
    private UpgradeClassRadioButton[] radioButtons;

    private new void Start()
    {
        // FindObjectsOfType returns only active objects, so buttons that are inactive at Start are
        // left out.
        radioButtons = UnityEngine.Object.FindObjectsOfType(typeof(UpgradeClassRadioButton)) as UpgradeClassRadioButton[];
        UpgradeClassRadioButton[] array = radioButtons;
        foreach (UpgradeClassRadioButton upgradeClassRadioButton in array)
        {
            upgradeClassRadioButton.OnSelected += OnSelected;
        }
        GroupTabCheckBox[] array2 = groupTabCheckBoxes;
        foreach (GroupTabCheckBox groupTabCheckBox in array2)
        {
            groupTabCheckBox.OnClickButton += OnClickButton;
        }
        // Opens on the second tab, so groupTabCheckBoxes must hold at least two entries.
        OnClickButton(groupTabCheckBoxes[1].gameObject);
    }

    private void OnDestroy()
    {
        UpgradeClassRadioButton[] array = radioButtons;
        foreach (UpgradeClassRadioButton upgradeClassRadioButton in array)
        {
            // Unsubscribes exactly the buttons collected in Start.
            upgradeClassRadioButton.OnSelected -= OnSelected;
        }
        GroupTabCheckBox[] array2 = groupTabCheckBoxes;
        foreach (GroupTabCheckBox groupTabCheckBox in array2)
        {
            groupTabCheckBox.OnClickButton -= OnClickButton;
        }
    }

    private void OnClickButton(GameObject gameObject)
    {
        // Tab mode hides skill info and shows tab info; OnSelected does the reverse.
        skillInfo.SetActive(false);
        tabInfo.SetActive(true);
        List<string> list = new List<string>();
        string text = string.Empty;
        // Tabs are matched by object name. An unknown name leaves the title and the list empty,
        // which hides every label.
        switch (gameObject.name)
        {
            case "chkRogue":
                list = GetBeneficialClassTexts(UnitCategory.Thief);
                text = "DEN OF CHAOS";
                break;
            case "chkMagician":
                list = GetBeneficialClassTexts(UnitCategory.Magician);
                text = "ARCANE SANCTUM";
                break;
            case "chkKnight":
                list = GetBeneficialClassTexts(UnitCategory.Knight);
                text = "HALL OF GUARDIANS";
                break;
            case "chkArcher":
                list = GetBeneficialClassTexts(UnitCategory.Archer);
                text = "SENTRY SPIRE";
                break;
            case "chkWarrior":
                list = GetBeneficialClassTexts(UnitCategory.Warrior);
                text = "BASTION OF COURAGE";
                break;
        }
        classTitle.text = text;
        int num = 0;
        // Names fill labels in order, so beneficialClasses needs at least as many labels as the
        // longest list, which is ten names for Magician.
        foreach (string item in list)
        {
            beneficialClasses[num].text = item;
            beneficialClasses[num].enabled = true;
            num++;
        }
        // Example: Rogue gives five names, so labels 0 to 4 are shown and every label from index 5
        // on is hidden.
        for (int j = num; j < beneficialClasses.Length; j++)
        {
            beneficialClasses[j].enabled = false;
        }
        UpgradeClassRadioButton[] array = radioButtons;
        // Switching tabs clears every radio button's highlight.
        foreach (UpgradeClassRadioButton upgradeClassRadioButton in array)
        {
            upgradeClassRadioButton.IsSelected = false;
        }
    }

    private List<string> GetBeneficialClassTexts(UnitCategory unitCategory)
    {
        // Any other category returns null; each tab case above passes one of the listed
        // categories.
        List<string> list = null;
        switch (unitCategory)
        {
            case UnitCategory.Archer:
                return new List<string>
				{
					"Archer",
					"Hunter",
					"Ranger",
					"Sentinel",
					"Sniper",
					"Javelineer",
					"Windwalker"
				};
            case UnitCategory.Knight:
                return new List<string>
				{
					"Knight",
					"Templar",
					"Paladin",
					"Crusader",
					"Hero",
					"Royal Guard",
					"Obsidian Knight"
				};
            case UnitCategory.Magician:
                return new List<string>
				{
					"Magician",
					"Wizard",
					"Sage",
					"Cleric",
					"Priest",
					"Bishop",
					"Enchantress",
					"Kurestal Maiden",
					"Battle Mage",
					"Archmage"
				};
            case UnitCategory.Thief:
                return new List<string>
				{
					"Rogue",
					"Thief",
					"Assassin",
					"Phantom",
					"Nightshade"
				};
            case UnitCategory.Warrior:
                return new List<string>
				{
					"Warrior",
					"Lancer",
					"Spearman",
					"Gladiator",
					"Berserker",
					"Champion",
					"Dragoon"
				};
            default:
                return list;
        }
    }

    private void OnSelected(GameObject go)
    {
        skillInfo.SetActive(true);
        tabInfo.SetActive(false);
        // The sender is not used here. The static selectedRadioButton, set by the clicked button
        // just before it raises the event, supplies the upgrade type.
        UpgradeClassManager.ClassUpgrade upgradeType = UpgradeClassRadioButton.selectedRadioButton.upgradeType;
        UpgradeClassSkillData upgradeClassSkillData = UpgradeClassManager.GetInstance().GetUpgradeClassSkillData(upgradeType);
        // The panel icon reuses the button's current checkmark sprite, which is the skill icon
        // name plus "_o".
        icon.spriteName = UpgradeClassRadioButton.selectedRadioButton.GetCheckMark().spriteName;
        title.text = upgradeClassSkillData.title.ToUpper();
        Vector3 localPosition = description.transform.localPosition;
        Vector3[] array = NGUIMath.CalculateWidgetCorners(title);
        // The y difference between the title's first two corners; when its size exceeds 0.08, the
        // description is placed at -291 instead of -264.
        float num = array[0].y - array[1].y;
        if (Mathf.Abs(num) > 0.08f)
        {
            description.cachedTransform.localPosition = new Vector3(localPosition.x, -291f, localPosition.z);
        }
        else
        {
            description.cachedTransform.localPosition = new Vector3(localPosition.x, -264f, localPosition.z);
        }
        description.text = upgradeClassSkillData.description;
        UpgradeClassRadioButton[] array2 = radioButtons;
        foreach (UpgradeClassRadioButton upgradeClassRadioButton in array2)
        {
            // Every other button loses its highlight; the sender keeps the one it set on itself in
            // OnClick.
            if (!(upgradeClassRadioButton.gameObject == go))
            {
                upgradeClassRadioButton.IsSelected = false;
            }
        }
    }
}
