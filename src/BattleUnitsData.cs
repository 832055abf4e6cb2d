/*
 * Serializable siege unit data; Clone is a shallow MemberwiseClone, so the units array and
 * formationData stay shared with the copy.
 */
using UnityEngine;
using System;

[System.Serializable]
public class BattleUnitsData : System.ICloneable {
    public int siegeUnitSize;
    public int siegeUnitTotalStats;
    public Unit[] units;
    public FormationData formationData = new FormationData();

    public object Clone()
    {
        return this.MemberwiseClone();
    }
}
