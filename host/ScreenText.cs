using System.IO;
using UnityEngine;

namespace Host
{
	// `show`: what the screen shows. The scene name, the music that plays, then each active label's text and each active sprite's name
	// under its object's path, in hierarchy order. A widget faded out to nothing (its alpha times its panels'
	// alpha) is not on the screen and is left out.
	public static class ScreenText
	{
		public static void Show(TextWriter o)
		{
			o.WriteLine("scene: " + Application.loadedLevelName);
			if (AudioController.DoesInstanceExist() && AudioController.GetCurrentMusic() != null)
				o.WriteLine("music: " + AudioController.GetCurrentMusic().audioID);
			foreach (GameObject root in EngineHost.Roots())
				Walk(root.transform, o);
		}

		static void Walk(Transform t, TextWriter o)
		{
			GameObject go = t.gameObject;
			if (!go.activeSelf) return;
			UIWidget[] widgets = go.GetComponents<UIWidget>();
			foreach (UIWidget w in widgets)
			{
				if (!w.enabled || Alpha(w) < 0.01f) continue;
				UILabel label = w as UILabel;
				UISprite sprite = w as UISprite;
				if (label != null) o.WriteLine(EngineHost.PathOf(go) + ": \"" + label.text + "\"" + Scroll(w));
				else if (sprite != null) o.WriteLine(EngineHost.PathOf(go) + " [sprite] " + sprite.spriteName + Scroll(w));
			}
			foreach (Transform child in t)
				Walk(child, o);
		}

		// A widget in a clipped (scrolling) panel: where it sits in the panel's view, " y=N".
		static string Scroll(UIWidget w)
		{
			float y = 0f;
			for (Transform p = w.transform; p != null; p = p.parent)
			{
				UIPanel panel = p.GetComponent<UIPanel>();
				if (panel != null && panel.clipRange.z > 0f && panel.clipRange.w > 0f)
					return " y=" + Mathf.RoundToInt(y);
				y += p.localPosition.y;
			}
			return "";
		}

		static float Alpha(UIWidget w)
		{
			float a = w.alpha;
			for (Transform p = w.transform; p != null; p = p.parent)
			{
				UIPanel panel = p.GetComponent<UIPanel>();
				if (panel != null) a *= panel.alpha;
			}
			return a;
		}
	}
}
