/// <summary>
/// Lowercase battleground names, valued from 0 upward in declared order.
/// </summary>
public enum Battleground {capital, catacombs, city, citysiege_city, citysiege_town, king_chamber, quest_cavern, quest_forest, quest_town, village}
