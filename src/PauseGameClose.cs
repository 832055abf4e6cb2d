/*
 * A click resumes the game through PauseGameManager, restoring the time scale and audio.
 */
using UnityEngine;

public class PauseGameClose : MonoBehaviour {
	void OnClick () {
		PauseGameManager.Instance.ResumeGame();
	}
}
