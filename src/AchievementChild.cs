/*
 * Fills rows of a full achievement list from a pool of AchievementChild objects. Each instance
 * adds itself to a shared static list in Awake. Spawn hands out the first inactive instance, and
 * DisableAll returns every instance to the pool. Populate sets the medal, background, text and
 * point flag from an AchievementModel.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementChild : MonoBehaviour {
    public const string GREY_MEDAL_SPRITE_NAME = "uui_page_radiobutton_hole";
    public const string NORMAL_MEDAL_SPRITE_NAME = "uui_page_radiobutton_selection";
    public const string FIVE_POINT_FLAG = "ui_achievement_fulllist_score_10";
    public const string TEN_POINT_FLAG = "ui_achievement_fulllist_score_15";
    public const string FIFTEEN_POINT_FLAG = "ui_achievement_fulllist_score_30";

    /// <summary>
    /// Filled in Awake and never cleared, so it holds every instance that has woken. Spawn and
    /// DisableAll throw if no instance has woken yet, because the list is still null.
    /// </summary>
    static List<AchievementChild> controllers;

    public UISprite medalSprite;
    public UILabel titleLabel;
    public UILabel descriptionLabel;
    public UISprite pointSprite;
    public UISprite medalBg;
    public UILabel pointLabel;

    /// <summary>
    /// Returns the first inactive instance without activating it, so the caller must activate it;
    /// returns null when all instances are active.
    /// </summary>
    public static AchievementChild Spawn() {
        foreach(AchievementChild child in controllers) {
            if(!child.gameObject.activeSelf) {
                return child;
            }
        }
        return null;
    }

    public static void DisableAll() {
        foreach(AchievementChild child in controllers) {
            child.gameObject.SetActive(false);
        }
    }

    void Awake() {
        if(controllers == null) {
            controllers = new List<AchievementChild>();
        }
        controllers.Add(this);
    }

    public void Populate(AchievementModel model) {
        medalSprite.atlas = GetAtlas(model.isAchieved);
        // Earned medals use the plain icon name from the NotificationAtlas; unearned ones use the
        // "_grey" name from the AchievementsAtlas.
        medalSprite.spriteName = AchHelper.GetAchIconSpriteName(model.achievementName, model.isAchieved);
        medalSprite.MakePixelPerfect();

        if(model.isAchieved) {
            medalBg.spriteName = "ui_achievements_medals_bg";
        }
        else {
            medalBg.spriteName = "ui_achievements_medals_bg_grey";
        }
        medalBg.MakePixelPerfect();

        titleLabel.text = model.achievementDisplayName.ToUpper();
        descriptionLabel.text = model.achievementDescription;
        int point = model.achievementPoint;


        // Point values other than 10, 20 or 30 give an empty sprite name.
        pointSprite.spriteName = GetPointSpriteName(point);
        // The point label is optional; rows without one show only the flag sprite.
        if(pointLabel != null) {
            pointLabel.text = point.ToString();
        }
    }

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

    string GetPointSpriteName(int point) {
        string result = string.Empty;

        switch(point) {
        case 10:
            result = FIVE_POINT_FLAG;
            break;
        case 20:
            result = TEN_POINT_FLAG;
            break;
        case 30:
            result = FIFTEEN_POINT_FLAG;
            break;
        default:
            break;
        }

        return result;
    }
}
