/*
 * Queues each achievement that AchievementManager reports and hands them to the panel one at a
 * time. Update shows the oldest entry whenever the panel is Idle. Start disables Update until
 * CoroutineManager calls ReactivateThis (given 3f). The event handler still queues achievements
 * while the component is disabled.
 */
using System.Collections.Generic;

public class NotificationManager : BaseManager<NotificationManager>
{
    public NotificationPanel notificationPanel;

    private List<AchievementModel> notificationQueue;

    private void Start()
    {
        BaseManager<AchievementManager>.Instance.OnAchievementAchieved += OnAchievementAchieved;
        BaseManager<CoroutineManager>.Instance.Init(ReactivateThis, 3f);
        enabled = false;
    }

    private void ReactivateThis()
    {
        enabled = true;
    }

    private void OnAchievementAchieved(AchievementModel achModel)
    {
        if (notificationQueue == null)
        {
            // The queue is created on the first achievement, so Update exits early until then.
            notificationQueue = new List<AchievementModel>();
        }
        notificationQueue.Add(achModel);
    }

    private void Update()
    {
        if (notificationQueue == null)
        {
            return;
        }

        // At most one achievement is shown per frame, in arrival order: the entry at index 0 is
        // shown and then removed.
        if (notificationQueue.Count > 0 && notificationPanel.CurrentState == NotificationPanel.State.Idle)
        {
            notificationPanel.ShowPanel(notificationQueue[0]);
            notificationQueue.RemoveAt(0);
        }
    }

    private void OnDestroy()
    {
        BaseManager<AchievementManager>.Instance.OnAchievementAchieved -= OnAchievementAchieved;
    }
}
