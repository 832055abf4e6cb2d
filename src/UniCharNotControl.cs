/*
 * Shows one popup notice of three kinds. For siege and dungeon notices, RegisterListener hooks the
 * matching event. The handler stores the location name and the building, then queues this object
 * in PanelManager. On the first Update after the popup opens, Initialization fills the labels and
 * plays a sound. Unique character notices take their text from uniCharacterId, and the others show
 * the stored location. Pressing on an object named Exit or OK plays a click, and releasing on it
 * calls CloseWindow. CloseWindow restores input, tweens the map toward the building for siege and
 * dungeon notices, restores normal game speed and hides the popup.
 */
using UnityEngine;

public class UniCharNotControl : MonoBehaviour {

	public GameObject cam, title, location, details, building;
	public int uniCharacterId;
	public BlockLayer blockLayer;
	public NotificationType notificationType;
	
	private UILabel _labelLocation, _labelDetails;
	public string strLocation=string.Empty;
	/// <summary>
	/// True means the next Update fills the labels. CloseWindow sets it again so every reopening
	/// refreshes them.
	/// </summary>
	private bool isInit=true;
	private SoundManager _soundManager=SoundManager.GetInstance();
	private UITexture _textureEvent, _textureEventBgBorder;
	private Ray ray;
	private RaycastHit hit;

	public enum NotificationType {
		UniqueCharacter,
		UnderSiege,
		Dungeon,
	}

	/// <summary>
	/// Removing before adding leaves one subscription even if this is called twice. For dungeons,
	/// only DungeonInit objects present now are hooked.
	/// </summary>
	public void RegisterListener() {
		switch (notificationType) {
		case NotificationType.Dungeon:			
			DungeonInit[] gameObjects=(DungeonInit[])FindObjectsOfType(typeof(DungeonInit));
			foreach(DungeonInit _do in gameObjects) {
				_do.OnDungeonUnlocked-=OnDungeonUnlocked;
				_do.OnDungeonUnlocked+=OnDungeonUnlocked;
			}						
			break;			
		case NotificationType.UnderSiege:			
			BaseManager<SiegeManager>.Instance.OnSiege-=OnSiege;
			BaseManager<SiegeManager>.Instance.OnSiege+=OnSiege;
			break;			
		}
	}

	void OnDestroy() {
		// Unhooks both event kinds whatever the type, because removing a handler that was never
		// added has no effect.
		DungeonInit[] gameObjects=(DungeonInit[])FindObjectsOfType(typeof(DungeonInit));
		foreach(DungeonInit _do in gameObjects) {
			_do.OnDungeonUnlocked-=OnDungeonUnlocked;
		}	
		BaseManager<SiegeManager>.Instance.OnSiege-=OnSiege;
	}

	void OnSiege(TklEvent tklEvent) {
		// Only stores data and queues the panel. The label is set on the popup's first Update.
		strLocation=tklEvent.name;
		building=tklEvent.gameObject;
		
		BaseManager<PanelManager>.Instance.AddToPanelQueue(this.gameObject, blockLayer );
	}

	void OnDungeonUnlocked(GameObject dungeonGO, DungeonMap.MapType dungeonMap) {	
		strLocation=BaseManager<DungeonHelper>.Instance.GetDungeonInfo(dungeonMap).dungeonTitle;
		building=dungeonGO;	
		
		BaseManager<PanelManager>.Instance.AddToPanelQueue(this.gameObject, blockLayer );
	}
	
	// Use this for initialization
	void Start () {
		_labelLocation=location.GetComponent<UILabel>();
		_labelDetails=details.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {

		// Labels are filled on the first frame after activation, so they use the strLocation
		// stored by the handler.
		if(isInit) { Initialization(); }
		MouseSelection();
	}

	void Initialization() {

		switch (notificationType) {
		case NotificationType.UniqueCharacter:
			InitUnitChar();
			break;
		case NotificationType.UnderSiege:
			SoundManager.GetInstance().PlayUnderAttack();
			InitUnderSiege();
			break;
		case NotificationType.Dungeon:
			SoundManager.GetInstance().PlayNotification();
			InitUnderSiege();
			break;
		}
		
		isInit=false;		
	}


	// Initialization for Unique Character
	void InitUnitChar() {

		// Ids 0 to 12 have fixed texts. Any other id leaves both labels as they were.
		switch (uniCharacterId) {
		case 0:
			_labelLocation.text="VILLAGE";			
			_labelDetails.text="To thank you for your help in the tournament, the Lancers have offered one of their finest recruits to join you. They can be found in the nearby village.";			
			break;
		case 1:
			_labelLocation.text="VILLAGE";
			_labelDetails.text="To thank you for your help in the tournament, the Spearmen have offered one of their finest recruits to join you. They can be found in the nearby village.";		
			break;
		case 2:
			_labelLocation.text="MOUNTAIN";
			_labelDetails.text="In view of your winning streak, the Sage Adela has shown interest in joining your conquest. If you would like to recruit her, seek her before she changes her mind.";	
			break;
		case 3:			
			_labelLocation.text="VILLAGE";
			_labelDetails.text="Do not be discouraged by your losses. The Cleric Corthello has extended his aid. He travels the villages if you wish to inform him of your decision.";	
			break;
		case 4:	
			_labelLocation.text="CITY";
			_labelDetails.text="Irvine the Ranger has dropped by one of your conquered settlements. If you're looking for a good bowman - he's the right one to go for.";	
			break;
		case 5:
			_labelLocation.text="FOREST";
			_labelDetails.text="Haerick the Hunter has left his guild due to low pay. If you could add him to your ranks, he would be very valuable in battles.";	
			break;
		case 6:
			_labelLocation.text="CITY";
			_labelDetails.text="My sources tell me they have spotted the thief who has been roaming the city. She's very efficient, would you like to have a talk with her to use her skills for a greater good?";	
			break;
		case 7:
			_labelLocation.text="MOUNTAIN";
			_labelDetails.text="To thank you, Malzahra extends his help if you should ever need it. He mentions that he will always be near his caves in the mountain.";	
			break;
		case 8:
			_labelLocation.text="CITY";
			_labelDetails.text="Jeanne's little vacation is over, and she sends a message that she will be around the city picking up new weapons if you would like to look for her.";	
			break;
		case 9:
			_labelLocation.text="MOUNTAIN";
			_labelDetails.text="Keeping her word, Katrine extends her help to you should you ever it. Her clan resides in the mountains.";	
			break;
		case 10:
			_labelLocation.text="FOREST";
			_labelDetails.text="Impressed with your strength and for keeping your word to not pursue him, Veizer states that it would be interesting to join you. It might be because he has settled down in the forest and feels rather bored.";	
			break;
		case 11:
			_labelLocation.text="CITY";
			_labelDetails.text="News has it that Gustav has elected a new captain in his place. He has set off in hopes to help strengthen the kingdom in other ways. Perhaps now would be a good time to look for him? He was last seen in the city.";	
			break;
		case 12:
			_labelLocation.text="FOREST";
			_labelDetails.text="There is much talk of a green-armored person who travels from place to place inquiring about gadgets and gizmos. He may seem strange, but he can hold really well in battles!";	
			break;
		}
	}

	// Initialization for under siege
	void InitUnderSiege() {

		// An empty strLocation shows an empty label.
		_labelLocation.text=strLocation.ToUpper();
	
	}

	void MouseSelection() {
		// Press and release are checked separately. The press only plays a sound, and the release
		// decides whether to close.
		if (Input.GetMouseButtonDown(0)) {
			SoundControl();
		}
		
		if (Input.GetMouseButtonUp(0)) {
			CheckTouchPost(Input.mousePosition);
		}
	}

	void CheckTouchPost(Vector3 touchPost) {
		// Casts from the main camera up to 1500 units. Only a hit named Exit or OK closes the
		// popup.
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);		
		
		
		if (Physics.Raycast (ray, out hit, 1500)) {

			if (hit.transform.name == "Exit" || hit.transform.name == "OK") {				
				CloseWindow();
			}
		}
	}
	
	void SoundControl() {
		// Uses the same ray test as CheckTouchPost, so the click sound plays only for a press on a
		// close button.
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);		
		
		
		if (Physics.Raycast (ray, out hit, 1500)) {			
			if (hit.transform.name == "Exit" || hit.transform.name == "OK") {					
				_soundManager.PlayClicked();
			} 	
			
		}

	}

	/// <summary>
	/// For unique character notices the details text is cleared before the popup closes. Only siege and dungeon notices tween
	/// the map toward their building.
	/// </summary>
	void CloseWindow() {
		if(notificationType==NotificationType.UniqueCharacter) { _labelDetails.text=string.Empty; }
		BaseManager<BlockInputControllerV2>.Instance.BackToNormal();

		switch (notificationType) {
		case NotificationType.UnderSiege:			
		case NotificationType.Dungeon:
			if(building!=null) {							
				// Hands the stored building to the map tween so the view moves to it.
				MapTweeningManager.GetInstance().AssignTweeniningObject(building);
				MapTweeningManager.GetInstance().TweeningFunction();						
			}
			break;		
		}		
		
		isInit=true;
		// Restores game time to normal speed before hiding.
		Time.timeScale = 1f;
		this.gameObject.SetActive(false);
	}
}
