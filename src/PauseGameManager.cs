using UnityEngine;

public class PauseGameManager : BaseManager<PauseGameManager> {

	public enum SceneType
	{
		Lobby,
		BattleScene
	}
	public SceneType sceneType;
	
	public GameObject messages;
	public GameObject dim;
	public delegate void OnPauseGameEvent(bool pauseGame);
	public event OnPauseGameEvent OnPauseGame;
	public float ftimeScale;

	public GameObject PurchaseInProgress;
	
	AudioObject musicObject;
	float musicStartTime;
	bool gamePaused;

	/// <summary>
	/// Pauses only when focus is lost (false). Regaining focus does nothing here.
	/// </summary>
	void OnApplicationFocus(bool pauseState){
		switch (sceneType)
		{
			case SceneType.Lobby:
				// In the lobby with a tutorial manager, pauses only during a tutorial. Without
				// one, pauses only when no purchase is in progress.
				if(TutorialManager.GetInstance() != null){
					if(pauseState==false && TutorialManager.GetInstance().tutorialType != TutorialType.None) // si le jeu est bloque, la tuto ne peut pas avance
					{
						PauseGame();
					}
				}else if(PurchaseInProgress.activeSelf== false && pauseState==false)
				{ // si pas dan la tuto et quand le joueur quitte l'app ha la maison, it doit retourner au jeu
					PauseGame();
				}
				break;
			case SceneType.BattleScene:
			default:
				// In battle, every loss of focus pauses and notifies listeners with true.
				if(pauseState==false){
					PauseGame();
					if(OnPauseGame != null){
						OnPauseGame(true);
					}
				}
				break;
		}
	}

	/// <summary>
	/// Applies the same rules as OnApplicationFocus, for callers that pass in a pause state.
	/// </summary>
	public void OnAppPause(bool PauseState){
		switch (sceneType)
		{
			case SceneType.Lobby:
				if(TutorialManager.GetInstance() != null){
					if(PauseState==false && TutorialManager.GetInstance().tutorialType != TutorialType.None) // si le jeu est bloque, la tuto ne peut pas avance
					{
						PauseGame();
					}
				}else if(PurchaseInProgress.activeSelf== false && PauseState==false){ // si pas dan la tuto et quand le joueur quitte l'app ha la maison, it doit retourner au jeu
					PauseGame();
				}
				break;
			case SceneType.BattleScene:
			default:
				if(PauseState==false){
					PauseGame();
					if(OnPauseGame != null){
						OnPauseGame(true);
					}
				}
				break;
		}
	}

	private void PauseGame(){
		messages.SetActive(true);
		dim.GetComponent<TweenBackgound>().FadeIn();
		MuteAudio();
        // Keeps the pre-pause scale, so a second pause while already paused does not overwrite it.
        if (!this.gamePaused) this.ftimeScale = Time.timeScale;
        this.gamePaused = true;
        Time.timeScale = 0f;
	}
	
	public void ResumeGame () {
		dim.GetComponent<TweenBackgound>().FadeOut();
		messages.SetActive(false);
        Time.timeScale = this.ftimeScale;
        this.gamePaused = false;
		ResumeAudio();
		if(OnPauseGame != null){
			OnPauseGame(false);
		}
	}
	
	void OnDestroy(){
		OnPauseGame = null;
	}
	
	private void ResumeAudio(){
		AudioController.UnpauseAll(0.3f);
		if(Application.loadedLevelName.ToLower().Contains("lobby")){
			// The track is chosen by whether the scene name contains "lobby", and resumes from the
			// saved position.
			AudioController.PlayMusic("TKL Village", 1, 0, this.musicStartTime);
		}else{
			AudioController.PlayMusic("TKL War", 1, 0, this.musicStartTime);
		}
	}
	
	public void MuteAudio(){
		// The position is saved only while music is playing. Otherwise the previous time is kept.
		if(AudioController.GetCurrentMusic() != null){
			this.musicObject = AudioController.GetCurrentMusic();
			this.musicStartTime = this.musicObject.audioTime;
		}
		AudioController.PauseMusic(0.3f);
		AudioController.PauseAll(0.3f);
	}
}
