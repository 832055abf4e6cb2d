/*
 * Switches the NGUI camera between mouse and touch input every frame. Any touch selects touch
 * mode, any mouse movement selects mouse mode, and about 0.1 s without mouse movement or mouse GUI
 * events falls back to touch mode.
 */
using UnityEngine;

public class CameraSetup : MonoBehaviour
{
	//--------------------
	// Constant
	//--------------------
	private const float TIME_TO_WAIT_FOR_MOUSE_MOVEMENT=0.1f;
	
	//--------------------
	// Members
	//--------------------
	private UICamera uiCamera;
	private Vector3 lastMousePosition;
	
	private float timeSinceLastMouseMovement;

	private void Awake ()
	{
		uiCamera = GetComponent<UICamera>();
		uiCamera.useTouch = false;
		uiCamera.useMouse = true;
		lastMousePosition = Input.mousePosition;
	}
	
	void Update ()
	{
		float mouseMovement = Vector3.Distance(lastMousePosition, Input.mousePosition);
		lastMousePosition = Input.mousePosition;
		
		if(Input.touchCount > 0)
		{
			if(!uiCamera.useTouch)
			{
				uiCamera.useTouch = true;
				uiCamera.useMouse = false;
			}
		}
		else if(mouseMovement > 0)
		{
			timeSinceLastMouseMovement = TIME_TO_WAIT_FOR_MOUSE_MOVEMENT;
			if(!uiCamera.useMouse)
			{
				uiCamera.useTouch = false;
				uiCamera.useMouse = true;
				uiCamera.StopHover();
			}
		}
		else
		{
			// The countdown is decremented only after this check, so it takes about 0.1 s of still
			// frames to go negative. StopHover clears any hover state left over from mouse mode.
			if(timeSinceLastMouseMovement < 0 && !uiCamera.useTouch)
			{
				uiCamera.useTouch = true;
				uiCamera.useMouse = false;
				uiCamera.StopHover();
			}
			
			timeSinceLastMouseMovement -= Time.deltaTime;
		}
	}
	
	private void OnGUI()
	{
		// Clicks and other mouse GUI events restart the countdown, so a mouse that clicks without
		// moving keeps mouse mode.
		if(Event.current.isMouse)
			timeSinceLastMouseMovement = TIME_TO_WAIT_FOR_MOUSE_MOVEMENT;
	}
}
