/*
 * Shows the player's difficulty as text and color on the attached UILabel each time it is enabled.
 * The difficulty is read from PlayerInfoManager once, on the first enable, and reused on later
 * enables.
 */
using UnityEngine;

public class DifficultyDisplay : MonoBehaviour
{
    DifficultySetting difficultySetting;

    UILabel _label;

    /// <summary>
    /// Indexed by the enum's integer value, so this order has to follow DifficultySetting's
    /// numbering.
    /// </summary>
    string[] difficultyText = { "NORMAL MODE", "HARD MODE", "INSANE MODE" };

    void OnEnable()
    {
        if (_label == null)
            Init();

        _label.text = difficultyText[(int)difficultySetting];

        switch (difficultySetting)
        {
            case DifficultySetting.Normal:
                _label.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.TrainingPointGreen);
                break;
            case DifficultySetting.Hard:
                _label.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.GoldText);
                break;
            case DifficultySetting.Insane:
                _label.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.StrengthRed);
                break;
        }
    }

    void Init()
    {
        difficultySetting = BaseManager<PlayerInfoManager>.Instance.Difficulty;
        _label = transform.GetComponent<UILabel>();
    }
}
