/*
 * A single shared tooltip. AttachTo places it at the target plus offset, fills the title and
 * description, and plays every alpha tween forward. When the first tween finishes, all tweens play
 * in reverse after a 2-second delay.
 */
using UnityEngine;

public class FloatingText : BaseManager<FloatingText>
{
    public UILabel titleLabel;
    public UILabel descriptionLabel;
    public Vector3 offset;
    public TweenAlpha[] tweenAlphas;

    public void AttachTo(GameObject parentGO, AchievementModel model)
    {
        gameObject.SetActive(true);

        transform.position = parentGO.transform.position + offset;
        titleLabel.text = model.achievementDisplayName;
        descriptionLabel.text = model.achievementDescription;

        foreach (TweenAlpha tweenAlpha in tweenAlphas)
        {
            tweenAlpha.delay = 0;
            tweenAlpha.Play(true);
        }

        // Only the first tween drives the fade, so tweenAlphas needs at least one entry.
        tweenAlphas[0].onFinished = OnFinished;
    }

    private void OnFinished(UITweener tween)
    {
        FadeOut();
    }

    private void FadeOut()
    {
        foreach (TweenAlpha tweenAlpha in tweenAlphas)
        {
            tweenAlpha.UpdateDelay(2);
            tweenAlpha.Play(false);
        }
        // Clearing the callback stops the reverse run from triggering another FadeOut.
        tweenAlphas[0].onFinished = null;
    }

    public void Detach()
    {
        gameObject.SetActive(false);
    }

    public void SetDescriptionLabel(string text)
    {
        descriptionLabel.text = text;
    }
}
