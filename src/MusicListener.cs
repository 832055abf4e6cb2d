/*
 * Plays openingMusic once the loading controller's opening animation finishes. It stops the music
 * with FADE_MUSIC_DURATION when the closing animation begins. Handlers subscribed in Start are
 * removed in OnDestroy.
 */
using UnityEngine;

public class MusicListener : MonoBehaviour
{
    private const float FADE_MUSIC_DURATION = 1f;

    public LoadingController loadingController;
    public string openingMusic = "TKL War";

    private void Start()
    {
        loadingController.OnOpeningAnimationDone += OnOpeningAnimationDone;
        loadingController.OnClosingAnimationStart += OnClosingAnimationStart;
    }

    private void OnOpeningAnimationDone(GameObject go)
    {
        AudioController.PlayMusic(openingMusic);
    }

    private void OnClosingAnimationStart()
    {
        AudioController.StopMusic(FADE_MUSIC_DURATION);
    }

    private void OnDestroy()
    {
        loadingController.OnOpeningAnimationDone -= OnOpeningAnimationDone;
        loadingController.OnClosingAnimationStart -= OnClosingAnimationStart;
    }
}
