/*
 * Handles a clickable event marker: a press plays the click sound, and a click opens the panel
 * that matches eventTypes through PanelManager's queue. Character events set the shared
 * notification's character id, move it to its InitPosition.desiredPosition and queue it. The black
 * market event hands this marker's faction to BlackMarketManager, and the quest event opens the
 * selected quest through QuestControl. Most cases first stop game time with Time.timeScale 0; the
 * Thief and BlackMarket cases leave it running.
 */
using UnityEngine;
using OurCityNameSpace;

public class EventButtonControl : MonoBehaviour {

	/// <summary>
	/// All character events share uniCharNotification, so each click overwrites its character id.
	/// </summary>
	public GameObject 	uniCharNotification,
						blackMarket,
						questSelection,
						quest;

	/// <summary>
	/// Chooses the branch in OnClick; a value with no case does nothing.
	/// </summary>
	public EventTypes 	eventTypes;

	/// <summary>
	/// Passed with every queued panel to PanelManager.AddToPanelQueue.
	/// </summary>
	public BlockLayer	blockLayer;

	/// <summary>
	/// Read only by the BlackMarket case. BlackMarketManager indexes its name arrays by this value,
	/// so as an int it must be 0 or 1.
	/// </summary>
	public BlackMarketFaction blackMarketFaction;

	private SoundManager		_soundManager = SoundManager.GetInstance();

	void OnMouseDown() {
		_soundManager.PlayClicked();
	}
	
	/// <summary>
	/// Plays the click only on press-down, so the OnPress(false) sent by OnDrag makes no sound.
	/// </summary>
	protected void OnPress (bool isTrue) { 
     	if (isTrue) {
         _soundManager.PlayClicked();
     	}
 	}

    /// <summary>
    /// When the touch moves off this object, clears its pressed object and sends OnPress(false) to
    /// every component here; DontRequireReceiver avoids an error if no component handles it.
    /// </summary>
    private void OnDrag() {
        if (UICamera.currentTouch.current != gameObject) { 
        	UICamera.currentTouch.pressed = null;
            SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver); 
		} 
    }

	/// <summary>
	/// Each character case sets uniCharacterId, places the panel and queues it. The ids are: Lancer
	/// 0 through Hunter 5, Thief 6, BattleMage 7, Champion 8, Javelineen 9, Phantom 10, RoyalGuard
	/// 11, AndroidGuy 12.
	/// </summary>
	private void OnClick() {
		switch (eventTypes) {
			case EventTypes.Lancer					:
				PauseTime();
				uniCharNotification.GetComponent<UniCharNotControl>().uniCharacterId						= 0;
				uniCharNotification.transform.localPosition												= uniCharNotification.GetComponent<InitPosition>().desiredPosition;
				BaseManager<PanelManager>.Instance.AddToPanelQueue(uniCharNotification, blockLayer);
				break;
			case EventTypes.Spearman				:
				PauseTime();
				uniCharNotification.GetComponent<UniCharNotControl>().uniCharacterId						= 1;
				uniCharNotification.transform.localPosition												= uniCharNotification.GetComponent<InitPosition>().desiredPosition;
				BaseManager<PanelManager>.Instance.AddToPanelQueue(uniCharNotification, blockLayer);
				break;
			case EventTypes.Sage					:				
				PauseTime();
				uniCharNotification.GetComponent<UniCharNotControl>().uniCharacterId						= 2;
				uniCharNotification.transform.localPosition												= uniCharNotification.GetComponent<InitPosition>().desiredPosition;
				BaseManager<PanelManager>.Instance.AddToPanelQueue(uniCharNotification, blockLayer);
				break;
			case EventTypes.Cleric					:				
				PauseTime();
				uniCharNotification.GetComponent<UniCharNotControl>().uniCharacterId						= 3;
				uniCharNotification.transform.localPosition												= uniCharNotification.GetComponent<InitPosition>().desiredPosition;
				BaseManager<PanelManager>.Instance.AddToPanelQueue(uniCharNotification, blockLayer);
				break;
			case EventTypes.Ranger					:
				PauseTime();
				uniCharNotification.GetComponent<UniCharNotControl>().uniCharacterId						= 4;
				uniCharNotification.transform.localPosition												= uniCharNotification.GetComponent<InitPosition>().desiredPosition;
				BaseManager<PanelManager>.Instance.AddToPanelQueue(uniCharNotification, blockLayer);
				break;
			case EventTypes.Hunter					:
				PauseTime();
				uniCharNotification.GetComponent<UniCharNotControl>().uniCharacterId						= 5;
				uniCharNotification.transform.localPosition												= uniCharNotification.GetComponent<InitPosition>().desiredPosition;
				BaseManager<PanelManager>.Instance.AddToPanelQueue(uniCharNotification, blockLayer);
				break;
			case EventTypes.Thief					:
				uniCharNotification.GetComponent<UniCharNotControl>().uniCharacterId						= 6;
				uniCharNotification.transform.localPosition												= uniCharNotification.GetComponent<InitPosition>().desiredPosition;
				BaseManager<PanelManager>.Instance.AddToPanelQueue(uniCharNotification, blockLayer);
				break;
			// King sets no id, so the notification keeps whichever id it last held.
			case EventTypes.King					:
				PauseTime();
				uniCharNotification.transform.localPosition												= uniCharNotification.GetComponent<InitPosition>().desiredPosition;
				BaseManager<PanelManager>.Instance.AddToPanelQueue(uniCharNotification, blockLayer);
				break;	
			// The faction is set before queuing, so it is already in place when
			// BlackMarketManager.OnEnable reads it.
			case EventTypes.BlackMarket				:
				blackMarket.GetComponent<BlackMarketManager>().blackMarketFaction				= blackMarketFaction;
				blackMarket.transform.localPosition												= blackMarket.GetComponent<InitPosition>().desiredPosition;
				BaseManager<PanelManager>.Instance.AddToPanelQueue(blackMarket, blockLayer);
				break;
			case EventTypes.BattleMage				:
				PauseTime();
				uniCharNotification.GetComponent<UniCharNotControl>().uniCharacterId						= 7;
				uniCharNotification.transform.localPosition												= uniCharNotification.GetComponent<InitPosition>().desiredPosition;
				BaseManager<PanelManager>.Instance.AddToPanelQueue(uniCharNotification, blockLayer);
				break;
			case EventTypes.Champion				:
				PauseTime();
				uniCharNotification.GetComponent<UniCharNotControl>().uniCharacterId						= 8;
				uniCharNotification.transform.localPosition												= uniCharNotification.GetComponent<InitPosition>().desiredPosition;
				BaseManager<PanelManager>.Instance.AddToPanelQueue(uniCharNotification, blockLayer);
				break;
			case EventTypes.Javelineen				:
				PauseTime();
				uniCharNotification.GetComponent<UniCharNotControl>().uniCharacterId						= 9;
				uniCharNotification.transform.localPosition												= uniCharNotification.GetComponent<InitPosition>().desiredPosition;
				BaseManager<PanelManager>.Instance.AddToPanelQueue(uniCharNotification, blockLayer);
				break;				
			case EventTypes.Phantom					:
				PauseTime();
				uniCharNotification.GetComponent<UniCharNotControl>().uniCharacterId						= 10;
				uniCharNotification.transform.localPosition												= uniCharNotification.GetComponent<InitPosition>().desiredPosition;
				BaseManager<PanelManager>.Instance.AddToPanelQueue(uniCharNotification, blockLayer);
				break;	
			case EventTypes.RoyalGuard				:
				PauseTime();
				uniCharNotification.GetComponent<UniCharNotControl>().uniCharacterId						= 11;
				uniCharNotification.transform.localPosition												= uniCharNotification.GetComponent<InitPosition>().desiredPosition;
				BaseManager<PanelManager>.Instance.AddToPanelQueue(uniCharNotification, blockLayer);
				break;
			case EventTypes.QuestEvent				:
				PauseTime();
				EnableQuestEventPopUp();
				break;
			case EventTypes.AndroidGuy				:
				PauseTime();
				uniCharNotification.GetComponent<UniCharNotControl>().uniCharacterId						= 12;
				uniCharNotification.transform.localPosition												= uniCharNotification.GetComponent<InitPosition>().desiredPosition;
				BaseManager<PanelManager>.Instance.AddToPanelQueue(uniCharNotification, blockLayer);
				break;	
		}
	}
	
	/// <summary>
	/// Wraps the selected quest event in a one-item list and passes it, with its Id, to
	/// QuestControl; a null selectedQuestEvent throws at the Id access.
	/// </summary>
	private void EnableQuestEventPopUp() {
    	System.Collections.Generic.List<Quest> sQuestData  = new System.Collections.Generic.List<Quest>();
        sQuestData.Add(EventUniqueCharManager.selectedQuestEvent);
		quest.GetComponent<QuestControl>().CallQuesEventSelection(EventUniqueCharManager.selectedQuestEvent.Id, sQuestData);
	}
	
	/// <summary>
	/// Deactivates this object together with all its children.
	/// </summary>
	public void DisablePopUp() {
		this.gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// A time scale of 0 freezes scaled time until something sets it back, as
	/// BlackMarketManager.CloseWindow does.
	/// </summary>
	private void PauseTime() {
		Time.timeScale = 0.0f;
	}
}
