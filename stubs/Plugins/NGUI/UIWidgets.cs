// Stand-in for the NGUI 2 plug-in: widgets, labels, sprites, textures, atlas, panel, root and anchor.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	Color mColor = Color.white;
	Transform mTrans;
	UIPanel mPanel;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; mColor = c; }
	}

	public Transform cachedTransform
	{
		get
		{
			if (mTrans == null) mTrans = transform;
			return mTrans;
		}
	}

	/// <summary>
	/// The UIPanel on this object or on the nearest parent that has one.
	/// </summary>
	public UIPanel panel
	{
		get
		{
			if (mPanel == null)
			{
				Transform t = cachedTransform;
				while (t != null && mPanel == null)
				{
					mPanel = t.GetComponent<UIPanel>();
					t = t.parent;
				}
			}
			return mPanel;
		}
	}

	/// <summary>
	/// No art is loaded, so the widget keeps the size its transform gives it.
	/// </summary>
	public virtual void MakePixelPerfect()
	{
	}

	/// <summary>
	/// Size of the widget in its own units before the transform's scale; a widget is centred on
	/// its transform. NGUIMath.CalculateWidgetCorners reads it.
	/// </summary>
	internal virtual Vector2 relativeSize
	{
		get { return new Vector2(1f, 1f); }
	}
}

public class UILabel : UIWidget
{
	string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value; }
	}

	/// <summary>
	/// Maximum width of a line in pixels; 0 means no wrapping.
	/// </summary>
	public int lineWidth;

	/// <summary>
	/// Without a font, each character counts as half the font size wide and each line as one font
	/// size high (the transform's scale is the font size). Lines longer than lineWidth wrap.
	/// </summary>
	internal override Vector2 relativeSize
	{
		get
		{
			const float charWidth = 0.5f;
			float maxWidth = 0f;
			if (lineWidth > 0 && cachedTransform.localScale.x > 0f)
				maxWidth = lineWidth / cachedTransform.localScale.x;

			float width = 0f;
			int lines = 0;
			foreach (string line in (mText ?? "").Split('\n'))
			{
				float w = line.Length * charWidth;
				if (maxWidth > 0f && w > maxWidth)
				{
					lines += (int)Math.Ceiling(w / maxWidth);
					w = maxWidth;
				}
				else
				{
					lines++;
				}
				if (w > width) width = w;
			}
			return new Vector2(width, lines);
		}
	}
}

public class UISprite : UIWidget
{
	public enum Type
	{
		Simple,
		Sliced,
	}

	Type mType = Type.Simple;

	public UIAtlas atlas;
	public string spriteName;
	public float fillAmount = 1f;

	public virtual Type type
	{
		get { return mType; }
		set { mType = value; }
	}
}

public class UISlicedSprite : UISprite
{
}

public class UIFilledSprite : UISprite
{
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
}

public class UIAtlas : MonoBehaviour
{
	Material mMaterial;

	/// <summary>
	/// An atlas with a replacement stands for that other atlas.
	/// </summary>
	public UIAtlas replacement;

	/// <summary>
	/// The names of the sprites the atlas holds (no art here, so the scene table lists them where
	/// a UISpriteAnimation needs its frames).
	/// </summary>
	public List<string> spriteNames = new List<string>();

	public Material spriteMaterial
	{
		get { return (replacement != null) ? replacement.spriteMaterial : mMaterial; }
		set { mMaterial = value; }
	}

	internal List<string> GetSpriteNames()
	{
		return (replacement != null) ? replacement.GetSpriteNames() : spriteNames;
	}
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public Vector4 clipRange;
	public bool widgetsAreStatic;

	/// <summary>
	/// Nothing is drawn, so there is no geometry to rebuild.
	/// </summary>
	public void Refresh()
	{
	}
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 768;
}

public class UIAnchor : MonoBehaviour
{
	/// <summary>
	/// The screen does not change size here, so anchoring moves nothing.
	/// </summary>
	protected void Update()
	{
	}
}
