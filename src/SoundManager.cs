/*
 * A shared instance, created on first request, offers one method per game sound. Each method
 * passes a fixed clip name to AudioController.Play, and Play accepts any other name. The
 * constructor is public, so separate instances can also be made, and they hold no state of their
 * own.
 */
using System;
using UnityEngine;

public class SoundManager
{
    private static SoundManager instance;
    public SoundManager()
    {
    }

    /// <summary>
    /// Creates the instance on the first call and returns that same object on every later call.
    /// </summary>
    public static SoundManager GetInstance()
    {
        if (instance == null)
        {
            instance = new SoundManager();
        }
        return instance;
    }

    public void PlayClicked()
    {
        AudioController.Play("Clicked");
    }

    public void PlayLocked()
    {
        AudioController.Play("Locked");
    }

    public void PlayBattleWin()
    {
        AudioController.Play("BattleWin");
    }

    public void PlayBattleLose()
    {
        AudioController.Play("BattleLose");
    }

    public void PlayGotShot()
    {
        AudioController.Play("GotShot");
    }

    public void PlayGotHitByFireball()
    {
        AudioController.Play("GotHitByFireball");
    }

    public void PlayArrow()
    {
        AudioController.Play("Arrow");
    }

    public void PlayFireball()
    {
        AudioController.Play("Fireball");
    }

    /// <summary>
    /// The clip name is Clash1, which does not match the method name.
    /// </summary>
    public void PlayClash()
    {
        AudioController.Play("Clash1");
    }

    /// <summary>
    /// This is the only method that calls StopMusic, and it does so before the clip starts.
    /// </summary>
    public void PlayLeagueComing()
    {
        AudioController.StopMusic();
        AudioController.Play("LeagueComing");
    }

    public void PlayNotification()
    {
        AudioController.Play("Notification");
    }

    public void PlayUnderAttack()
    {
        AudioController.Play("UnderAttack");
    }

    public void PlayClassAdv()
    {
        AudioController.Play("ClassAdv");
    }

    public void PlayUpgrade()
    {
        AudioController.Play("Upgrade");
    }

    public void PlayLevelUp()
    {
        AudioController.Play("LevelUp");
    }

    /// <summary>
    /// Half a second is subtracted from the delay before it is passed as the third argument, so the
    /// default of 0 passes -0.5 and a delay of 2 passes 1.5.
    /// </summary>
    public void PlayTransition(float delay = 0)
    {
        AudioController.Play("Transition", 1, delay - 0.5f, 0);
    }

    /// <summary>
    /// Applies the same half-second shift as PlayTransition.
    /// </summary>
    public void PlayTransitionOut(float delay = 0)
    {
        AudioController.Play("TransitionOut", 1, delay - 0.5f, 0);
    }

    /// <summary>
    /// Passes the given clip name straight through, for sounds that have no dedicated method.
    /// </summary>
    public void Play(String soundClip)
    {
        AudioController.Play(soundClip);
    }
}
