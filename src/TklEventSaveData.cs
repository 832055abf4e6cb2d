/*
 * Splits semicolon-joined settlement records into TklEventData entries and joins them back with a
 * trailing semicolon.
 */
using UnityEngine;
using System.Text;

[System.Serializable]
public class TklEventSaveData
{	
	public TklEventData[] tklEventDatas;

	public TklEventSaveData (string playerPrefsRawData)
	{
		string[] tklEvents = playerPrefsRawData.Split (';');
		// Each record ends with ";", so the last piece is empty. "a;b;" gives 3 pieces and 2
		// records, and an empty string gives none.
		tklEventDatas = new TklEventData[tklEvents.Length-1];
		for (int i = 0; i < tklEventDatas.Length; i++) {
			tklEventDatas[i] = new TklEventData (tklEvents[i]);
		}
		
	}

	public override string ToString ()
	{
		StringBuilder sb = new StringBuilder ();
		foreach (TklEventData tklEventData in tklEventDatas) {
			sb.Append (tklEventData.ToString ());
			sb.Append (";");
		}
		
		return sb.ToString ();
	}
}
