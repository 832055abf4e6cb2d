/*
 * Loads version.txt from streaming assets and shows the part before the first dash as the version.
 * A double click toggles between that short form and the full text.
 */
using UnityEngine;
using System.Collections;

public class DisplayVersionNumber : MonoBehaviour
{
	public UILabel versionText;

	private string oriText = string.Empty;
	
	private bool showLong;
	
	private string shortVersion;
	
	private void Reset()
	{
		versionText = GetComponent<UILabel>();
	}
	
	IEnumerator Start()
	{
		string filePath = string.Empty;
		
		filePath = Application.streamingAssetsPath + "/version.txt";
		
		WWW www = new WWW(filePath);
		
		yield return www;
		
		oriText = www.text;
		
		int firstDashLoc = oriText.IndexOf('-');
		// Without a dash the whole text becomes the short version. With the text 2.1-beta, the
		// label reads VERSION 2.1.
		if(firstDashLoc < 0)
		{
			firstDashLoc = oriText.Length;
		}
		shortVersion = oriText.Substring(0,firstDashLoc);
		versionText.text = "VERSION " + shortVersion;
		
		www.Dispose();
		www = null;
		
		Resources.UnloadUnusedAssets();
	}
	
	private void OnDoubleClick()
	{
		// Before the load in Start completes, the long form is empty and the short form is unset.
		showLong = !showLong;
		
		if(showLong)
		{
			versionText.text = "VERSION " + oriText;
		}
		else
		{
			versionText.text = "VERSION " + shortVersion;
		}
	}
}
