/*
 * Slides the map so that a chosen event object comes into view. When event data finishes loading,
 * it picks the first AVAILABLE event whose object name contains neither "dungeon" nor "hamlet".
 * When the loading controller's opening animation ends, it tweens to that event. The target is the
 * event's negated position, clamped to a bound that is computed once from LobbyControl's
 * mapCapVary divided by the root scale. TweenToThisGO does the same for any object on demand.
 */
using System;
using UnityEngine;
using System.Collections;

public class MapTweeningManager : MonoBehaviour {
	
	/// <summary>
	/// GetInstance fills this from a scene search, and it is cleared on destroy so that a later
	/// lookup searches again.
	/// </summary>
	private static MapTweeningManager instance;
	
	public bool isEventAvailable;
	public GameObject tweeninigObject;
	private TklEvent[] tklEvents;
	private bool isInitMapCapPost;
	
	private Transform _transform;
	
	public Vector2 mapCapPositionb4 = new Vector2(0,0);
	public Vector2 mapCapPosition = new Vector2(0,0);
	public Vector3 desiredPosition = new Vector3(0,0,0);
	public Vector2 parentScale = new Vector2 (0,0);
	private float duration = .5f;
	private float iInverter = -1;
	public LoadingController loadingController;

	public static MapTweeningManager GetInstance(){
		if(instance == null){
			instance = FindObjectOfType(typeof(MapTweeningManager)) as MapTweeningManager;
		}
		return instance;
	}
	void OnDestroy(){ instance = null; }

	void Awake () {
		tklEvents = this.GetComponentsInChildren<TklEvent>();
	}
	
	void OnEnable(){
		TklEventsManager.GetInstance().OnLoadDataFinish += OnLoadDataFinish;
		this.loadingController.OnOpeningAnimationDone += this.OnOpeningAnimationDone;
	}
	
	void OnDisable(){
		// The null checks cover managers that were already destroyed during teardown.
		if(TklEventsManager.GetInstance() != null){
			TklEventsManager.GetInstance().OnLoadDataFinish -= OnLoadDataFinish;
		}
		if(this.loadingController != null){
			this.loadingController.OnOpeningAnimationDone -= this.OnOpeningAnimationDone;
		}
	}

	void Start(){
		_transform = transform;		
	}

	private void OnLoadDataFinish(){
		tklEvents = TklEventsManager.GetInstance().GetTklEvents();		
		foreach (TklEvent tklEvent in tklEvents){
			if(tklEvent.GetState() == TklEvent.EventState.AVAILABLE && !tklEvent.gameObject.name.ToLower().Contains("dungeon") && !tklEvent.gameObject.name.ToLower().Contains("hamlet")){				
				this.AssignTweeniningObject(tklEvent.gameObject);
				break;
			}
		}
	}
	
	private void OnOpeningAnimationDone(GameObject go) {
		// Does nothing if no event was picked, or if an earlier tween finished, since finishing
		// clears isEventAvailable.
		if (this.isEventAvailable && this.tweeninigObject != null) TweeningFunction();
	}

	public void AssignTweeniningObject(GameObject go){
		tweeninigObject = go;
		isEventAvailable = true;
	}
	
	public void TweeningFunction(){
		this.InitMapCapPosition();
		// Negating the event's local position moves the map the opposite way; for example, an
		// event at (200,-50) gives (-200,50).
		this.desiredPosition = new Vector3(this.tweeninigObject.transform.localPosition.x * this.iInverter, this.tweeninigObject.transform.localPosition.y * this.iInverter, 0);
		// Clamps each axis to ±mapCapPosition; for example, a cap x of 300 turns -450 into -300.
		if (this.desiredPosition.x < -this.mapCapPosition.x) this.desiredPosition.x = -this.mapCapPosition.x;
		else if (this.desiredPosition.x > this.mapCapPosition.x) this.desiredPosition.x = this.mapCapPosition.x;
		if (this.desiredPosition.y < -this.mapCapPosition.y) this.desiredPosition.y = -this.mapCapPosition.y;
		else if (this.desiredPosition.y > this.mapCapPosition.y) this.desiredPosition.y = this.mapCapPosition.y;
		LeanTween.moveLocal(base.gameObject, this.desiredPosition, this.duration, new Hashtable() { { "useEstimatedTime", true }, { "ease", LeanTweenType.easeOutQuad }, { "onComplete", "CompleteTweeningMapPosition" } } );
	}

	public void TweenToThisGO(GameObject go){
		this.AssignTweeniningObject(go);
		this.TweeningFunction();
	}
	
	private void UpdatePosition(Vector3 v3Position){
		transform.localPosition = v3Position;
	}
	
	private void CompleteTweeningMapPosition(){
		isEventAvailable = false;
	}

	private void InitMapCapPosition(){
		if(!isInitMapCapPost){
			// Runs on the first tween, after Start has cached _transform; for example, a
			// mapCapVary x of 600 at root scale 2 gives a cap of 300.
			this.parentScale = new Vector2(this._transform.root.localScale.x, this._transform.root.localScale.y);
			this.mapCapPositionb4 = LobbyControl.GetInstance().mapCapVary;
			this.mapCapPosition = new Vector2(this.mapCapPositionb4.x / this.parentScale.x, this.mapCapPositionb4.y / this.parentScale.y);
			isInitMapCapPost = true;
		}
	}
}
