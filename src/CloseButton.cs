/*
 * Close button for a popup. It plays the click sound on press; on click it restores a time scale
 * of 1, removes the input blocker, clears the atlas material's texture and hides the parent
 * object.
 */
using UnityEngine;

public class CloseButton : MonoBehaviour 
{
	public GameObject parent;
	protected SoundManager _soundManager = SoundManager.GetInstance();
	public Material atlasMaterial;
	
	void OnPress(bool isTapDown) 
	{
		if(isTapDown)
		{
			_soundManager.PlayClicked();
		}
	}
	
	void OnClick()
	{
		Time.timeScale = 1;
		BaseManager <BlockInputControllerV2>.Instance.BackToNormal();
		
		atlasMaterial.mainTexture = null;
		parent.SetActive (false);
	}
	
}
