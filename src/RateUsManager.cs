using UnityEngine;

public class RateUsManager : BaseManager<RateUsManager>
{
	public GameObject rate;
	public GameObject done;
	public UILabel message;
	public UILabel message1;

	readonly string [] strMsg = new string[2]{
	"Please help support our indie team with\na nice review on the App Store.","Thanks for Rating!"};

	readonly string appStoreKLO = "market://details?id=com.galtavia.klo";
	readonly string appStoreAddressKLO = "https://play.google.com/store/apps/details?id=com.galtavia.klo";

	bool leftApp;

	void OnApplicationPause (bool paused)
	{
		if (paused)
			leftApp = true;
	}

	/// <summary>
	/// The game is paused for as long as the prompt is open; CloseWindow is the only place shown
	/// that sets the time scale back to 1.
	/// </summary>
	void OnEnable ()
	{
		Time.timeScale = 0;
		message.text = strMsg [0];
		rate.SetActive (true);
		done.SetActive (false);
	}
	
	public void RateUs ()
	{
		// If the market link opens the store, the app is paused; if it is not paused within a
		// second of real time, it failed, so the web page is opened instead.
		leftApp = false;
		Application.OpenURL (appStoreKLO);
		BaseManager<CoroutineManager>.Instance.Init (delegate {
			if (!leftApp)
				Application.OpenURL (appStoreAddressKLO);
		}, 1.0f);
		message1.gameObject.SetActive(false);
		message.text = strMsg [1];
		rate.SetActive (false);
		done.SetActive (true);
	}

	/// <summary>
	/// Restores time scale and input before hiding, so the game does not stay frozen after the
	/// window closes.
	/// </summary>
	public void CloseWindow ()
	{
		Time.timeScale = 1;
		BaseManager<BlockInputControllerV2>.Instance.BackToNormal ();
		gameObject.SetActive (false);
	}
}
