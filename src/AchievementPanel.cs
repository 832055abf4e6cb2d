/*
 * Drives the achievement summary panel. Init hooks every tab checkbox under the panel, queues the
 * panel with PanelManager, fills the summary and then selects the summary tab. RefreshSummaryPage
 * reads the point total once and runs three steps in order: title, recent icons, then progress
 * bar. The bar comes last because it needs the title name that the title step returns. Any tab
 * click repopulates initAchButton's list and refreshes the summary.
 */
using UnityEngine;

public class AchievementPanel : MonoBehaviour
{
    private const string UPDATE_BAR_VALUE_TWEEN_NAME = "updatebar";
    public GameObject detailPage;
    public LoadingBar achievementBar;
    public UILabel goldLabel;
    public UILabel kurestalLabel;
    public UILabel titleLabel;
    public UILabel progressText;
    public UISprite titleSprite;
    public AchIcon[] recentAchIcons;
    public PopulateAchListButton initAchButton;
    public BaseGroupTabCheckBox summaryButton;

    private BaseGroupTabCheckBox[] checkBoxes;
    private System.Collections.Generic.Dictionary<string, string> achIconDictionary;

    /// <summary>
    /// The null check lets Init run repeatedly while subscribing each tab only once; the lookup
    /// includes inactive children.
    /// </summary>
    private void RegisterListener()
    {
        if (checkBoxes == null)
        {
            checkBoxes = GetComponentsInChildren<BaseGroupTabCheckBox>(true);
            foreach (BaseGroupTabCheckBox checkBox in checkBoxes)
                checkBox.OnClickButton += OnClickButton;
        }
    }

    private void UnRegisterListener()
    {
        // Finds the tabs even if Init never ran. Removing a handler that was never added leaves a
        // C# event unchanged.
        if (checkBoxes == null)
            checkBoxes = GetComponentsInChildren<BaseGroupTabCheckBox>(true);
        foreach (BaseGroupTabCheckBox checkBox in checkBoxes)
            checkBox.OnClickButton -= OnClickButton;
    }

    /// <summary>
    /// Fires for a click on any tab, not only the one that owns initAchButton.
    /// </summary>
    private void OnClickButton()
    {
        initAchButton.OnClick();
        RefreshSummaryPage();
    }

    private void RefreshSummaryPage()
    {
        int point = BaseManager<AchievementManager>.Instance.GetAchievementPoint();
        string titleName = ApplyTitleAndTitleSprite(point);
        ApplyRecentAchievements();
        ApplyAchievementBar(titleName, point);
    }

    private void ApplyAchievementBar(string titleName, int point)
    {
        achievementBar.BarValue = 0;
        float pointRequired = AchHelper.GetAchPointForNextLevel(titleName);
        // pointRequired is a float, so this is float division: 30 points of 120 required gives
        // 0.25 * 100 = 25.
        achievementBar.BarValue = (point / pointRequired) * 100f;

        progressText.text = "NEXT RANK " + point + "/" + pointRequired;
    }

    private void ApplyRecentAchievements()
    {
        System.Collections.Generic.List<AchievementModel> sortedAchievements = BaseManager<AchievementManager>.Instance.GetAchievements(true);
        // The first five entries map by index onto recentAchIcons; an entry not yet achieved
        // leaves its icon as it was.
        for (int i = 0; i < 5; ++i)
        {
            if (sortedAchievements[i].isAchieved)
                recentAchIcons[i].Init(sortedAchievements[i]);
        }
    }

    private string ApplyTitleAndTitleSprite(float point)
    {
        AchievementTitleInfo activeTitle = AchHelper.GetPlayerTitle(point);
        titleLabel.text = activeTitle.titleName.ToUpper();
        // The sprite is looked up by the upper-cased label text, but the method returns the
        // original-case titleName, which ApplyAchievementBar uses to look up the next rank's
        // requirement.
        titleSprite.spriteName = AchHelper.GetTitleSprite(titleLabel.text);
        goldLabel.text = activeTitle.gold.ToString();
        kurestalLabel.text = activeTitle.kurestal.ToString();
        return activeTitle.titleName;
    }

    private void UpdateAchievementBarValue(int newValue)
    {
        achievementBar.BarValue = newValue;
    }

    public void Init()
    {
        RegisterListener();
        BaseManager<PanelManager>.Instance.AddToPanelQueue(gameObject, BlockLayer.First);
        RefreshSummaryPage();
        // Selects the summary tab only after the summary data is filled in.
        summaryButton.OnClick();
    }

    public void Start()
    {
        // The panel starts hidden, and Init does not call SetActive itself.
        gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        UnRegisterListener();
    }
}
