/*
 * Drives one class-upgrade toggle button. It keeps one of five states, and SetState turns that
 * state into the checkbox flag, collider, icon sprite, tint, background sprite and an optional
 * ping-pong colour pulse. Selecting a button pushes every other button under the same checkbox
 * radio root into NOT_SELECTED, and each of those pulses unless the first other button it finds is
 * SELECTED. A click moves the state, sets a matching state on the UpgradeClassButton under the
 * parent, stores this button in the static selectedRadioButton and raises OnSelected. The upgrade
 * type is built lazily from the grandparent, parent and own object names.
 */
using System.Text;
using UnityEngine;

public class UpgradeClassRadioButton : MonoBehaviour
{
	public enum UpgradeClassState
	{
		AVAILABLE,
		NOT_AVAILABLE,
		HOVER,
		SELECTED,
		NOT_SELECTED
	}

	/// <summary>
	/// Shared by all instances and set on every click to the clicked button; the right panel reads
	/// it to find which skill to show.
	/// </summary>
	public static UpgradeClassRadioButton selectedRadioButton;

	/// <summary>
	/// NONE means the type has not been built yet; the upgradeType getter fills it on first read.
	/// </summary>
	private UpgradeClassManager.ClassUpgrade _upgradeType = UpgradeClassManager.ClassUpgrade.NONE;

	private bool _isSelected;

	private bool _isEnabled;

	private UISprite _background;

	private UISprite _checkMark;

	private SoundManager _soundManager = SoundManager.GetInstance();

	private UpgradeClassState state = UpgradeClassState.NOT_AVAILABLE;

	/// <summary>
	/// Target of the background pulse; tweenFromColor is put back when the pulse stops.
	/// </summary>
	private Color tweenToColor = new Color(0.8627451f, 0.7176471f, 1f, 1f);

	private Color tweenFromColor = new Color(1f, 1f, 1f, 1f);

	public delegate void OnSelectedEvent(GameObject go);

	public event OnSelectedEvent OnSelected;

	public UpgradeClassManager.ClassUpgrade upgradeType
	{
		get
		{
			if (_upgradeType == UpgradeClassManager.ClassUpgrade.NONE)
			{
				// Example: an object named "abcX" under parent "P" under grandparent "G" gives
				// "G_P_X". Remove(0, 3) drops the first three characters of the own name, so that
				// name must be at least three characters long.
				string value = base.transform.parent.transform.parent.name + "_" + base.transform.parent.name + "_" + base.name.Remove(0, 3);
				// Parsing ignores case and throws if no ClassUpgrade member has that name; the
				// result is cached, so the names are read only once.
				_upgradeType = (UpgradeClassManager.ClassUpgrade)(int)System.Enum.Parse(typeof(UpgradeClassManager.ClassUpgrade), value, true);
			}
			return _upgradeType;
		}
	}

	public bool isEnabled
	{
		get
		{
			return _isEnabled;
		}
		set
		{
			_isEnabled = value;
			// The collider is switched with the flag, so a disabled button has no collider to be
			// hit.
			GetComponent<Collider>().enabled = value;
		}
	}

	public bool IsSelected
	{
		get
		{
			return _isSelected;
		}
		set
		{
			// A name containing "B" selects the bottom sprite set, the same rule
			// GetBackgroundSpriteName uses.
			string text = "anch_top_bg";
			if (base.name.Contains("B"))
			{
				text = text.Replace("top", "bot");
			}
			if (value)
			{
				// A NOT_SELECTED button keeps its idle background when highlighted; deselecting
				// redraws the background from the stored state.
				if (state != UpgradeClassState.NOT_SELECTED)
				{
					background.spriteName = text + "_on";
				}
			}
			else
			{
				SetState(state);
			}
			_isSelected = value;
		}
	}

	/// <summary>
	/// Found on first use. GetIconSprite returns the last child whose name contains the keyword, or
	/// null if none does.
	/// </summary>
	private UISprite background
	{
		get
		{
			if (_background == null)
			{
				_background = GetIconSprite("Background");
			}
			return _background;
		}
	}

	private UISprite checkMark
	{
		get
		{
			if (_checkMark == null)
			{
				_checkMark = GetIconSprite("Checkmark");
			}
			return _checkMark;
		}
	}

	private void OnDestroy()
	{
		// Clears every subscriber when the button is destroyed.
		this.OnSelected = null;
	}

	private void Awake()
	{
        // Every button starts NOT_AVAILABLE. SetState also looks up skill data for upgradeType, so
        // the object names must already parse here.
        SetState(UpgradeClassState.NOT_AVAILABLE);
    }

	private string GetStateString(UpgradeClassState state)
	{
		// Every state maps to the same "_o" suffix, so the icon sprite is always the skill's icon
		// name plus "_o".
		string text = string.Empty;
		switch (state)
		{
		case UpgradeClassState.NOT_AVAILABLE:
		case UpgradeClassState.AVAILABLE:
		case UpgradeClassState.HOVER:
		case UpgradeClassState.SELECTED:
		case UpgradeClassState.NOT_SELECTED:
			text = "_o";
			break;
		}
		return text;
	}

	public void SetState(UpgradeClassState state)
	{
		// The new state is stored before the loops below, so siblings that call GetState on this
		// button already see it.
		this.state = state;
		Transform transform = null;
		UICheckbox component = GetComponent<UICheckbox>();
		switch (state)
		{
		case UpgradeClassState.NOT_AVAILABLE:
			component.isChecked = false;
			isEnabled = true;
			checkMark.alpha = 1f;
			StopTweening();
			break;
		case UpgradeClassState.AVAILABLE:
			component.isChecked = false;
			isEnabled = true;
			checkMark.alpha = 1f;
			StopTweening();
			break;
		// HOVER changes only the stored state and the sprites set after the switch.
		case UpgradeClassState.HOVER:
			break;
		case UpgradeClassState.SELECTED:
			component.isChecked = true;
			checkMark.alpha = 1f;
			isEnabled = true;
			// radioButtonRoot bounds the group; every other UpgradeClassRadioButton under it goes
			// to NOT_SELECTED.
			transform = component.radioButtonRoot;
			UpgradeClassRadioButton[] componentsInChildren = transform.GetComponentsInChildren<UpgradeClassRadioButton>();
			foreach (UpgradeClassRadioButton upgradeClassRadioButton in componentsInChildren)
			{
				if (upgradeClassRadioButton != this)
				{
					upgradeClassRadioButton.SetState(UpgradeClassState.NOT_SELECTED);
				}
			}
			StopTweening();
			break;
		case UpgradeClassState.NOT_SELECTED:
		{
			transform = component.radioButtonRoot;
			componentsInChildren = transform.GetComponentsInChildren<UpgradeClassRadioButton>();
			foreach (UpgradeClassRadioButton upgradeClassRadioButton2 in componentsInChildren)
			{
				if (upgradeClassRadioButton2 != this)
				{
					// Only the first other button is checked, because the break ends the loop: the
					// pulse stops if that button is SELECTED, otherwise this button pulses.
					if (upgradeClassRadioButton2.GetState() == UpgradeClassState.SELECTED)
					{
						StopTweening();
					}
					else
					{
						TweenColorPingPong();
					}
					break;
				}
			}
			component.isChecked = false;
			isEnabled = true;
			checkMark.alpha = 1f;
			break;
		}
		}
		// Icon, tint and background are rebuilt for every state, HOVER included.
		checkMark.spriteName = UpgradeClassManager.GetInstance().GetUpgradeClassSkillData(upgradeType).iconSpriteName + GetStateString(state);
		checkMark.color = UpgradeClassManager.GetInstance().GetStateColor(state);
		background.spriteName = GetBackgroundSpriteName(state);
		// Resizes the background to fit the sprite just assigned.
		background.MakePixelPerfect();
	}

	private void StopTweening()
	{
		// The tween component exists only after TweenColorPingPong has run once; before that there
		// is nothing to stop.
		TweenColor component = background.gameObject.GetComponent<TweenColor>();
		if (!(component == null))
		{
			((Behaviour)component).enabled = false;
			background.color = tweenFromColor;
		}
	}

	private void TweenColorPingPong()
	{
		TweenColor tweenColor = background.gameObject.GetComponent<TweenColor>();
		if (tweenColor == null)
		{
			// On first use, Begin adds the tween and starts it (0.5 s towards tweenToColor); later
			// calls reuse the same component.
			tweenColor = TweenColor.Begin(background.gameObject, 0.5f, tweenToColor);
		}
		// PingPong keeps the colour cycling back and forth until StopTweening disables the tween.
		tweenColor.style = UITweener.Style.PingPong;
		tweenColor.Play(true);
	}

	/// <summary>
	/// Example: a button whose name contains "B", in SELECTED state, gets "anch_bot_bg_selected".
	/// AVAILABLE and NOT_SELECTED share the "_idle" sprite.
	/// </summary>
	private string GetBackgroundSpriteName(UpgradeClassState state)
	{
		StringBuilder stringBuilder = new StringBuilder();
		if (base.name.Contains("B"))
		{
			stringBuilder.Append("anch_bot_bg");
		}
		else
		{
			stringBuilder.Append("anch_top_bg");
		}
		switch (state)
		{
		case UpgradeClassState.NOT_AVAILABLE:
			stringBuilder.Append("_unav");
			break;
		case UpgradeClassState.AVAILABLE:
			stringBuilder.Append("_idle");
			break;
		case UpgradeClassState.HOVER:
			stringBuilder.Append("_on");
			break;
		case UpgradeClassState.SELECTED:
			stringBuilder.Append("_selected");
			break;
		case UpgradeClassState.NOT_SELECTED:
			stringBuilder.Append("_idle");
			break;
		}
		return stringBuilder.ToString();
	}

	private UISprite GetIconSprite(string keyword)
	{
		UISprite uISprite = null;
		// There is no break, so when several children match, the last match wins.
		for (int i = 0; i < base.transform.childCount; i++)
		{
			if (base.transform.GetChild(i).name.Contains(keyword))
			{
				uISprite = base.transform.GetChild(i).GetComponent<UISprite>();
			}
		}
		return uISprite;
	}

	protected void OnPress(bool isTrue)
	{
		if (isTrue)
		{
			// The click sound plays only on press-down, in every state including NOT_AVAILABLE.
			_soundManager.PlayClicked();
		}
	}

	private void OnClick()
	{
		// Example: clicking an AVAILABLE button selects it, deselects the rest of its group and
		// marks the parent's UpgradeClassButton UPGRADED. Clicking it again sets that button to
		// DEACTIVATE and returns to NOT_SELECTED.
		switch (state)
		{
		case UpgradeClassState.AVAILABLE:
		case UpgradeClassState.NOT_SELECTED:
			SetState(UpgradeClassState.SELECTED);
			base.transform.parent.GetComponentInChildren<UpgradeClassButton>().SetState(UpgradeClassButton.UpgradeClassButtonState.UPGRADED, true);
			break;
		case UpgradeClassState.SELECTED:
			base.transform.parent.GetComponentInChildren<UpgradeClassButton>().SetState(UpgradeClassButton.UpgradeClassButtonState.DEACTIVATE, true);
			SetState(UpgradeClassState.NOT_SELECTED);
			break;
		case UpgradeClassState.NOT_AVAILABLE:
			// For an unavailable button, the check is undone and the button is redrawn with its
			// state unchanged.
			GetComponent<UICheckbox>().isChecked = false;
			SetState(UpgradeClassState.NOT_AVAILABLE);
			break;
		}
		// This runs for every state, so even an unavailable button becomes selectedRadioButton and
		// raises OnSelected.
		selectedRadioButton = this;
		// This runs after the state change, so a button that just moved to NOT_SELECTED keeps its
		// idle background.
		IsSelected = true;
		if (this.OnSelected != null)
		{
			this.OnSelected(base.gameObject);
		}
	}

	public UpgradeClassState GetState()
	{
		return state;
	}

	public UISprite GetCheckMark()
	{
		return checkMark;
	}
}
