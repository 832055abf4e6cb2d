/*
 * Serializable record pairing a tutorial type with text-box position and size and a mark's type
 * and position.
 */
using UnityEngine;

[System.Serializable]
public class TutorialDetail{
	public TutorialType tutorialTypeEnum;
	public Vector3 tutorialTextBoxPost;
	public TutorialTextBoxSize tutorialTextBoxSizeEnum;
	public TutorialMarkType tutorialMarkTypeEnum;
	public TutorialMarkPosition tutorialMarkPositionEnum;
}
