/// <summary>
/// Categories of battle, each tied to an explicit integer value.
/// </summary>
public enum BattleType { League = 0, Quest = 1, Siege = 2, Lancer = 3, Dragon = 4, King = 5, Dungeon = 6, Battlethon = 7};
