// Stand-in for the NGUI 2 plug-in: buttons, checkbox, slider, scroll bar, input field, grid and draggable panel.
using System;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	/// <summary>
	/// A button is enabled while its collider is, so a disabled one takes no taps.
	/// </summary>
	public bool isEnabled
	{
		get
		{
			Collider col = collider;
			return col != null && col.enabled;
		}
		set
		{
			Collider col = collider;
			if (col != null) col.enabled = value;
		}
	}
}

public class UIImageButton : MonoBehaviour
{
	/// <summary>
	/// The sprite that shows the button's state; the first UISprite in the children when not set.
	/// </summary>
	public UISprite target;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;

	public bool isEnabled
	{
		get
		{
			Collider col = collider;
			return col != null && col.enabled;
		}
		set
		{
			Collider col = collider;
			if (col != null) col.enabled = value;
			SetSprite(value ? normalSprite : disabledSprite);
		}
	}

	void Awake()
	{
		if (target == null) target = GetComponentInChildren<UISprite>();
	}

	void OnHover(bool isOver)
	{
		if (isEnabled) SetSprite(isOver ? hoverSprite : normalSprite);
	}

	void OnPress(bool pressed)
	{
		if (isEnabled) SetSprite(pressed ? pressedSprite : normalSprite);
	}

	void SetSprite(string spriteName)
	{
		if (target != null) target.spriteName = spriteName;
	}
}

public class UICheckbox : MonoBehaviour
{
	/// <summary>
	/// Checkboxes under the same root form a radio group: checking one unchecks the others.
	/// </summary>
	public Transform radioButtonRoot;

	bool mChecked;

	public bool isChecked
	{
		get { return mChecked; }
		set
		{
			mChecked = value;
			if (value && radioButtonRoot != null)
			{
				foreach (UICheckbox cb in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
				{
					if (cb != this) cb.mChecked = false;
				}
			}
		}
	}

	/// <summary>
	/// A tap toggles the box; a checked radio button stays checked.
	/// </summary>
	void OnClick()
	{
		if (radioButtonRoot == null || !mChecked) isChecked = !mChecked;
	}
}

public class UISlider : IgnoreTimeScale
{
	float mValue = 1f;

	public float sliderValue
	{
		get { return mValue; }
		set { mValue = Math.Max(0f, Math.Min(1f, value)); }
	}
}

public class UIScrollBar : MonoBehaviour
{
	float mValue;

	public float scrollValue
	{
		get { return mValue; }
		set { mValue = Math.Max(0f, Math.Min(1f, value)); }
	}
}

public class UIInput : MonoBehaviour
{
	static UIInput selected;
	string mText = "";

	void OnPress(bool pressed)
	{
		if (pressed) selected = this;
	}

	// The typed characters go to the input last pressed; a backspace takes one off.
	void Update()
	{
		if (selected != this) return;
		foreach (char c in Input.inputString)
			mText = c == '\b' ? mText.Substring(0, Math.Max(0, mText.Length - 1)) : mText + c;
	}

	public string text
	{
		get { return mText; }
		set { mText = value; }
	}
}

public class UIGrid : MonoBehaviour
{
	/// <summary>
	/// Cells in a line before the next line starts; 0 puts every cell in one line.
	/// </summary>
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	/// <summary>
	/// Set to lay the children out again on the next Update.
	/// </summary>
	public bool repositionNow;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	/// <summary>
	/// Puts the active children, in their order, into cells going right and down from the grid's
	/// origin; each keeps its own z.
	/// </summary>
	void Reposition()
	{
		Transform t = transform;
		int x = 0;
		int y = 0;
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			if (!child.gameObject.activeSelf) continue;

			float z = child.localPosition.z;
			child.localPosition = new Vector3(cellWidth * x, -cellHeight * y, z);

			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				y++;
			}
		}
	}
}

public class UIDraggablePanel : IgnoreTimeScale
{
}
