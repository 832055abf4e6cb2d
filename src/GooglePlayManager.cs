/*
 * Connects the game to Google Play Games. When scene index 1 loads, it signs the user in if the
 * network is reachable, and in the lobby scene it waits for the achievement manager to exist, then
 * unlocks each achievement that manager reports. After a successful sign-in it resubmits
 * achievements and scores stored locally in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class GooglePlayManager : BaseManager<GooglePlayManager> 
{
	public GooglePlayManager ()
	{
		
	}

	void OnAchievementAchieved (AchievementModel achModel)
	{
		if (PlayGameServices.isSignedIn ()) 
		{
			string achName = GetAchName (achModel);
			PlayGameServices.unlockAchievement (achName, false);
		}
	}


	void OnLevelWasLoaded (int levelIdx)
	{
		// Sign-in is attempted only when build index 1 loads; other scene loads do nothing here.
		if (levelIdx == 1) 
		{
			AuthUser ();
			if (Application.loadedLevelName.ToLower () == TrainingSpriteEnum.GetInstance ().GetLobbySceneName ()) 
			{
				StartCoroutine (TryRegisterListener ());
			}
		}
	}

	IEnumerator TryRegisterListener ()
	{
		// Polls once per frame, with no time limit, until AchievementManager.Instance exists.
		while (true) 
		{
			if (AchievementManager.Instance != null) 
			{
				break;
			}

			yield return null;
		}

		AchievementManager.Instance.OnAchievementAchieved += OnAchievementAchieved;
	}

	void OnDestroy ()
	{
		if(AchievementManager.Instance != null) 
		{
			AchievementManager.Instance.OnAchievementAchieved -= OnAchievementAchieved;
		}
	}

	void AuthUser ()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) 
		{
			if (!PlayGameServices.isSignedIn()) 
			{
				PlayGameServices.authenticate ();

				// Removing the handler before adding it keeps a single subscription across
				// repeated sign-in attempts.
				GPGManager.authenticationSucceededEvent -= OnAuthSucess;
				GPGManager.authenticationSucceededEvent += OnAuthSucess;
			}
		}
	}

	void OnAuthSucess (string obj)
	{
		ResubmitScores ();
	}

	void ResubmitScores()
	{
		// Each of the three achievement keys is unlocked again if its stored flag is set. Each of
		// the three leaderboards gets its stored score only when that score is above zero.
		if(PreviewLabs.PlayerPrefs.GetBool ("YOUR_ACHIEVEMENT_ID_1"))
		{
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_1", true);
		}
		
		int getVar = PreviewLabs.PlayerPrefs.GetInt ("YOUR_LEADERBOARD_ID_1");
		if(getVar > 0)
		{
			PlayGameServices.submitScore("YOUR_LEADERBOARD_ID_1",getVar);
		}
		
		if(PreviewLabs.PlayerPrefs.GetBool ("YOUR_ACHIEVEMENT_ID_2"))
		{
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_2", true);
		}
		
		getVar = PreviewLabs.PlayerPrefs.GetInt("YOUR_LEADERBOARD_ID_2");
		if(getVar > 0)
		{
			PlayGameServices.submitScore("YOUR_LEADERBOARD_ID_2",getVar);
		}
		
		if(PreviewLabs.PlayerPrefs.GetBool ("YOUR_ACHIEVEMENT_ID_3"))
		{
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_3", true);
		}
		
		getVar = PreviewLabs.PlayerPrefs.GetInt("YOUR_LEADERBOARD_ID_3");
		if(getVar > 0)
		{
			PlayGameServices.submitScore("YOUR_LEADERBOARD_ID_3",getVar);
		}
		
	}

	string GetAchName (AchievementModel achModel)
	{
		// The achievement ID sent to Play Games is the model's Android ID.
		return achModel.androidAchId;
	}
}
