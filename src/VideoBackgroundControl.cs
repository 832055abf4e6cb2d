/*
 * Shows a dim sprite over the intro and then retires it. On enable with isVideoEnabled set, it
 * shows the sprite at full alpha and waits for LoadingController's opening animation. If
 * CalendarManager asks for the video, the intro movie plays full screen and the alpha is tweened
 * down. When no video is requested, or once the tween completes, CompleteTweeningA resets the
 * sprite, swaps its atlas, refreshes both audio buttons, starts the village music and deactivates
 * the object.
 */
using System.Collections;
using UnityEngine;

public class VideoBackgroundControl : MonoBehaviour
{
	public bool isVideoEnabled;
	public LoadingController loadingController;
	public AudioButton musicAudioButton;
	public AudioButton soundAudioButton;
	private float dimFromAlpha = 1.0f;
	/// <summary>
	/// Never assigned here, so it stays 0 and the tween fades to fully transparent.
	/// </summary>
	private float dimToAlpha;
	private float duration = 1.0f;
	private Color color;
	private Transform _transform;

	public static VideoBackgroundControl instance;
	public static VideoBackgroundControl GetInstance()
	{
		if(instance == null)
		{
			instance = FindObjectOfType(typeof(VideoBackgroundControl)) as VideoBackgroundControl;
		}
		return instance;
	}

	void OnEnable()
	{
		if(isVideoEnabled == true)
		{
			// Cleared so a later enable does not subscribe the handler again.
			isVideoEnabled = false;
			
			loadingController.OnOpeningAnimationDone += new LoadingController.OnOpeningAnimationDoneEvent(OnOpeningAnimationDone);
			
			
			_transform = transform;
			_transform.GetComponent<BoxCollider>().isTrigger = true;
			color = _transform.GetComponent<UISprite>().color;
			color.a = dimFromAlpha;
			_transform.GetComponent<UISprite>().color = color;
		}
	}

	public void OnOpeningAnimationDone(GameObject go)
	{
		loadingController.OnOpeningAnimationDone -= OnOpeningAnimationDone;
		// The movie and its dim come with a new game only (CalendarManager.Initialization).
		if(!BaseManager<CalendarManager>.Instance.isPlayVideo)
		{
			CompleteTweeningA();
			return;
		}

		// CancelOnInput lets a tap skip the movie.
		Handheld.PlayFullScreenMovie("TKL2Intro.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);

				StartCoroutine(LeanTweenDelay());
	}

	IEnumerator LeanTweenDelay()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		
		// Goes from the current alpha to dimToAlpha over one second after a two-second delay.
		// useEstimatedTime keeps it running while Time.timeScale is 0. Each value goes to
		// UpdateAlpha, and CompleteTweeningA runs at the end.
		LeanTween.value(gameObject, "UpdateAlpha", _transform.GetComponent<UISprite>().color.a, dimToAlpha, duration, new Hashtable() {
			
			{"delay", 2.0f},
			{"useEstimatedTime", true},
			{"ease", LeanTweenType.easeOutQuad},
			{"onComplete", "CompleteTweeningA"}
		});
	}

	/// <summary>
	/// Writes through the cached color, so only alpha changes during the tween.
	/// </summary>
	void UpdateAlpha(float fAlpha)
	{
		color.a = fAlpha;
		_transform.GetComponent<UISprite>().color = color;
	}

	public void SetAlphaValue(float fAlpha)
	{
		color = _transform.GetComponent<UISprite>().color;
		color.a = fAlpha;
		_transform.GetComponent<UISprite>().color = color;
	}

	/// <summary>
	/// Also called directly from OnOpeningAnimationDone; removing the handler a second time does
	/// nothing.
	/// </summary>
	void CompleteTweeningA()
	{
		LeanTween.cancel(gameObject);
		
		loadingController.OnOpeningAnimationDone -= OnOpeningAnimationDone;
		_transform.localPosition = new Vector3(0, 0, 0);
		_transform.GetComponent<BoxCollider>().isTrigger = false;
		_transform.GetComponent<UISprite>().atlas = (UIAtlas) Resources.Load("Atlas/GenericWindowAtlas", typeof(UIAtlas));
		
		musicAudioButton.SetState();
		soundAudioButton.SetState();
		
		AudioController.PlayMusic("TKL Village");
		gameObject.SetActive(false);
	}
}
