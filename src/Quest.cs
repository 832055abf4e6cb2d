/// <summary>
/// Holds one quest's data: text, difficulty, rewards in gold, Kurestal and rep points, a
/// requirement, a location, enemy unit, formation and stat numbers, an enemy type, completion state
/// and required days. The constructor copies every argument into its matching field, but Rewards
/// has no parameter and stays an empty string unless it is set later. Unique starts as true and
/// EnemyType as "BANDIT", but the only constructor overwrites both from its arguments, so those
/// starting values never survive construction.
/// </summary>
public class Quest
{
    public int PkId;
    public int Id;
    public string Title;
    public string Description;
    public int Difficulty;
    public int Gold;
    public int Kurestal;
    public int RepPoints;
    public int Requirement;
    public int Location;
    public int EnemyUnits;
    public int EnemyFormation;
    public int EnemyStats;
    public bool IsCompleted;
    public int RequiredDays;

    public string Rewards = string.Empty;
    public bool Unique = true;

    public string EnemyType = "BANDIT";

    public Quest(int pkid, int id, string title, string description, int difficulty, int gold, int kurestal, int repPoints, int requirement, int location, bool unique, int enemyUnits, int enemyFormation, int enemyStats, string enemyType, bool isCompleted, int requiredDays)
    {
        this.PkId = pkid;
        this.Id = id;
        this.Title = title;
        this.Description = description;
        this.Difficulty = difficulty;
        this.Gold = gold;
        this.Kurestal = kurestal;
        this.RepPoints = repPoints;
        this.Requirement = requirement;
        this.Location = location;
        this.Unique = unique;

        this.EnemyUnits = enemyUnits;
        this.EnemyFormation = enemyFormation;
        this.EnemyStats = enemyStats;
        // The enemyType argument sets the enemy type used for this quest's battles.
        this.EnemyType = enemyType;

        this.IsCompleted = isCompleted;
        this.RequiredDays = requiredDays;
    }
}
