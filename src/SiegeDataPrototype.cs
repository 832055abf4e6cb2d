/*
 * Serializable description of one siege: title, difficulty, enemy units, cost, duration and
 * reward. The full constructor clones battleUnitsData and reward, so later edits to the passed
 * objects' own fields do not reach this prototype. The unit array inside still stays shared, and
 * null arguments would throw.
 */
using UnityEngine;

[System.Serializable]
public class SiegeDataPrototype
{
    public string siegeTitle = string.Empty;
    public bool isSieged = false;

    public int difficulty;
    public BattleUnitsData battleUnitsData;
    public int siegeCost;

    public int timeRequired; // 토벌 걸리는 시간(월)
    public Reward reward;

    public SiegeDataPrototype()
    {

    }

    public SiegeDataPrototype(string siegeTitle, int difficulty, BattleUnitsData battleUnitsData, int siegeCost, int timeRequired, Reward reward, bool isSieged)
    {
        this.siegeTitle = siegeTitle;
        this.difficulty = difficulty;
        this.battleUnitsData = (BattleUnitsData)battleUnitsData.Clone();
        this.siegeCost = siegeCost;
        this.timeRequired = timeRequired;
        this.reward = (Reward)reward.Clone();
        this.isSieged = isSieged;
    }
}
