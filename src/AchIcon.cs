/*
 * Shows one achievement medal with its name and a fixed background. Init must run only after the
 * sprite and label references are set, either in the inspector or by Reset, which finds them among
 * the child objects by name. The medal atlas depends on whether the achievement is earned.
 */
using UnityEngine;

public class AchIcon : MonoBehaviour {
    public UISprite medalSprite;
    public UISprite backgroundSprite;
    public UILabel achName;

    string iconName = string.Empty;

    /// <summary>
    /// Stores the achievement name so GetIconName can later report which achievement this icon
    /// shows.
    /// </summary>
    public void Init(AchievementModel achModel) {
        iconName = achModel.achievementName;
        medalSprite.atlas = GetAtlas(achModel.isAchieved);
        medalSprite.spriteName = AchHelper.GetAchIconSpriteName(achModel.achievementName, true);

        Vector3 position = Vector3.zero;
        // An earned medal is moved to z -15, keeping its current x and y.
        if(achModel.isAchieved) {
            position = medalSprite.cachedTransform.localPosition;
            medalSprite.cachedTransform.localPosition = new Vector3(position.x, position.y, -15f);
        }
        else {
            medalSprite.cachedTransform.localPosition = new Vector3(position.x, position.y, 0f);
        }

        achName.text = achModel.achievementDisplayName.ToUpper();
        medalSprite.enabled = true;
        medalSprite.cachedTransform.localScale = new Vector3(125f, 125f, 0f);

        backgroundSprite.spriteName = "ui_achievements_medals_bg";
        backgroundSprite.MakePixelPerfect();
    }

    public string GetIconName() {
        return iconName;
    }

    /// <summary>
    /// Loads the atlas by path from a Resources folder; earned and unearned medals come from
    /// different atlases.
    /// </summary>
    UIAtlas GetAtlas(bool isAchieved) {
        UIAtlas atlas = null;

        if(isAchieved) {
            atlas = (UIAtlas)Resources.Load("Atlas/NotificationAtlas", typeof(UIAtlas));
        }
        else {
            atlas = (UIAtlas)Resources.Load("Atlas/AchievementsAtlas", typeof(UIAtlas));
        }

        return atlas;
    }


    /// <summary>
    /// Unity calls Reset when the component is added or reset in the editor. A child whose name
    /// contains "Medal" or "Background" fills the matching field, and if several children match,
    /// the last one iterated wins. The label is the first UILabel found on this object or its
    /// children.
    /// </summary>
    void Reset() {
        foreach(Transform child in gameObject.transform) {
            if(child.name.Contains("Medal")) {
                medalSprite = child.GetComponent<UISprite>();
            }
            if(child.name.Contains("Background")) {
                backgroundSprite = child.GetComponent<UISprite>();
            }
        }

        achName = GetComponentInChildren<UILabel>();
    }
}
