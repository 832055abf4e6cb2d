/*
 * Writes a beta version string, built from two integer fields, into the UILabel on the same object
 * when the scene starts.
 */
using UnityEngine;

public class BetaVersionManager : MonoBehaviour
{
    private int iVersion = 1;
    private int iSubVersion;

	void Start ()
    {
        UILabel _labelVersion = this.transform.GetComponent<UILabel>();
        _labelVersion.text = "King's League Beta Version " + iVersion.ToString() + "." + iSubVersion.ToString();
	}
}
