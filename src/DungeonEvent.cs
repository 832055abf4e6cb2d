/*
 * One selectable room button on the dungeon level chooser. Populate stores the DungeonInfo and
 * must come before setting CurrentState, which builds room sprite names from it and sets
 * clickability and overlays. Selection is exclusive among the children of root: setting IsSelected
 * broadcasts Selected to them, every other room deselects itself, and the owner hears
 * OnSelectButton or OnDeSelect.
 */
using UnityEngine;

public class DungeonEvent : MonoBehaviour
{
	public enum State
	{
		NotAvailable,
		Available,
		Explored
	}

	public UISprite roomState;
	public UISprite arrow;
	public UISprite checkMark;
	public UISprite roomSprite;
	public GameObject root;
	public int index = -1;

	DungeonInfo dungeonInfo;

	bool _isSelected;

	public delegate void OnSelectButtonEvent (DungeonInfo dungeonInfo, int index, DungeonEvent dungeonEvent);
	
	public event OnSelectButtonEvent OnSelectButton;
	
	public bool IsSelected
	{
		get
		{
			return _isSelected;
		}
		
		set
		{
			_isSelected = value;
			
			if (_isSelected)
			{
				// Broadcast before the sprites change and the event fires; this room receives it
				// too but ignores it in Selected.
				root.BroadcastMessage("Selected", gameObject, SendMessageOptions.DontRequireReceiver);
				
				arrow.spriteName = "ui_dungeon_staging_levelchoose_arrow_active";
				checkMark.spriteName = "ui_dungeon_staging_levelchoose_" + GetRoomNumber() + "selection_active";
				
				if (OnSelectButton != null) {
					OnSelectButton(dungeonInfo, index, this);
				}
			}
			else
			{
				// Deselecting through this setter raises OnDeSelect, whereas the Explored and
				// NotAvailable states reset the same sprites without raising it.
				DeSelectDungeonEvent();
				
				if (OnDeSelect != null) {
					OnDeSelect();
				}
			}
		}		
	}

	public delegate void OnDeSelectEvent();
	
	public event OnDeSelectEvent OnDeSelect;
	
	void OnDestroy()
	{
		OnDeSelect = null;
		OnSelectButton = null;
	}

	void DeSelectDungeonEvent()
	{
		arrow.spriteName = "ui_dungeon_staging_levelchoose_arrow_idle";
		checkMark.spriteName = "ui_dungeon_staging_levelchoose_" + GetRoomNumber() + "selection_idle";
	}

	int GetRoomNumber()
	{
		// Lets the check-mark name be built before Populate, falling back to room number 0.
		if (dungeonInfo == null) {
			return 0;
		}

		return dungeonInfo.roomNumber;
	}

	State _currentState;

	public State CurrentState
	{
		get
		{
			return _currentState;
		}
		
		set
		{
			_currentState = value;
			
			switch (_currentState)
			{
			case State.Available:
				
				collider.enabled = true;
				
				roomSprite.spriteName = GetSpriteName(dungeonInfo, index)	+ "_u";
				roomSprite.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.White);

				// The boss marker appears on the room whose index equals the dungeon's roomNumber.
				if (dungeonInfo.roomNumber == index)
				{
					roomState.enabled = true;
					roomState.spriteName = "ui_dungeon_staging_levelchoose_bossicon_small";

					roomState.cachedTransform.localPosition = 
						new Vector3(roomSprite.cachedTransform.localScale.x * 0.5f, -30f, 0f);
				}
				else
				{
					roomState.enabled = false;
				}
				
				break;
				
			case State.Explored:
				
				collider.enabled = false;

				roomSprite.spriteName = GetSpriteName(dungeonInfo, index) + "_i";
				roomSprite.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.White);

				roomState.enabled = true;
				roomState.spriteName = "ui_dungeon_staging_levelchoose_explored";

				roomState.cachedTransform.localPosition = 
					new Vector3(roomSprite.cachedTransform.localScale.x * 0.5f, -30f, 0f);

				DeSelectDungeonEvent();
				
				break;
				
			// Locked rooms stay clickable but are drawn in the locked colour with no state marker.
			case State.NotAvailable:
				
				collider.enabled = true;

				roomSprite.spriteName = GetSpriteName(dungeonInfo, index) + "_u";
				roomSprite.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.LockedDarkGreyText);

				roomState.enabled = false;

				DeSelectDungeonEvent();
				
				break;
				
			}
		}
	}

	void Reset()
	{
		// Editor Reset wires children by name: Arrow, Graphic as the check mark, and RoomSprite;
		// roomState is not set here, and root becomes the parent.
		UISprite[] sprites = GetComponentsInChildren<UISprite>();

		foreach (UISprite sprite in sprites)
		{
			if (sprite.name == "Arrow"){
				arrow = sprite;
			}

			if (sprite.name == "Graphic"){
				checkMark = sprite;
			}

			if (sprite.name == "RoomSprite") {
				roomSprite = sprite;
			}
		}

		root = transform.parent.gameObject;
	}

	void OnClick()
	{
		IsSelected = true;
	}

	void OnEnable()
	{
		BaseManager<CoroutineManager>.Instance.Init(delegate {

			roomState.MakePixelPerfect();
			checkMark.MakePixelPerfect();
			arrow.MakePixelPerfect();
			roomSprite.MakePixelPerfect();

			// Clearing widgetsAreStatic lets the panel pick up the resized widgets; it is set back
			// after a further 0.1.
			if (roomSprite.panel != null)
			{
				roomSprite.panel.widgetsAreStatic = false;
				
				BaseManager<CoroutineManager>.Instance.Init(delegate {
					roomSprite.panel.widgetsAreStatic = true;
				}, 0.1f);
			}

		}, 1);
	}

	void Selected (GameObject go)
	{
		if (go == gameObject) {
			return;
		}
		
		IsSelected = false;
	}

	public void Populate(DungeonInfo dungeonInfo)
	{
		this.dungeonInfo = dungeonInfo;
	}

	/// <summary>
	/// For example map type int 2 and index 3 give ui_dungeon_staging_levelchoose_bg_dun2_03, and
	/// callers append _u or _i.
	/// </summary>
	string GetSpriteName(DungeonInfo dungeonInfo, int index) 
	{
		int mapTypeInt = BaseManager<DungeonHelper>.Instance.GetMapTypeInt(dungeonInfo.mapType);
		string mapTypeIntString = mapTypeInt.ToString();
		return "ui_dungeon_staging_levelchoose_bg_dun" + mapTypeIntString + "_" + index.ToString("00");
	}

}
