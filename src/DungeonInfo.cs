/*
 * Plain data holders for one dungeon's catalogue entry and its four reputation requirements.
 * DungeonHelper fills them once through their Init methods, and the UI classes read the fields.
 */
using UnityEngine;

public class DungeonInfo {
    public DungeonMap.MapType mapType;
    public DungeonMap.State dungeonState;
    public string bossDesc = string.Empty;
    public string bossIconSpriteName =string.Empty;
    public string dungeonTitle = string.Empty;
    public string dungeonDesc = string.Empty;
    /// <summary>
    /// These initializers apply only until Init, which overwrites every field. difficulty drives
    /// the star indicator in DungeonInitPanel.
    /// </summary>
    public int difficulty = 1;
    /// <summary>
    /// Room count, 3 to 6 in the catalogue. DungeonInit treats progress equal to this as fully
    /// explored, and DungeonExploringPanel picks its layout from it.
    /// </summary>
    public int roomNumber;
    public int currentProgress;

    /// <summary>
    /// One text per room, in room order.
    /// </summary>
    public string[] matchDescs;
    public string bossDefeatSpeech;
    public QuestReputations qRequirement;
    public BattleSceneBackground battleSceneBackground;

    public void Init(
        DungeonMap.MapType mapType, DungeonMap.State dungeonState,
        string bossDesc, string bossIconSpriteName,
        string dungeonDesc, int difficulty,
        int roomNumber, int currentProgress, string dungeonTitle, string[] matchDescs,
        string bossDefeatSpeech, QuestReputations qRequirement, BattleSceneBackground battleSceneBackground)
    {
        this.mapType = mapType;
        this.dungeonState = dungeonState;
        this.bossDesc = bossDesc;
        this.bossIconSpriteName = bossIconSpriteName;
        this.dungeonDesc = dungeonDesc;
        this.difficulty = difficulty;
        this.roomNumber = roomNumber;
        this.currentProgress = currentProgress;
        this.dungeonTitle = dungeonTitle;
        this.matchDescs = matchDescs;
        this.bossDefeatSpeech = bossDefeatSpeech;
        this.qRequirement = qRequirement;
        this.battleSceneBackground = battleSceneBackground;
    }
}
public class QuestReputations
{
    public Reputation goldenRequirement = Reputation.Null;
    public Reputation bladeRequirement = Reputation.Null;
    public Reputation royalRequirement = Reputation.Null;
    public Reputation shadowRequirement = Reputation.Null;

    /// <summary>
    /// Returns a new object on every call, so no two catalogue entries share a requirement
    /// instance.
    /// </summary>
    public static QuestReputations Init(Reputation goldenRequirement, Reputation bladeRequirement, Reputation royalRequirement, Reputation shadowRequirement)
    {
        return new QuestReputations { goldenRequirement = goldenRequirement, bladeRequirement = bladeRequirement, royalRequirement = royalRequirement, shadowRequirement = shadowRequirement };
    }
}
