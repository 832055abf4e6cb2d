/*
 * On click, shows the shared FloatingText for the achievement named by this object's AchIcon.
 * Icons with an empty name are skipped.
 */
using UnityEngine;

public class ActivateFloatTextButton : MonoBehaviour
{
    private void OnClick()
    {
        AchIcon achIcon = GetComponent<AchIcon>();
        if (achIcon.GetIconName() == string.Empty)
        {
            return;
        }

        AchievementModel model = BaseManager<AchievementManager>.Instance.GetAchievementModel(achIcon.GetIconName());
        BaseManager<FloatingText>.Instance.AttachTo(gameObject, model);
    }
}
