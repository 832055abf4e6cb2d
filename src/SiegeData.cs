/*
 * Holds one building's siege settings on its GameObject and converts them to and from a
 * SiegeDataPrototype. The title comes from the object's name, and the sieged flag comes from a
 * TklEvent on the same object.
 */
using UnityEngine;

public class SiegeData : MonoBehaviour
{
    #region Members declaration
    public int difficulty;
    public int siegeCost;
    public int timeRequired;     // in days
    public Reward reward;
    
	public BattleUnitsData battleUnitsData = new BattleUnitsData();
    #endregion

    private string siegeTitle = string.Empty;

    private void Awake()
    {
        // The title is the GameObject's name, and the title lookups in SiegeBuildingHelper depend
        // on it matching their listed names.
        siegeTitle = gameObject.name;
    }

    public string GetSiegeTitle()
    {
        return siegeTitle;
    }

    public SiegeDataPrototype GetSiegeDataPrototype()
    {
        TklEvent tklEvent = GetComponent<TklEvent>();

        // A building without a TklEvent is reported as not sieged.
        if (tklEvent == null)
            return new SiegeDataPrototype(siegeTitle, difficulty, battleUnitsData, siegeCost, timeRequired, reward, false);
        else
            return new SiegeDataPrototype(siegeTitle, difficulty, battleUnitsData, siegeCost, timeRequired, reward, tklEvent.isSieged);
    }

    /// <summary>
    /// Reward is a class, so after Populate this component and the prototype point to the same
    /// Reward object.
    /// </summary>
    public void Populate(SiegeDataPrototype siegeDataPrototype)
    {
        battleUnitsData = siegeDataPrototype.battleUnitsData;
        difficulty = siegeDataPrototype.difficulty;
        siegeCost = siegeDataPrototype.siegeCost;
        timeRequired = siegeDataPrototype.timeRequired;
        reward = siegeDataPrototype.reward;
        siegeTitle = siegeDataPrototype.siegeTitle;
    }
}
