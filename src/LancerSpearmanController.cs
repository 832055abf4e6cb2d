/*
 * Disables its button at Start and listens to the calendar's day ticks. On each tick it compares
 * the date string with one fixed value and, on an exact match, stops listening. OnDestroy removes
 * the same handler.
 */
using UnityEngine;

public class LancerSpearmanController : MonoBehaviour {

	public enum State{
		Unavailable,
		Available,
	};
	protected State state;
	public int availableDuration=28;

	// Use this for initialization
	void Start () {
		SetState(State.Unavailable);
		BaseManager<CalendarManager>.Instance.OnDayPassed += new CalendarManager.OnDayPassedEvent(OnDayPassed);
	}

	void OnDestroy() {
		// Removal with a new delegate works because delegates compare equal by target and method.
		BaseManager<CalendarManager>.Instance.OnDayPassed -= new CalendarManager.OnDayPassedEvent(OnDayPassed);
	}

	void OnDayPassed(int days) {
		string compare=BaseManager<CalendarManager>.Instance.GetDate();
		if(compare.Equals("1982/6/1/1") ) {
			BaseManager<CalendarManager>.Instance.OnDayPassed -= new CalendarManager.OnDayPassedEvent(OnDayPassed);	
		}
	}

	void SetState(State state)
	{
		switch(state)
		{
		case State.Unavailable:
			GetComponent<UIButton>().isEnabled = false;
			break;
		case State.Available:
			GetComponent<UIButton>().isEnabled = true;
			break;
		}

		this.state = state;
	}
}
