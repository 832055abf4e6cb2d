/*
 * Drives looping tutorial hint animations, with tweeningType choosing one of four behaviours: a
 * scale pulse (GameSpeed), an alpha fade that bounces between two values, a single move along x
 * (Conquer), or a UISpriteAnimation that replays after a pause. Setting isEnable starts it: the
 * next Update re-runs Initialization for the type's parameters and calls TweeningFunction once.
 * Scale and fade loops restart themselves from their LeanTween onComplete callbacks, and the
 * sprite replay runs from Update while isUISpriteAnimEnabled is set. The Cancel methods end them
 * by cancelling tweens, clearing that flag or deactivating the object.
 */
using UnityEngine;
using System.Collections;

public class TutorialTweening : MonoBehaviour {
    /// <summary>
    /// Start trigger, cleared by Update after one use, so each time it is set the animation starts
    /// once.
    /// </summary>
    public bool    isEnable            = false;
    public TweeningType tweeningType        = TweeningType.GameSpeed;

    public bool    isTweening          = false;
    public bool    isTerminate         = false;

    /// <summary>
    /// A zero expandScale means no scale has been captured yet; Initialization tests for exactly
    /// that.
    /// </summary>
    Vector3 shrinkScale = new Vector3(0, 0, 0);
    Vector3 expandScale = new Vector3(0, 0, 0);
    
    /// <summary>
    /// Durations are in seconds. The slow one is used for some returns to full scale in the
    /// GameSpeed pulse, the fast one for the other legs, and the colour one for most fades.
    /// </summary>
    float   fDurationSlow               = 0.8f;
    float   fDurationFast               = 0.2f;
    float   fDurationColor              = 0.5f;
    /// <summary>
    /// iShrinkCount counts shrinks since the last slow leg, and isShrink says whether the next
    /// scale tween goes to shrinkScale. Initialization resets neither, so a restarted pulse
    /// continues from its earlier phase.
    /// </summary>
    int     iShrinkCount                = 0;
    bool    isShrink                    = false;
    float   duration;

    Color       initAlpha;
    Color       lastAlpha;
    /// <summary>
    /// End points of the fade types, set to 0.0 and 0.4 in Initialization.
    /// </summary>
    float       fInitAlpha;
    float       fLastAlpha;
    /// <summary>
    /// The local x value the Conquer type moves to.
    /// </summary>
    float       fMapPosition          = 115;

    Vector3 desireMapPost = new Vector3(0, 0, 0);
    float       fMapDuration        = 0.8f;

    /// <summary>
    /// TweeningFunction sets this for sprite-animation types. While it is true, Update drives their
    /// replay loop.
    /// </summary>
    public bool isUISpriteAnimEnabled = false;
    UISpriteAnimation _spriteAnimation;    
    UISprite _sprite;

    /// <summary>
    /// Counts frames, not seconds, because Update decrements iCounter once per frame.
    /// </summary>
    int iBaseCounter = 60;
    int iCounter = 60;

    /// <summary>
    /// Direction of the next fade: true fades toward the dim end point. It flips after each fade
    /// completes and, like isShrink, is kept across Initialization.
    /// </summary>
    bool isDim = true;
    /// <summary>
    /// Only prepares parameters; nothing animates until isEnable is set.
    /// </summary>
    void OnEnable() {
        Initialization();
    }

    /// <summary>
    /// Resets per-type parameters. OnEnable calls this and so does Update before starting. GameSpeed
    /// keeps the full scale it captured the first time this ran.
    /// </summary>
    public void Initialization() {
        switch (tweeningType) {
            case TweeningType.GameSpeed:
                // The shrink target is 90% of the first captured scale in x and y only. For example, a
                // scale of (1,1,1) pulses between (0.9,0.9,1) and (1,1,1).
                if (expandScale == Vector3.zero) expandScale = transform.localScale;
                shrinkScale = new Vector3(expandScale.x * 0.9f, expandScale.y * 0.9f, expandScale.z);
                duration = fDurationFast;
                break;
            case TweeningType.RecruitmentBar:
                duration = fDurationColor;
                break;
            // Sprite-animation types restart the pause counter and cache their own
            // UISpriteAnimation and UISprite. Both TweeningFunction and Update use these
            // components without further lookup.
            case TweeningType.RecruitmentRoundPointer:
                iCounter = iBaseCounter;
                _spriteAnimation = gameObject.GetComponent<UISpriteAnimation>();
                _sprite = gameObject.GetComponent<UISprite>();
                break;
            // Fade types move alpha between 0.0 and 0.4. Most take fDurationColor (0.5 s), while
            // ClassAdvancement, LevelUp2, TrainSwimming and ApplyTraining take 0.71 s.
            case TweeningType.RecruitmentArrowPointer:
                fInitAlpha = 0.0f;
                fLastAlpha = 0.4f;
                duration = fDurationColor;
                break;
            case TweeningType.RecruitmentResult:
                fInitAlpha = 0.0f;
                fLastAlpha = 0.4f;
                duration = fDurationColor;
                break;
            case TweeningType.TPIntro:
                fInitAlpha = 0.0f;
                fLastAlpha = 0.4f;
                duration = fDurationColor;
                break;
            case TweeningType.ContinueTraining:
                fInitAlpha = 0.0f;
                fLastAlpha = 0.4f;
                duration = fDurationColor;
                break;
            case TweeningType.ClassAdvancement:
                fInitAlpha = 0.0f;
                fLastAlpha = 0.4f;
                duration = 0.71f;
                break;
            case TweeningType.Training:
                iCounter = iBaseCounter;
                _spriteAnimation = gameObject.GetComponent<UISpriteAnimation>();
                _sprite = gameObject.GetComponent<UISprite>();
                break;
            case TweeningType.Quest:
                iCounter = iBaseCounter;
                _spriteAnimation = gameObject.GetComponent<UISpriteAnimation>();
                _sprite = gameObject.GetComponent<UISprite>();
                break;
            case TweeningType.Conquer:
                // Only x gets the fixed map position. The y and z values are kept from
                // localPosition and become the moveLocal target.
                desireMapPost = new Vector3(fMapPosition, transform.localPosition.y, transform.localPosition.z);
                duration = fMapDuration;
                break;
            case TweeningType.Siege:
                iCounter = iBaseCounter;
                _spriteAnimation = gameObject.GetComponent<UISpriteAnimation>();
                _sprite = gameObject.GetComponent<UISprite>();
                break;
            case TweeningType.Achievement:
                iCounter = iBaseCounter;
                _spriteAnimation = gameObject.GetComponent<UISpriteAnimation>();
                _sprite = gameObject.GetComponent<UISprite>();
                break;
            case TweeningType.UpgradeFacilities:
                iCounter = iBaseCounter;
                _spriteAnimation = gameObject.GetComponent<UISpriteAnimation>();
                _sprite = gameObject.GetComponent<UISprite>();
                break;
            case TweeningType.LeveUp:
                iCounter = iBaseCounter;
                _spriteAnimation = gameObject.GetComponent<UISpriteAnimation>();
                _sprite = gameObject.GetComponent<UISprite>();
                break;
            case TweeningType.UpgradeClass:
                iCounter = iBaseCounter;
                _spriteAnimation = gameObject.GetComponent<UISpriteAnimation>();
                _sprite = gameObject.GetComponent<UISprite>();
                break;
            case TweeningType.LevelUp2:
                fInitAlpha = 0.0f;
                fLastAlpha = 0.4f;
                duration = 0.71f;
                break;
            case TweeningType.ApplyTraining2:
                iCounter = iBaseCounter;
                _spriteAnimation = gameObject.GetComponent<UISpriteAnimation>();
                _sprite = gameObject.GetComponent<UISprite>();
                break;
            case TweeningType.ClassDatabase:
                iCounter = iBaseCounter;
                _spriteAnimation = gameObject.GetComponent<UISpriteAnimation>();
                _sprite = gameObject.GetComponent<UISprite>();
                break;
            case TweeningType.TrainSwimming:
                fInitAlpha = 0.0f;
                fLastAlpha = 0.4f;
                duration = 0.71f;
                break;
            case TweeningType.LowTP:
                fInitAlpha = 0.0f;
                fLastAlpha = 0.4f;
                duration = fDurationColor;
                break;
            case TweeningType.ApplyTraining:
                fInitAlpha = 0.0f;
                fLastAlpha = 0.4f;
                duration = 0.71f;
                break;
        }
    }

	// Update is called once per frame
	void Update () {
        if (isEnable) {
            // Initialization runs again here, so a tweeningType changed since OnEnable gets its
            // own parameters before the first tween.
            Initialization();
            isEnable = false;
            TweeningFunction();
        }

        // Only the listed sprite-animation types act here. The two Recruitment fade cases and
        // every other type do nothing in Update.
        if (isUISpriteAnimEnabled) {
            switch (tweeningType) {
                case TweeningType.RecruitmentArrowPointer:
                    break;
                case TweeningType.RecruitmentBar:
                    break;
                case TweeningType.RecruitmentRoundPointer:
                case TweeningType.Training:
                case TweeningType.Quest:
                case TweeningType.Siege:
                case TweeningType.Achievement:
                case TweeningType.UpgradeFacilities:
                case TweeningType.LeveUp:
                case TweeningType.UpgradeClass:
                case TweeningType.ApplyTraining2:
                case TweeningType.ClassDatabase:
                    // Once the animation stops, the sprite is hidden and iCounter drops by one
                    // each frame. When it reaches 0, the animation restarts, the sprite reappears
                    // and the counter returns to iBaseCounter. With 60, the hint stays hidden for
                    // about 60 frames between plays.
                    if (!_spriteAnimation.isPlaying) {
                        _sprite.enabled = false;
                        iCounter--;
                        if (iCounter <= 0) {
                            _spriteAnimation.Reset();
                            _sprite.enabled = true;
                            iCounter = iBaseCounter;
                        }
                    }
                    break;                
            }
        }
	}
    
    /// <summary>
    /// Starts one leg of the chosen animation. For scale and fade types the onComplete callback
    /// calls this again, so each call begins the next leg of an endless loop.
    /// </summary>
    public void TweeningFunction() {
        switch (tweeningType) {
            
            case TweeningType.GameSpeed:
                // With isShrink false the object grows to expandScale, and with it true it shrinks
                // to shrinkScale. The "useEstimatedTime" option makes the tween independent of
                // Time.timeScale.
                LeanTween.scale(gameObject, isShrink ? shrinkScale : expandScale, duration, new Hashtable {
                    { "useEstimatedTime", true },
                    { "ease", LeanTweenType.easeOutQuad },
                    { "onComplete", "CompleteTweening" } });
                break;
            case TweeningType.RecruitmentBar:
                // The tween starts from the sprite's current alpha. It fades toward
                // 0.5 when dimming and toward 1.0 otherwise.
                LeanTween.value(gameObject, "UpdateAlphaFloat", transform.GetComponent<UISprite>().color.a, isDim ? 0.5f : 1.0f, duration, new Hashtable {
                    { "useEstimatedTime", true },
                    { "ease", LeanTweenType.easeOutQuad },
                    { "onComplete", "CompleteTweeningAlpha" } });
                break;
            case TweeningType.RecruitmentRoundPointer: {
                    // The animation ignores time scale and restarts from its beginning with the
                    // sprite visible. From here on, Update's replay loop takes over; the other
                    // sprite-animation types below do the same.
                    _spriteAnimation.isIgnoreTimeScale = true;
                    _spriteAnimation.Reset();
                    _sprite.enabled = true;
                    isUISpriteAnimEnabled = true;
                }
                break;
            case TweeningType.RecruitmentArrowPointer:
                // Fades from the current alpha toward 0.4 when isDim is true and toward 0.0
                // otherwise. The same call serves every 0.0 to 0.4 fade type below.
                LeanTween.value(gameObject, "UpdateAlphaFloat", transform.GetComponent<UISprite>().color.a, isDim ? fLastAlpha : fInitAlpha, duration, new Hashtable {
                    { "useEstimatedTime", true },
                    { "ease", LeanTweenType.easeOutQuad },
                    { "onComplete", "CompleteTweeningAlpha" } });
                break;
            case TweeningType.RecruitmentResult:
                LeanTween.value(gameObject, "UpdateAlphaFloat", transform.GetComponent<UISprite>().color.a, isDim ? fLastAlpha : fInitAlpha, duration, new Hashtable {
                    { "useEstimatedTime", true },
                    { "ease", LeanTweenType.easeOutQuad },
                    { "onComplete", "CompleteTweeningAlpha" } });
                break;
            case TweeningType.TPIntro:
                LeanTween.value(gameObject, "UpdateAlphaFloat", transform.GetComponent<UISprite>().color.a, isDim ? fLastAlpha : fInitAlpha, duration, new Hashtable {
                    { "useEstimatedTime", true },
                    { "ease", LeanTweenType.easeOutQuad },
                    { "onComplete", "CompleteTweeningAlpha" } });
                break;
            case TweeningType.ContinueTraining:
                LeanTween.value(gameObject, "UpdateAlphaFloat", transform.GetComponent<UISprite>().color.a, isDim ? fLastAlpha : fInitAlpha, duration, new Hashtable {
                    { "useEstimatedTime", true },
                    { "ease", LeanTweenType.easeOutQuad },
                    { "onComplete", "CompleteTweeningAlpha" } });
                break;
            case TweeningType.ClassAdvancement:
                LeanTween.value(gameObject, "UpdateAlphaFloat", transform.GetComponent<UISprite>().color.a, isDim ? fLastAlpha : fInitAlpha, duration, new Hashtable {
                    { "useEstimatedTime", true },
                    { "ease", LeanTweenType.easeOutQuad },
                    { "onComplete", "CompleteTweeningAlpha" } });
                break;
            case TweeningType.Training:
                _spriteAnimation.isIgnoreTimeScale = true;
                _spriteAnimation.Reset();
                _sprite.enabled = true;
                isUISpriteAnimEnabled = true;
                break;
            case TweeningType.Quest:
                _spriteAnimation.isIgnoreTimeScale = true;
                _spriteAnimation.Reset();
                _sprite.enabled = true;
                isUISpriteAnimEnabled = true;
                break;
            case TweeningType.Conquer:
                // Conquer moves once to desireMapPost and has no onComplete, so it does not loop.
                LeanTween.moveLocal(gameObject, desireMapPost, duration, new Hashtable {
                    { "useEstimatedTime", true },
                    { "ease", LeanTweenType.easeOutQuad } });
                break;
            case TweeningType.Siege:
                _spriteAnimation.isIgnoreTimeScale = true;
                _spriteAnimation.Reset();
                _sprite.enabled = true;
                isUISpriteAnimEnabled = true;
                break;
            case TweeningType.Achievement:
                _spriteAnimation.isIgnoreTimeScale = true;
                _spriteAnimation.Reset();
                _sprite.enabled = true;
                isUISpriteAnimEnabled = true;
                break;
            case TweeningType.UpgradeFacilities:
                _spriteAnimation.isIgnoreTimeScale = true;
                _spriteAnimation.Reset();
                _sprite.enabled = true;
                isUISpriteAnimEnabled = true;
                break;
            case TweeningType.LeveUp:
                _spriteAnimation.isIgnoreTimeScale = true;
                _spriteAnimation.Reset();
                _sprite.enabled = true;
                isUISpriteAnimEnabled = true;
                break;
            case TweeningType.UpgradeClass:
                _spriteAnimation.isIgnoreTimeScale = true;
                _spriteAnimation.Reset();
                _sprite.enabled = true;
                isUISpriteAnimEnabled = true;
                break;
            case TweeningType.LevelUp2:
                LeanTween.value(gameObject, "UpdateAlphaFloat", transform.GetComponent<UISprite>().color.a, isDim ? fLastAlpha : fInitAlpha, duration, new Hashtable {
                    { "useEstimatedTime", true },
                    { "ease", LeanTweenType.easeOutQuad },
                    { "onComplete", "CompleteTweeningAlpha" } });
                break;
            case TweeningType.ApplyTraining2:
                _spriteAnimation.isIgnoreTimeScale = true;
                _spriteAnimation.Reset();
                _sprite.enabled = true;
                isUISpriteAnimEnabled = true;
                break;
            case TweeningType.ClassDatabase:
                _spriteAnimation.isIgnoreTimeScale = true;
                _spriteAnimation.Reset();
                _sprite.enabled = true;
                isUISpriteAnimEnabled = true;
                break;
            case TweeningType.TrainSwimming:
                LeanTween.value(gameObject, "UpdateAlphaFloat", transform.GetComponent<UISprite>().color.a, isDim ? fLastAlpha : fInitAlpha, duration, new Hashtable {
                    { "useEstimatedTime", true },
                    { "ease", LeanTweenType.easeOutQuad },
                    { "onComplete", "CompleteTweeningAlpha" } });
                break;
            case TweeningType.LowTP:
                LeanTween.value(gameObject, "UpdateAlphaFloat", transform.GetComponent<UISprite>().color.a, isDim ? fLastAlpha : fInitAlpha, duration, new Hashtable {
                    { "useEstimatedTime", true },
                    { "ease", LeanTweenType.easeOutQuad },
                    { "onComplete", "CompleteTweeningAlpha" } });
                break;
            case TweeningType.ApplyTraining:
                LeanTween.value(gameObject, "UpdateAlphaFloat", transform.GetComponent<UISprite>().color.a, isDim ? fLastAlpha : fInitAlpha, duration, new Hashtable {
                    { "useEstimatedTime", true },
                    { "ease", LeanTweenType.easeOutQuad },
                    { "onComplete", "CompleteTweeningAlpha" } });
                break;
        }
    }

    /// <summary>
    /// Trace from a fresh start, where duration is fast. The legs run grow, shrink (count 1), grow,
    /// shrink (count 2). After that second shrink the count resets and the following grow takes
    /// fDurationSlow; the next shrink sets fast again. So after the first leg, every fourth leg is
    /// a 0.8 s grow and the rest take 0.2 s.
    /// </summary>
    void CompleteTweening() {
        isShrink = !isShrink ? true : false;
        if (isShrink) {
            if (iShrinkCount <= 1) {
                iShrinkCount++;
                duration = fDurationFast;
            }
        }
        else {
            if (iShrinkCount >= 2) {
                iShrinkCount = 0;
                duration = fDurationSlow;
            }
        }
        TweeningFunction();
    }


    /// <summary>
    /// LeanTween.value calls this by name with each interpolated value. Color is a struct, so the
    /// copy is changed and then assigned back.
    /// </summary>
    void UpdateAlphaFloat(float fAlpha) {
        Color tempColor = transform.GetComponent<UISprite>().color;
        tempColor.a = fAlpha;
        transform.GetComponent<UISprite>().color = tempColor;
    }

    /// <summary>
    /// Flips the fade direction and starts the reverse fade, which keeps the loop running.
    /// </summary>
    void CompleteTweeningAlpha() {
        isDim = !isDim ? true : false;
        TweeningFunction();
    }

    /// <summary>
    /// Cancels every LeanTween on this object and hides it. The alpha stays wherever the fade had
    /// reached.
    /// </summary>
    public void CancelTween() {
        LeanTween.cancel(gameObject);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Stops Update's replay loop and hides the object, but does not cancel any LeanTweens.
    /// </summary>
    public void CancelUISpriteAnimation() {
        isUISpriteAnimEnabled = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Stops the tweens and puts alpha back to 1, but unlike CancelTween it leaves the object
    /// active.
    /// </summary>
    public void CancelTweenAndResetColor() {
        LeanTween.cancel(gameObject);
        Color tempColor = transform.GetComponent<UISprite>().color;
        tempColor.a = 1.0f;
        transform.GetComponent<UISprite>().color = tempColor;
    }
}
