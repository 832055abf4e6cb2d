/*
 * Instantiates the AudioController prefab in Awake when none exists. When a music name is set, it
 * plays that music in Start and stops it, with argument 1, when the loading controller starts
 * closing.
 */
using UnityEngine;

public class InitMusic : MonoBehaviour
{
    public GameObject audioController;
    public LoadingController controller;
    public string initMusicName = string.Empty;

    private void Awake()
    {
        if (!SingletonMonoBehaviour<AudioController>.DoesInstanceExist())
        {
            Instantiate(audioController);
        }
    }

    private void Start()
    {
        if (initMusicName != string.Empty)
        {
            AudioController.PlayMusic(initMusicName);
            // controller is only needed, and only subscribed, when a music name is set.
            controller.OnClosingAnimationStart += OnClosingAnimationStart;
        }
    }

    private void OnDestroy()
    {
        if (initMusicName != string.Empty)
        {
            // Mirrors the condition in Start, so it only unsubscribes what was actually
            // subscribed.
            controller.OnClosingAnimationStart -= OnClosingAnimationStart;
        }
    }

    private void OnClosingAnimationStart()
    {
        AudioController.StopMusic(1);
    }
}
