/// <summary>
/// One achievement: its id (as AchHelper knows it), the text shown for it, its points, and the
/// progress towards its target count. It is achieved once count reaches targetCount.
/// </summary>
public class AchievementModel
{
	public string achievementName;
	public string achievementDisplayName;
	public string achievementDescription;
	public int achievementPoint;
	public string androidAchId;

	public float count;
	public float targetCount;
	/// <summary>
	/// 1 for the first achievement unlocked in the game, 2 for the next, and so on; 0 while not
	/// achieved. The recent medals are the highest numbers.
	/// </summary>
	public int achievedOrder;

	public bool isAchieved
	{
		get
		{
			return achievedOrder > 0;
		}
	}

	public AchievementModel(string achievementName, string achievementDisplayName, string achievementDescription, int achievementPoint, float targetCount)
	{
		this.achievementName = achievementName;
		this.achievementDisplayName = achievementDisplayName;
		this.achievementDescription = achievementDescription;
		this.achievementPoint = achievementPoint;
		this.targetCount = targetCount;
		// The store id is the game's own id.
		this.androidAchId = achievementName;
	}
}
