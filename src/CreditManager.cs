/*
 * Loops a credits roll upward. OnEnable saves the parent panel's clip range and puts the roll at
 * fInitY. Update then raises it fIncrement units per second until fFinalY, and Init restarts it. A
 * drag on the parent panel is folded into the roll's own position.
 */
using UnityEngine;

public class CreditManager : MonoBehaviour {

	/// <summary>
	/// From -725 to 765 at 60 units per second, one pass takes 1490 / 60, about 24.8 seconds.
	/// </summary>
	float fInitY = -725f;
	float fFinalY = 765f;
	float fIncrement = 60f;

	Transform _transform;
	Transform dragPanel;
	Vector4 clipRangeReset;

	public bool bBegin;


	// Use this for initialization
	void OnEnable() {
		_transform = transform;
		dragPanel = _transform.parent;
		clipRangeReset = dragPanel.GetComponent<UIPanel>().clipRange;
		Init();
	}

	void Init()
	{
		// deltaTime is scaled by timeScale, so the roll only moves while timeScale is above zero.
		Time.timeScale = 1;
		_transform.localPosition = new Vector3(_transform.localPosition.x, fInitY, _transform.localPosition.z);
		bBegin = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		if( bBegin )
		{
			if( _transform.localPosition.y < fFinalY )
			{
				// A nonzero panel y means it was dragged. For example, with panel y 40 the roll
				// moves from 100 to 140, and the panel goes back to 0 with its saved clip.
				if( dragPanel.localPosition.y != 0 )
				{
					_transform.localPosition = new Vector3(_transform.localPosition.x, _transform.localPosition.y +  dragPanel.localPosition.y, _transform.localPosition.z);
					dragPanel.localPosition = new Vector3(dragPanel.localPosition.x, 0, dragPanel.localPosition.z);
					dragPanel.GetComponent<UIPanel>().clipRange = clipRangeReset;
				}

				// Only y climbs; x and z stay where they are.
				_transform.localPosition += new Vector3(0, fIncrement, 0) * Time.deltaTime;
			}
			else
			{
				// Restarts from the bottom; Init sets bBegin true again, so the loop never ends by
				// itself.
				bBegin = false;
				Init();
			}
		}
	}

	public void PauseTweening()
	{
		bBegin = false;
	}
	
	public void ResumeTweening()
	{
		bBegin = true;
	}
}
