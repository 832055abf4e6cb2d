/*
 * A category tab in the full achievement list. OnClick fills the grid's entries with this tab's
 * achievements, hides the leftovers, resets the scroll and marks the tab Selected. The
 * CurrentState setter applies the background sprite and label colour and raises OnSelected or
 * OnNotSelected. Each tab listens to OnSelected on every tab in buttons and turns itself
 * NotSelected when another is selected, so selecting one tab deselects its peers.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopulateAchListButton : MonoBehaviour
{
    public UIGrid grid;
    public string[] achievementNames;
    public UIScrollBar scrollbar;
    public UIDraggablePanel uiDragPanel;
    public UISprite background;
    public UILabel achName;
    public Color selectedColor;
    public PopulateAchListButton[] buttons;

    public delegate void OnSelectedEvent(GameObject go);

    public event OnSelectedEvent OnSelected;

    public delegate void OnNotSelectedEvent(GameObject go);

    public event OnNotSelectedEvent OnNotSelected;

    private List<AchievementModel> achievements;
    private SoundManager _soundManager = SoundManager.GetInstance();

    public enum State
    {
        NotSelected,
        Selected,
    }

    /// <summary>
    /// The default is NotSelected, set without running the setter, so the authored sprite and
    /// colour stay until the first assignment.
    /// </summary>
    private State _currentState;

    public State CurrentState
    {
        get
        {
            return _currentState;
        }
        set
        {
            _currentState = value;
            switch (_currentState)
            {
                case State.NotSelected:
                    background.spriteName = "ui_achievement_fulllist_categorybtn_idle_optimized";
                    achName.color = Color.white;
                    if (OnNotSelected != null)
                        OnNotSelected(gameObject);
                    break;
                case State.Selected:
                    background.spriteName = "ui_achievement_fulllist_categorybtn_selected_optimized";
                    achName.color = selectedColor;
                    if (OnSelected != null)
                        OnSelected(gameObject);
                    break;
            }
        }
    }

    private void OnDestroy()
    {
        // Drops this tab's own subscribers, then detaches from each peer it subscribed to in
        // Start.
        OnSelected = null;
        OnNotSelected = null;
        foreach (PopulateAchListButton button in buttons)
        {
            button.OnSelected -= OnSelectedButton;
        }
    }

    private void Start()
    {
        foreach (PopulateAchListButton button in buttons)
        {
            button.OnSelected += OnSelectedButton;
        }
    }

    private void OnSelectedButton(GameObject go)
    {
        // Ignores its own selection event, for when buttons includes this tab.
        if (go == gameObject)
            return;
        CurrentState = State.NotSelected;
    }

    private List<AchievementModel> GetAchievements(string[] achievementNames)
    {
        // The list is built once and cached, so later edits to achievementNames are ignored. Names
        // with no model are skipped: five names with one unknown give four models.
        if (achievements == null)
        {
            achievements = new List<AchievementModel>();
            foreach (string achievementName in achievementNames)
            {
                AchievementModel model = BaseManager<AchievementManager>.Instance.GetAchievementModel(achievementName);
                if (model != null)
                    achievements.Add(model);
            }
        }
        return achievements;
    }

    public void OnClick()
    {
        // Clicking the already selected tab neither repopulates the list nor re-raises OnSelected.
        if (CurrentState == State.Selected)
            return;

        // Inactive children are included so entries hidden by an earlier click can be reused.
        AchievementChild[] achievementChild = grid.GetComponentsInChildren<AchievementChild>(true);

        int i = 0;
        foreach (AchievementModel achModel in GetAchievements(achievementNames))
        {
            // The grid needs at least as many children as this tab has models.
            achievementChild[i].gameObject.SetActive(true);
            achievementChild[i].Populate(achModel);
            ++i;
        }
        // With 10 children and 4 models, indexes 4 to 9 are hidden.
        for (int j = i; j < achievementChild.Length; ++j)
        {
            achievementChild[j].gameObject.SetActive(false);
        }

        grid.repositionNow = true;
        scrollbar.scrollValue = 0;
        // Set last, so OnSelected listeners run after the grid is filled and peers then deselect.
        CurrentState = State.Selected;
    }

    protected void OnPress(bool isTrue)
    {
        // The click sound plays on press down only, not on release.
        if (isTrue)
            _soundManager.PlayClicked();
    }
}
