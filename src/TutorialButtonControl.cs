/*
 * On press, ends the second level-up tutorial, but only while it is active.
 */
using UnityEngine;

public class TutorialButtonControl : MonoBehaviour {
	
	void OnPress(){
		if(TrainingManager.instance.isTutorialLvlUp2On){
			//End Tutorial Level Up2
			TrainingManager.instance.EndTutorialLevelUp2();
		}
	}
}
