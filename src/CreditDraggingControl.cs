/*
 * Pauses the parent CreditManager's scrolling while held down and resumes it on release.
 */
using UnityEngine;

public class CreditDraggingControl : MonoBehaviour {

	CreditManager _creditManager;

	void Awake()
	{
		_creditManager = transform.parent.GetComponent<CreditManager>();
	}

	void OnPress(bool isTapDown)
	{
		if(isTapDown)
		{
			_creditManager.PauseTweening();
		}
		else
		{
			_creditManager.ResumeTweening();
		}
	}
}
