/*
 * Opens a configured panel when this NGUI button is clicked by queuing activeGameObject with
 * PanelManager, together with blockLayer. On press it plays a click sound if a panel is assigned
 * and a locked sound if not. Clicks under a parent named Setting or Upgrade, or on an object named
 * ClassDatabase, also end the matching tutorial step while CalendarManager reports the tutorial as
 * on. Every click ends by raising OnClickButton. The static panelList is shared with ClosePopup,
 * which pushes closed panels onto it and reactivates them later.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActiveGameObjectButton : MonoBehaviour
{
	public GameObject activeGameObject;
	public bool pauseGameAsWell;
	public BlockLayer blockLayer;
	
	private SoundManager _soundManager = SoundManager.GetInstance();
	
	/// <summary>
	/// Shared by every instance and written by ClosePopup, which sets it to null once it empties,
	/// so readers must check for null.
	/// </summary>
	static public List<GameObject> panelList = new List<GameObject>();
	public delegate void OnClickButtonEvent(GameObject go);
	public event OnClickButtonEvent OnClickButton;

	void OnDestroy()
	{
		OnClickButton = null;
	}
	
	private Transform thisTransform;
	
	void Awake()
	{
		thisTransform = transform;
	}
	
	GameObject thisGO;
	void OnDrag()
	{
		if(thisGO == null)
		{
			thisGO = gameObject;
		}
		
		// UICamera.currentTouch.current is the object now under the touch, so clearing pressed
		// once the finger drags off this button means releasing elsewhere does not send OnClick
		// here.
		if(UICamera.currentTouch.current != thisGO)
		{
			UICamera.currentTouch.pressed = null;
		}
	}
	
	protected void OnPress(bool isTrue)
	{
		if(isTrue)
		{	
			if(activeGameObject)
			{	
				_soundManager.PlayClicked();
			}
			else if(gameObject.name != "ClassAdv")
			{
				_soundManager.PlayLocked();
			}
		}
	}
	
	protected virtual void OnClick()
	{
		if(activeGameObject)
		{
			if(thisTransform.parent.name == "Setting")
			{
				if( BaseManager<CalendarManager>.Instance.isTutorialOn )
				{
					TutorialManager.GetInstance().EndTutorialForGameSpeed();
				}
				
				BaseManager<PanelManager>.Instance.AddToPanelQueue(activeGameObject, blockLayer);
			}
			else if(thisTransform.parent.name == "Upgrade")
			{
				if( BaseManager<CalendarManager>.Instance.isTutorialOn )
				{
					switch( TutorialManager.GetInstance().tutorialType )
					{
					case TutorialType.Upgrade:
						{
							TutorialManager.GetInstance().EndTutorialForUpFacilities();
							
							BaseManager<PanelManager>.Instance.AddToPanelQueue(activeGameObject, blockLayer);
						}
						break;
					// In the unit-upgrade tutorial no panel is queued; 10 is passed to
					// UpdateKurestal before the step ends.
					case TutorialType.UnitUpgrades:
						{
							GoldManager.instance.UpdateKurestal(10);
							TutorialManager.GetInstance().EndTutorialForUpClass();
						}
						break;
					}
				}
				else
				{
					BaseManager<PanelManager>.Instance.AddToPanelQueue(activeGameObject, blockLayer);
				}
			}
			else if(gameObject.name == "ClassDatabase")
			{
				if( BaseManager<CalendarManager>.Instance.isTutorialOn )
				{
					TutorialManager.GetInstance().EndTutorialForClassDB();
				}
				
				BaseManager<PanelManager>.Instance.AddToPanelQueue(activeGameObject, blockLayer);
			}
			else
			{
				BaseManager<PanelManager>.Instance.AddToPanelQueue(activeGameObject, blockLayer);
			}
		}
		
		// Raised even when activeGameObject is unassigned, so listeners also see clicks on locked
		// buttons.
		if(OnClickButton != null)
		{
			OnClickButton(gameObject);
		}
	}
}
