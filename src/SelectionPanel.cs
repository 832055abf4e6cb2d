/*
 * Shows the details of the selected LinkedUIButton and keeps the upgrade button in step with that
 * button's state. Awake collects the scene's LinkedUIButtons, and Start subscribes to their
 * selection and to stateButton's activation. Start then hides the panel until the first selection
 * reactivates it. OnSelected fills the labels from UpgradeFacilityManager, and OnActivated swaps
 * the button for the upgraded marker once the purchase is made.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectionPanel : MonoBehaviour {

    public UISprite icon;
    public UILabel title;
    public UILabel description;
    public StateButton button;
    public UILabel costLabel;
    public UILabel facTitleLabel;
    public UISprite upgradedSprite;

    LinkedUIButton[] buttons;
    public StateButton stateButton;

    void Awake() {
        buttons = FindObjectsOfType(typeof(LinkedUIButton)) as LinkedUIButton[];
    }

    void Start () {
        foreach (LinkedUIButton button in buttons) {
            button.OnSelected += OnSelected;
        }
        stateButton.OnActivated += OnActivated;

        // The panel is hidden only after subscribing. The handlers sit on other objects' events,
        // so a selection still reaches this inactive panel and can reactivate it.
        gameObject.SetActive(false);
    }

    void OnActivated(GameObject go) {
        upgradedSprite.gameObject.SetActive(true);
        button.gameObject.SetActive(false);
    }

    void OnDestroy() {
        foreach (LinkedUIButton button in buttons) {
            button.OnSelected -= OnSelected;
        }
        stateButton.OnActivated -= OnActivated;
    }

    void OnSelected(GameObject go) {
        if (!gameObject.activeSelf) {
            gameObject.SetActive(true);
        }

        // The selected object's name is the key for its facility data.
        UpgradeFacilityData data = UpgradeFacilityManager.GetInstance().GetUpgradeFacilityData(go.name);

        icon.spriteName = data.iconSpriteName + "_i";
        icon.MakePixelPerfect();
        title.text = data.title.ToUpper();
        description.text = data.description;
        string upgradeItem = data.upgradeItem.ToString();
        // Drops the last two characters of the enum name. For example, a name made of "QUEST" plus
        // two characters gives "QUEST", which shows as "QUEST" over "UNION".
        facTitleLabel.text = GetFacTitle(upgradeItem.Remove(upgradeItem.Length - 2, 2));
        int upgradeCost = UpgradeFacilityManager.GetInstance().GetUpgradeCost(data.upgradeItem);
        costLabel.text = "-" + upgradeCost.ToString();

        // Available offers the purchase, enabled only if Gold is at least the cost (equal is
        // enough). Activated shows the upgraded marker instead of the button. Any other state
        // shows a greyed, unavailable button.
        if (LinkedUIButton.GetSelectedLinkedUIButton().GetState() == LinkedUIButton.LinkedUIButtonState.Available) {
            upgradedSprite.gameObject.SetActive(false);
            button.gameObject.SetActive(true);

            if (GoldManager.Gold >= upgradeCost) {
                button.SetState(StateButton.State.Available);
                costLabel.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.GoldText);
            }
            else {
                button.SetState(StateButton.State.Unavailable);
                costLabel.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.RedText);
            }
        }
        else if (LinkedUIButton.GetSelectedLinkedUIButton().GetState() == LinkedUIButton.LinkedUIButtonState.Activated) {
            upgradedSprite.gameObject.SetActive(true);
            button.gameObject.SetActive(false);
        }
        else {
            upgradedSprite.gameObject.SetActive(false);
            button.gameObject.SetActive(true);
            button.SetState(StateButton.State.Unavailable);
            costLabel.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.Grey2);
        }
    }

    /// <summary>
    /// Maps the four known stems to two-line titles; any other stem gives string.Empty.
    /// </summary>
    string GetFacTitle(string title) {
        string res = string.Empty;

        switch (title) {
            case "ADMIN":
                res = "ADMIN\nOFFICE";
                break;
            case "BATTLE":
                res = "BATTLE\nHEADQUARTERS";
                break;
            case "TRAINING":
                res = "TRAINING\nGROUNDS";
                break;
            case "QUEST":
                res = "QUEST\nUNION";
                break;
        }
        
        return res;
    }
}
