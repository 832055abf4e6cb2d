using UnityEngine;

namespace Host
{
	// InitInit: the logo screen. InitLevel fades the logos and loads StartMenu; InitMusic makes the audio
	// controller; the Google Play and Game Center managers are made here.
	public static class InitInitScene
	{
		public static void Build()
		{
			GameObject root = Host.Build.UIRoot();
			GameObject panel = Host.Build.Make("Panel", root);
			panel.AddComponent<UIPanel>();

			UISprite background = Host.Build.Sprite("Background", panel);
			background.color = Color.black;
			UISprite publisher = Host.Build.Sprite("PublisherLogo", panel);
			publisher.alpha = 0f;
			UISprite studio = Host.Build.Sprite("StudioLogo", panel);
			studio.alpha = 0f;

			InitLevel init = Host.Build.Make("InitLevel").AddComponent<InitLevel>();
			init.loadLevelName = "StartMenu";
			init.publisherLogo = publisher;
			init.studioLogo = studio;
			init.background = background;

			InitMusic music = Host.Build.Make("InitMusic").AddComponent<InitMusic>();
			music.audioController = Host.Build.AudioControllerAsset();

			Host.Build.Make("InitGooglePlayManager").AddComponent<InitGooglePlayManager>();
			Host.Build.Make("InitGameCenterManager").AddComponent<InitGameCenterManager>();
		}
	}
}
