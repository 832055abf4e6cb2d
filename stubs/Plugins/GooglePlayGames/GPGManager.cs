// Stand-in for the Google Play game services plug-in's event manager (GPGManager).
using System;

/// <summary>
/// Raises the sign-in answer in its Update after authenticate() has returned, as the service
/// answers later.
/// </summary>
public class GPGManager : AbstractManager
{
	public static event Action<string> authenticationSucceededEvent;

	internal bool authenticationPending;

	private void Update()
	{
		if (!authenticationPending)
		{
			return;
		}
		authenticationPending = false;
		PlayGameServices.signedIn = true;
		if (authenticationSucceededEvent != null)
		{
			authenticationSucceededEvent(PlayGameServices.LOCAL_PLAYER_NAME);
		}
	}
}
