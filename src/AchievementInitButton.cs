/*
 * Opens the achievement panel on click and, if the calendar tutorial flag is set, ends the
 * achievement tutorial step.
 */
using UnityEngine;

public class AchievementInitButton : MonoBehaviour {
    public AchievementPanel panel;

    private void OnClick () {
        panel.Init ();

        if (CalendarManager.Instance.isTutorialOn) {
            TutorialManager.GetInstance ().EndTutorialForAchievement ();
        }
    }

    /// <summary>
    /// The click sound plays on release, when isTrue is false, not on press.
    /// </summary>
    private void OnPress (bool isTrue) {
        if (!isTrue) {
            SoundManager.GetInstance ().PlayClicked ();
        }
    }
}
