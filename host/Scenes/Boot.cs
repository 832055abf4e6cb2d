using UnityEngine;

namespace Host
{
	// The boot scene: DownloadObbExample alone; it makes the kept ErrorReporter and loads InitInit.
	public static class BootScene
	{
		public static void Build()
		{
			Host.Build.Make("DownloadObb").AddComponent<DownloadObbExample>();
		}
	}
}
