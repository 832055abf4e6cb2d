/*
 * Shows one achievement toast at a time. ShowPanel fills the label and sprites and sets
 * CurrentState to ShowingPanel, which loads the atlas texture, activates the object and plays the
 * unlock sound. Each tween then plays forward and reverses after 1.5 seconds. Once the position
 * tween's reverse finishes, CurrentState returns to Idle through CoroutineManager, which hides the
 * panel. NotificationManager waits for Idle before showing the next toast.
 */
using System;
using UnityEngine;

public class NotificationPanel : MonoBehaviour
{
    public UILabel achDescription;
    public UISprite achBackground;
    public UISprite achIcon;
    public TweenAlpha alphaTweener;
    public TweenPosition posTweener;

    // this make the panel not low framerate. because atlas are only load when needed
    public Material atlasMaterial;

    public enum State
    {
        Idle,
        ShowingPanel,
    }

    /// <summary>
    /// The default is Idle, the first enum value, set without running the setter, so nothing is
    /// loaded or hidden until the first assignment.
    /// </summary>
    private State _currentState;

    public State CurrentState
    {
        get { return _currentState; }
        set
        {
            _currentState = value;
            switch (_currentState)
            {
                case State.Idle:
                    gameObject.SetActive(false);
                    // use the reference because to check if this gameobject still alive
                    if (GameObject.Find("AchievementsPanel"))
                        // this happens when the achievement panel still open
                        // and that shouldnt unload the mat afterwards, to remove low frames
                        // because achievement panel need the mat
                        return;
                    else
                        // remove the achievement element from atlas
                        // so it wont low framerate
                        BaseManager<OptimizationManager>.Instance.UnloadMaterial(atlasMaterial);
                    break;
                case State.ShowingPanel:
                    // The texture path is "Atlas/" plus the material's name. For a material named
                    // "Ach", that is "Atlas/Ach".
                    atlasMaterial.mainTexture = (Texture)BaseManager<OptimizationManager>.Instance.Load("Atlas/" + atlasMaterial.name);
                    gameObject.SetActive(true);
                    SoundManager.GetInstance().Play("AchievementUnlocked");
                    break;
            }
        }
    }

    /// <summary>
    /// Unity calls Reset in the editor. It wires the fields from child sprites named "AchIcon" and
    /// "AchBg" and from the first child UILabel.
    /// </summary>
    private void Reset()
    {
        alphaTweener = GetComponent<TweenAlpha>();
        posTweener = GetComponent<TweenPosition>();
        UISprite[] sprites = GetComponentsInChildren<UISprite>();
        foreach (UISprite sprite in sprites)
        {
            if (sprite.name.Equals("AchIcon"))
            {
                achIcon = sprite;
            }
            else if (sprite.name.Equals("AchBg"))
            {
                achBackground = sprite;
            }
        }
        achDescription = GetComponentInChildren<UILabel>();
    }

    private void Populate(AchievementModel achModel)
    {
        achDescription.text = achModel.achievementDisplayName.ToUpper();
        // The background sprite is optional; only the icon is required.
        if (achBackground != null)
        {
            achBackground.spriteName = "ui_achievements_medals_bg";
            achBackground.MakePixelPerfect();
        }

        achIcon.spriteName = AchHelper.GetAchIconSpriteName(achModel.achievementName, true);
        achIcon.MakePixelPerfect();
    }

    public void ShowPanel(AchievementModel achModel)
    {
        Populate(achModel);
        CurrentState = State.ShowingPanel;
        alphaTweener.UpdateDelay(0);
        posTweener.UpdateDelay(0);
        alphaTweener.Play(forward: true);
        posTweener.Play(forward: true);

        // The first finish reverses the tween; the second schedules Idle and clears the callback
        // so the next ShowPanel starts a fresh chain.
        posTweener.onFinished = (tween) =>
        {
            posTweener.UpdateDelay(1.5f);
            posTweener.Play(forward: false);
            posTweener.onFinished = (tween2) =>
            {
                BaseManager<CoroutineManager>.Instance.Init(() => CurrentState = State.Idle, 1);
                posTweener.onFinished = null;
            };
        };
        // The alpha tween mirrors the position timing but never changes state; only the position
        // tween ends the cycle.
        alphaTweener.onFinished = (tween) =>
        {
            alphaTweener.UpdateDelay(1.5f);
            alphaTweener.Play(forward: false);
            alphaTweener.onFinished = (tween2) =>
            {
                alphaTweener.onFinished = null;
            };
        };
    }

    private void Start()
    {
        gameObject.SetActive(false);
    }
}
