/*
 * Opens a confirmation dialog for returning to the main menu, and only the Reset component reacts
 * to clicks. Yes starts the loading screen's closing animation and, when that ends, clears saved
 * state and loads StartMenu. No hides the dialog and removes the input blocker.
 */
using UnityEngine;

public class ComfirmationButton : MonoBehaviour 
{
	public enum TKLComponent
	{
		Upgrade,Reset
	}
	
	public GenericConfirmDialog dialog;
	public TKLComponent component;

	protected SoundManager _soundManager = SoundManager.GetInstance();
    
	void OnClick ()
	{	

		// Upgrade has no case, so a button set to Upgrade does nothing on click.
		switch(component)
		{
			
			case TKLComponent.Reset:
			    dialog.Populate("TO MAIN MENU", "You will lose unsaved progress\nwhen you exit to the main menu.\nDo you still want to proceed?",OnClickYesButton,OnClickNoButton);
                BaseManager <PanelManager>.Instance.AddToPanelQueue (dialog.gameObject,BlockLayer.Second);
				break;
		}
	}
	
	protected void OnClickYesButton(GameObject go)
	{
        dialog.gameObject.SetActive (false);
        LoadingController.GetInstance ().SetState(LoadingController.State.Closing);
		LoadingController.GetInstance ().OnClosingAnimationDone += OnClosingAnimationDone;
	}
	
	private void OnClosingAnimationDone(GameObject go)
	{
		// Unsubscribes first, so a later closing animation does not run this handler again.
		LoadingController.GetInstance ().OnClosingAnimationDone -= OnClosingAnimationDone;
        MainMenuManager.data = string.Empty;
        BaseManager <SaveLoadManager>.Instance.ClearStatic();
        LeagueManager.Instance.OnReturnMainMenu();
        Application.LoadLevel ("StartMenu");
	}
	
	protected void OnClickNoButton(GameObject go)
	{
        dialog.gameObject.SetActive (false);
        BaseManager <BlockInputControllerV2>.Instance.BackToNormal();
	}

	protected void OnPress(bool isTrue) 
	{
		if(isTrue)
		{
			_soundManager.PlayClicked();
		}
	}
}
