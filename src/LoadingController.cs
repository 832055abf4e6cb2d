/*
 * Runs a full-screen loading transition in which a set of wall tweens and a dimming overlay slide
 * closed over the scene or open away from it, with game time frozen while they play. Callers ask
 * for a state through SetState, which starts a coroutine. That coroutine loads the wall texture,
 * shows the walls and dim, plays the tweens in the direction the state needs, then records and
 * broadcasts the new state. The first tweener's finish callback ends each transition: closing
 * restores time, while opening hides everything, unloads the texture and decides whether time
 * resumes. Opening is triggered by the battle manager in the "tkl2" scene, and by Start after five
 * frames unless runOnStart is false or cosmetic is set.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class LoadingController : MonoBehaviour {

	public delegate void OnClosingAnimationDoneEvent(GameObject go);
	public delegate void OnClosingAnimationStartEvent();
	public delegate void OnOpeningAnimationDoneEvent(GameObject go);
	public delegate void OnStateChangedEvent(State state);

	public enum State {
		Idle,
		Closing,
		Opening,
		StartMenuClosing,
	}

	public event OnClosingAnimationDoneEvent OnClosingAnimationDone;
	public event OnOpeningAnimationDoneEvent OnOpeningAnimationDone;
	public event OnClosingAnimationStartEvent OnClosingAnimationStart;
	public event OnStateChangedEvent OnStateChanged;

	public bool lockTimeScale;


	public TweenAlpha dim;
	public UITweener[] tweeners;
	public Material material;
	public bool cosmetic;
	public bool runOnStart = true;
	private State state;
	
	private UISprite dimSprite;
	private BoxCollider dimCollider;
	
	private static LoadingController instance;

	private List<GameObject> _walls = null;
	/// <summary>
	/// Built on first access from every direct child except the one named "Dim", then cached, so
	/// children added later are never included.
	/// </summary>
	private List<GameObject> Walls {
		get {
			if (_walls == null) {
				_walls = new List<GameObject>();
				foreach( Transform child in transform )
				{
				   if( child.name != "Dim" )
				   {
					_walls.Add(child.gameObject);  
				   } 
					 
				}				
			}
			return _walls;
		}
	}

	private void OnDestroy()
	{
		// Drops every subscriber and the static instance so nothing calls into this destroyed
		// controller afterwards.
		OptimizationManager.OnDestroyUnloadMaterial(material);

		OnClosingAnimationDone = null;
		OnClosingAnimationStart = null;
		OnOpeningAnimationDone = null;
		OnStateChanged = null;
		instance = null;

		// To avoid error and inconsistency, if the reference is made, the canceling of delegate is needed 
		if (Application.loadedLevelName.ToLower() == "tkl2" && BaseManager<BattleManager>.Instance != null) {
			BaseManager<BattleManager>.Instance.OnFinishGenUnits -= OnFinishGenUnits;
		}
	}

	private void Awake() 
	{

		// The scene check is case-insensitive and matches the one in OnDestroy, so the
		// subscription and unsubscription stay paired. It assumes a BattleManager instance exists
		// in that scene.
		if (Application.loadedLevelName.ToLower() == "tkl2") {
			BaseManager<BattleManager>.Instance.OnFinishGenUnits += OnFinishGenUnits;
		}

		// The dim object must carry both components; SetDimActive always switches the sprite and
		// collider together.
		dimSprite = dim.GetComponent<UISprite>();
		dimCollider = dim.GetComponent<BoxCollider>();
	}

	private void OnFinishGenUnits(GameObject go) {
		SetState(State.Opening);
	}

	private IEnumerator Start() {

		// Leaving here skips the texture load, so the material has no texture until Init or a
		// non-idle SetState supplies it.
		if( !runOnStart ) yield break;
		
		material.mainTexture = (Texture)BaseManager<OptimizationManager>.Instance.Load("Atlas/LoadingWallAtlas");

		if (cosmetic) {
			yield break;
		}

		// Time is frozen before the wait and is only restored by OnFinishOpening once the walls
		// have opened.
		Time.timeScale = 0;

		// wait cam for setup
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;

		SetState(State.Opening);
	}

	public void SetState(State state) {
		// Because the state is applied in a coroutine that first waits for ShowLoadingGO, the
		// state field and OnStateChanged update a few frames after this call, not during it.
		StartCoroutine(DelaySetState(state));
	}

	#region AA2
	public void Init() {
		material.mainTexture = (Texture)BaseManager<OptimizationManager>.Instance.Load("Atlas/LoadingWallAtlas");
	}

	/// <summary>
	/// Includes inactive sprites, then waits two end-of-frame points so the newly shown walls are
	/// rendered before any tween starts.
	/// </summary>
	private IEnumerator ShowLoadingGO(bool isShow) {
		foreach (GameObject wall in Walls) {
			foreach (UISprite sprite in wall.GetComponentsInChildren<UISprite>(true)) {
				sprite.enabled = isShow;
			}
		}
		SetDimActive(isShow);
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
	}

	private void SetDimActive(bool isShow) {
		dimSprite.enabled = isShow;
		dimCollider.enabled = isShow;
	}

	private IEnumerator DelaySetState(State state) {

		// Idle skips the texture load and every tween, only recording and broadcasting the state.
		if (state != State.Idle) {
			material.mainTexture = (Texture)BaseManager<OptimizationManager>.Instance.Load("Atlas/LoadingWallAtlas");
		}
		
		switch (state) {
			case State.Idle:
				break;
			case State.Closing:
				yield return StartCoroutine(ShowLoadingGO(true));
				foreach (var tweener in tweeners) {
					Time.timeScale = 0;
					tweener.method = UITweener.Method.BounceOut;
					tweener.UpdateDelay(0f);
					tweener.duration = 0.5f;
					tweener.Play(false);
				}

				dim.duration = 0.5f;
				dim.UpdateDelay(0f);
				dim.onFinished = null;
				dim.Play(false);

				if (OnClosingAnimationStart != null) {
					OnClosingAnimationStart();
				}

				// Only the first tweener's finish is hooked, so all tweens are expected to end
				// together. tweeners must not be empty or this index throws.
				tweeners[0].onFinished = OnFinishClosing;

				SoundManager.GetInstance().PlayTransition(tweeners[0].delay);
				break;
			case State.Opening:
				yield return StartCoroutine(ShowLoadingGO(true));
				// Opening plays forward with a 0.3 s delay and keeps whatever duration was last
				// set.
				foreach (var tweener in tweeners) {
					tweener.method = UITweener.Method.EaseIn;
					tweener.UpdateDelay(0.3f);
					tweener.Play(true);

					Time.timeScale = 0;
				}
				
				dim.onFinished = null;
				dim.UpdateDelay(0.3f);
				dim.Play(true);
				tweeners[0].onFinished = OnFinishOpening;

				SoundManager.GetInstance().PlayTransitionOut(tweeners[0].delay);
				break;

			case State.StartMenuClosing:
				yield return StartCoroutine(ShowLoadingGO(true));
				foreach (var tweener in tweeners) {
					tweener.method = UITweener.Method.BounceIn;
					// Every tweener must be a TweenPosition or this cast throws. Swapping from and
					// to before playing forward reverses the path: from (0,0) to (500,0) becomes
					// (500,0) to (0,0), and a second call swaps it back.
					Vector3 fromPos = ((TweenPosition)tweener).from;
					((TweenPosition)tweener).from = ((TweenPosition)tweener).to;
					((TweenPosition)tweener).to = fromPos;
					tweener.UpdateDelay(0f);
					tweener.Play(true);

					Time.timeScale = 0;
				}
				
				dim.onFinished = null;
				dim.UpdateDelay(0f);
				dim.Play(true);
				// Assigned after Play so that only this run hides the dim when its tween ends.
				// Closing leaves the dim shown.
				dim.onFinished = (_) => SetDimActive(false);
				tweeners[0].onFinished = OnFinishClosing;

				SoundManager.GetInstance().PlayTransition(tweeners[0].delay);

				if (OnClosingAnimationStart != null) {
					OnClosingAnimationStart();
				}

				break;
				
		}
		
		this.state = state;
		if (OnStateChanged != null) {
			OnStateChanged(this.state);
		}

	}

	private void OnFinishClosing(UITweener uiTweener) {
		Time.timeScale = 1;
		if (OnClosingAnimationDone != null) {
			OnClosingAnimationDone(gameObject);
		}
	}

	private void OnFinishOpening(UITweener uiTweener) {
		SetDimActive(false);
		
		bool isPopUpExist = BaseManager<CalendarManager>.Instance ? BaseManager<CalendarManager>.Instance.isPopUpExist : false;
		
		// A pending lock or an open calendar popup consumes the lock flag and leaves time frozen.
		// In every other case time resumes at 1.
		if (lockTimeScale || isPopUpExist) {
			lockTimeScale = false;
		} else if (BaseManager<CalendarManager>.Instance != null) {
			if (BaseManager<CalendarManager>.Instance.isPopUpExist) {
				lockTimeScale = false;
			}
			else {
				Time.timeScale = 1;
			} 
		} else {
			Time.timeScale = 1;
		}
		
		foreach (GameObject wall in Walls) {
			foreach (UISprite sprite in wall.GetComponentsInChildren<UISprite>(true)) {
				sprite.enabled = false;
			}
		}
		// The next non-idle SetState reloads the texture that is released here.
		BaseManager<OptimizationManager>.Instance.UnloadMaterial(material);
		if (OnOpeningAnimationDone != null) {
			OnOpeningAnimationDone(this.gameObject);
		}
	}
	#endregion
	
	/// <summary>
	/// Returns the cached instance or searches the scene, giving null when none exists; Unity's
	/// bool check also treats a destroyed instance as missing.
	/// </summary>
	public static LoadingController GetInstance() {
		if (!instance) {
			instance = FindObjectOfType(typeof (LoadingController)) as LoadingController;
			if (!instance) {
				return null;
			}
		}
		return instance;
	}
}
