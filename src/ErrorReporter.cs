/*
 * Collects every Unity log message into one text buffer, newest first. On an exception in the
 * editor it writes the buffer to log.txt in streaming assets; elsewhere it appends the version
 * text, posts the buffer to a report server and then quits. The version is read asynchronously
 * from version.txt at Start, so it stays empty for exceptions logged before that read ends.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;


public class ErrorReporter : MonoBehaviour 
{
	private string debugText = string.Empty;
	private string postURL = "http://bugreports.example/report/email_bug_report_android.php";
	private string versionNumber = string.Empty;
	
	void Start ()
	{
		StartCoroutine(SetVersionNumber());
		Application.RegisterLogCallback(CaptureLog);
    }
	
	public IEnumerator SendDebugToServer() 
	{
        // Posts only when the device is reachable through a local area network. Otherwise the
        // coroutine ends without sending, and the caller still quits.
        if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) 
		{
            WWWForm form = new WWWForm();
            form.AddField("debugDataVar", debugText);

            WWW www = new WWW(postURL, form);
            yield return www;
        }
    }
	
	void CaptureLog(string condition, string stacktrace, LogType type)
	{
		string seperator = "------------------------------------------------------------------------------\r\n";
		// Each entry is prepended with a separator line, the log type and the seconds since
		// startup, so the buffer grows with every message and is never trimmed.
		debugText = seperator + type.ToString()  + " " + Time.realtimeSinceStartup.ToString() + "\r\n" + condition + "\r\n" + stacktrace + debugText;

		if(type == LogType.Exception)
		{
			if(Application.isEditor)
			{
				StreamWriter textWriter = null; //writes the file
				// CreateText overwrites the file, so each exception rewrites the whole buffer.
				textWriter = File.CreateText(Application.streamingAssetsPath + "/log.txt");
				textWriter.Write(debugText);
				textWriter.Close();
			}
			else
			{
				debugText += "\r\n" + versionNumber;
				// Outside the editor any logged exception quits the app, once the report has been posted.
				StartCoroutine (SendDebugThenQuit());
			}
			

		}
	}
	
	private IEnumerator SendDebugThenQuit()
	{
		yield return StartCoroutine(SendDebugToServer());
		SomethingReallyBadHappened();
	}
	
	IEnumerator SetVersionNumber()
	{
		string filePath = string.Empty;
		
		filePath = Application.streamingAssetsPath + "/version.txt";
		
		WWW www = new WWW(filePath);
		
		yield return www;
		
		versionNumber = www.text;
	}
	
	void SomethingReallyBadHappened()
	{
		Application.Quit();
	}
}
