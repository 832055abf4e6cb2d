// Stand-in for the NGUI 2 plug-in: the UI camera that turns the pointer into OnPress, OnClick, OnDrag and OnHover.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		/// <summary>
		/// The object under the pointer.
		/// </summary>
		public GameObject current;

		/// <summary>
		/// The object that got OnPress(true); clearing it cancels the release and the click.
		/// </summary>
		public GameObject pressed;
	}

	static List<UICamera> mList = new List<UICamera>();
	static int mLastFrame = -1;
	static GameObject mHover;
	static Vector3 mLastPos;
	static GameObject mLastClicked;
	static float mLastClickTime;

	/// <summary>
	/// The pointer (the mouse, or a touch, which the device reports through the same calls).
	/// </summary>
	public static MouseOrTouch currentTouch = new MouseOrTouch();

	public bool useMouse = true;
	public bool useTouch = true;

	Camera mCam;

	/// <summary>
	/// The camera of the first UICamera.
	/// </summary>
	public static Camera mainCamera
	{
		get { return (mList.Count > 0) ? mList[0].cachedCamera : null; }
	}

	Camera cachedCamera
	{
		get
		{
			if (mCam == null) mCam = GetComponent<Camera>();
			return mCam;
		}
	}

	void Awake()
	{
		mList.Add(this);
	}

	void OnDestroy()
	{
		mList.Remove(this);
	}

	/// <summary>
	/// Sends OnHover(false) to the hovered object and forgets it.
	/// </summary>
	public void StopHover()
	{
		if (mHover != null)
		{
			Notify(mHover, "OnHover", false);
			mHover = null;
		}
	}

	void Update()
	{
		if (!useMouse && !useTouch) return;

		// Only one UICamera handles the pointer in a frame.
		if (mLastFrame == Time.frameCount) return;
		mLastFrame = Time.frameCount;

		bool down = Input.GetMouseButtonDown(0);
		bool held = Input.GetMouseButton(0);
		bool up = Input.GetMouseButtonUp(0);
		GameObject hit = Raycast();

		// Only a mouse hovers.
		if (useMouse && hit != mHover)
		{
			if (mHover != null) Notify(mHover, "OnHover", false);
			mHover = hit;
			if (mHover != null) Notify(mHover, "OnHover", true);
		}

		if (down)
		{
			currentTouch.current = hit;
			currentTouch.pressed = hit;
			mLastPos = Input.mousePosition;
			if (hit != null) Notify(hit, "OnPress", true);
		}
		else if (held)
		{
			currentTouch.current = hit;
			Vector3 pos = Input.mousePosition;
			Vector2 delta = pos - mLastPos;
			mLastPos = pos;
			if (currentTouch.pressed != null && (delta.x != 0f || delta.y != 0f))
				Notify(currentTouch.pressed, "OnDrag", delta);
		}

		if (up)
		{
			currentTouch.current = hit;
			GameObject pressed = currentTouch.pressed;
			currentTouch.pressed = null;
			if (pressed != null)
			{
				Notify(pressed, "OnPress", false);
				if (pressed == hit)
				{
					Notify(pressed, "OnClick", null);
					// A second click on the same object within a quarter second is a double click.
					float now = Time.realtimeSinceStartup;
					if (mLastClicked == pressed && now - mLastClickTime < 0.25f) Notify(pressed, "OnDoubleClick", null);
					mLastClicked = pressed;
					mLastClickTime = now;
				}
			}
		}
	}

	GameObject Raycast()
	{
		Camera cam = cachedCamera;
		if (cam == null) return null;
		RaycastHit hit;
		if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit))
			return hit.collider.gameObject;
		return null;
	}

	static void Notify(GameObject go, string funcName, object obj)
	{
		go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}
}
