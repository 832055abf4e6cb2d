// Stand-in for the Google Play game services plug-in (PlayGameServices): signs in a local player and records achievements and scores.
using System.Collections.Generic;
using UnityEngine;

public static class PlayGameServices
{
	public const string LOCAL_PLAYER_NAME = "Local Player";

	/// <summary>Achievement ids in the order they were unlocked.</summary>
	public static readonly List<string> unlockedAchievements = new List<string>();

	/// <summary>Leaderboard ids and scores in the order they were submitted.</summary>
	public static readonly List<KeyValuePair<string, long>> submittedScores = new List<KeyValuePair<string, long>>();

	internal static bool signedIn;

	/// <summary>
	/// Signs in the local player; GPGManager.authenticationSucceededEvent follows in a later Update.
	/// </summary>
	public static void authenticate()
	{
		GPGManager manager = (GPGManager)AbstractManager.initialize(typeof(GPGManager));
		manager.authenticationPending = true;
	}

	public static bool isSignedIn()
	{
		return signedIn;
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		unlockedAchievements.Add(achievementId);
		Debug.Log("[gpg] achievement " + achievementId);
	}

	public static void submitScore(string leaderboardId, long score)
	{
		submittedScores.Add(new KeyValuePair<string, long>(leaderboardId, score));
		Debug.Log("[gpg] score " + leaderboardId + " " + score);
	}
}
