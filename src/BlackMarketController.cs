/*
 * Controls whether this object's UIButton is enabled on a repeating day schedule. It listens to
 * every TklEvent until a state change finds at least one captured city. From then on it stops
 * listening to them and counts the days reported by CalendarManager instead. After `interval` days
 * the button turns on for `availableDuration` days, then turns off again. The counters and the
 * state are static, so every instance shares one schedule.
 */
using UnityEngine;

public class BlackMarketController : MonoBehaviour
{
    public int availableDuration = 14;
    public int interval = 28;

    /// <summary>
    /// The counters and the state are static, so they are shared by every instance and kept when
    /// the scene reloads.
    /// </summary>
    private static int currentDuration = 0;
    private static int currentInterval = 0;

    private static State state;

    private TklEvent[] tklEvents;

    void Start()
    {
        // The shared state may already be Available from an earlier instance; otherwise the enum
        // default, Unavailable, leaves the button disabled.
        GetComponent<UIButton>().isEnabled = state == State.Available;

        tklEvents = FindObjectsOfType(typeof(TklEvent)) as TklEvent[];

        foreach(TklEvent tklEvent in tklEvents)
        {
            tklEvent.OnStateChange += OnStateChange;
        }

        // Checked once at start as well, so the day counting can begin at once if a city was
        // captured before this object existed.
        UpdateBlackMarketController();
    }

    void OnDestroy()
    {
        if (tklEvents != null)
        {
            foreach (TklEvent tklEvent in tklEvents)
            {
                tklEvent.OnStateChange -= OnStateChange;
            }
        }
    }

    void OnStateChange(GameObject sourceGO, TklEvent.EventState state)
    {

        UpdateBlackMarketController();
    }

    void UpdateBlackMarketController()
    {
        // Once a city has been captured, the TklEvent handlers are removed so this check stops
        // running, and the day counter takes over.
        if (TklEvent.CaptureCityCount >= 1)
        {
            foreach(TklEvent tklEvent in tklEvents)
            {
                tklEvent.OnStateChange -= OnStateChange;
            }
            CalendarManager.Instance.OnDayPassed += OnDayPassed;
        }

        
    }

    private void OnDayPassed(int days)
    {
        // The interval counter grows in both states, so days spent Available also count toward the
        // next opening.
        currentInterval += days;



        switch (state)
        {
            case State.Unavailable:

                if (currentInterval >= interval)
                {
                    // The remainder keeps the surplus days: with interval 28 and 30 days counted,
                    // the counter becomes 2.
                    currentInterval = currentInterval % interval;
                    SetState(State.Available);
                }

                break;
            case State.Available:

                // For example, with a duration of 14 and 3 days passing, 11 days remain; at zero
                // or below the button closes.
                currentDuration -= days;

                if (currentDuration <= 0)
                {
                    currentDuration = 0;
                    SetState(State.Unavailable);
                }

                break;
        }
    }

    void SetState(State state)
    {
        switch (state)
        {
            case State.Unavailable:

                GetComponent<UIButton>().isEnabled = false;

                break;
            case State.Available:

                currentDuration = availableDuration;
                GetComponent<UIButton>().isEnabled = true;

                break;
        }

        // The parameter has the same name as the static field, so the class name is needed to
        // assign the field.
        BlackMarketController.state = state;
    }

    public enum State
    {
        Unavailable,
        Available
    }
}
