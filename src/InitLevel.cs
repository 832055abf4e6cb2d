/*
 * Shows a splash sequence while the menu scene loads in the background with activation held back.
 * Nested callbacks fade the publisher logo in and out, tint the background white and fade in the
 * studio logo. A coroutine then waits for loading to end, fades the studio logo out, and only then
 * lets the scene switch.
 */
using UnityEngine;
using System.Collections;

public class InitLevel : MonoBehaviour {
	
	public string loadLevelName = "StartMenu";
	public UISprite publisherLogo;
	public UISprite studioLogo;
	public UISprite background;
	
	private AsyncOperation op;
	
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		op = Application.LoadLevelAsync(loadLevelName);
		op.allowSceneActivation = false;
		
		BaseManager<CoroutineManager>.Instance.Init(()=>{
			
			TweenAlpha publisherTween = TweenAlpha.Begin ( publisherLogo.gameObject, 0.3f, 1f );
			publisherTween.onFinished = (tween) => {
				
				BaseManager<CoroutineManager>.Instance.Init(()=>{
					
					publisherTween.Play(false);
					publisherTween.onFinished = (tween2) => {
						
						TweenColor tWhite = TweenColor.Begin ( background.gameObject, 0.3f, Color.white);
						tWhite.onFinished = (tween3) => {
							
							TweenAlpha studioTween = TweenAlpha.Begin ( studioLogo.gameObject, 0.3f, 1f );
							BaseManager<CoroutineManager>.Instance.Init(()=>{
								
								StartCoroutine(FadeoutAndLoadMenu(studioTween, publisherTween));
								
							}, 1f);												
						};
					};
				}, 1.5f);
				
			};
			
		}, 0.5f);
		
	}
	
	IEnumerator FadeoutAndLoadMenu(TweenAlpha studioTween, TweenAlpha publisherTween)
	{
		while(true) {
			// With activation held, Unity's load progress stops at 0.9, so this loop waits for the
			// load itself to finish.
			if(op.progress == 0.9f) {
				break;
			}
			yield return null;
		}
		studioTween.Play (false);
		studioTween.onFinished = (prevTween) => {
			op.allowSceneActivation = true;
			studioTween.onFinished = null;
		};
		publisherTween.onFinished = null;
	}
	
}
