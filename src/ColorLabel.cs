/*
 * Edit-mode helper whose context-menu TestRun fills the sibling UILabel with a long digit string.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ColorLabel : MonoBehaviour
{
	public string fontName;

	[ContextMenu("TestRun")]
	void TestRun()
	{
		UILabel label = GetComponent<UILabel>();
		label.text = "999999999999999999999999999999999999999999";
	}
}
