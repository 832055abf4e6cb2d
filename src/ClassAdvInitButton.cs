using UnityEngine;
using System.Collections;

public class ClassAdvInitButton : ActiveGameObjectButton
{
	public ClassAdvController classAdvController;
    public TrainingManager trainingManager;

    /// <summary>
    /// The collider is switched off each time the button is enabled and comes back after about 30
    /// frames, so a tap carried over from the previous screen cannot trigger it. If it is already
    /// off, any earlier coroutine is stopped before a new one starts.
    /// </summary>
    private void OnEnable() {
        if (collider.enabled == false) {
            StopCoroutine("ActivateCollider");
        }
        collider.enabled = false;
        StartCoroutine("ActivateCollider");
    }

    private IEnumerator ActivateCollider() {
        int frameCount = 0;
        while (true) {
            frameCount++;
            if (frameCount > 30) {
                break;
            }
            yield return null;
        }
        collider.enabled = true;

    }

    /// <summary>
    /// The controller is populated before base.OnClick runs, so the panel has its data when it is
    /// shown.
    /// </summary>
    override protected void OnClick()
	{
		classAdvController.Populate(trainingManager.unitData);
		base.OnClick();

        if (BaseManager<CalendarManager>.Instance.isTutorialOn)
        {
            TutorialManager.GetInstance().EndTutorialForClassAdv();
        }
    }
}
