// Stand-in for the Google Play OBB downloader plug-in (GooglePlayDownloader): there is no expansion storage.
public static class GooglePlayDownloader
{
	/// <summary>Null: no expansion storage is there.</summary>
	public static string GetExpansionFilePath()
	{
		return null;
	}

	/// <summary>Null: no main OBB file is there.</summary>
	public static string GetMainOBBPath(string expansionFilePath)
	{
		return null;
	}

	/// <summary>Does nothing: there is nothing to download to.</summary>
	public static void FetchOBB()
	{
	}
}
