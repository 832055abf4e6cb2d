/*
 * A flag thumbnail that acts as one option of a radio group among its siblings. Setting
 * CurrentState to Selected swaps the background and broadcasts Selected through the parent, which
 * makes every other button switch to NotSelected. Each state assignment then raises OnStateChanged
 * with this button's flag sprite name.
 */
using UnityEngine;

public class PlayerFlagButton : MonoBehaviour {

	public enum State
	{
		NotSelected,
		Selected
	}

	public UISprite background;
	public UISprite flagIcon;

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
			case State.Selected:

				background.spriteName = "ui_customize_flag_thumb_select";
				background.MakePixelPerfect();

				// Without DontRequireReceiver Unity reports an error only when nothing handles the
				// message; this button always does, returning early for itself.
				transform.parent.gameObject.BroadcastMessage("Selected", gameObject);
				break;	
			case State.NotSelected:

				background.spriteName = "ui_customize_flag_thumb_idle";
				background.MakePixelPerfect();

				break;
			}

			if (OnStateChanged != null) {

				OnStateChanged(_currentState, flagIcon.spriteName);
			}

		}
	}

	public delegate void OnStateChangedEvent (State state, string flagIconSpriteName);

	public event OnStateChangedEvent OnStateChanged;

	void OnDestroy()
	{
		OnStateChanged = null;
	}

	void Reset()
	{
		foreach (Transform child in transform)
		{
			if (child.name.StartsWith("Background"))
			{
				background = child.GetComponent<UISprite>();
				background.type = UISprite.Type.Sliced;
			}
			else if (child.name.StartsWith("FlagIcon"))
			{
				flagIcon = child.GetComponent<UISprite>();
			}
		}
	}

	public void Populate(int flagIndex)
	{
		// Sprite names run ui_customize_flag_flags_1, _2 and so on, matching what
		// FlagCustomizePanel parses back into a number.
		flagIcon.spriteName = GetFlagSpriteName(flagIndex);

		//Assigned 4 frame delay just to ensure sprite and flags adjustment distance look the same!
		BaseManager<CoroutineManager>.Instance.Init(delegate {

			background.MakePixelPerfect();
			flagIcon.MakePixelPerfect();

		}, 4);
	}

	string GetFlagSpriteName(int flagIndex)
	{
		string spriteName = "ui_customize_flag_flags_" + flagIndex.ToString();
		return spriteName;
	}

	void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			SoundManager.GetInstance().PlayClicked();
		}
	}

	public void OnClick()
	{
		// Clicking the already selected flag does nothing, so no extra event fires.
		if (CurrentState == State.NotSelected) {
			CurrentState = State.Selected;
		}
	}
	
	void Selected (GameObject go)
	{
		if (go == gameObject) {
			return;
		}
		
		CurrentState = State.NotSelected;
	}




}
