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
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled && Alpha(label) >= 0.01f)
				o.WriteLine(EngineHost.PathOf(go) + ": \"" + label.text + "\"" + Scroll(label));
			UISprite sprite = go.GetComponent<UISprite>();
			if (sprite != null && sprite.enabled && Alpha(sprite) >= 0.01f)
				o.WriteLine(EngineHost.PathOf(go) + " [sprite] " + sprite.spriteName + Scroll(sprite));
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
					return " y=" + (int)System.Math.Round(y);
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
