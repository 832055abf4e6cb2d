/*
 * Maps a formation preset to a fixed five-unit lineup. The constructor fills the Attacker_1
 * lineup, which matches the default formation value. Init replaces units according to formation.
 * Customize has no case, so it keeps whatever units already holds. GetUnits returns the array
 * itself, so edits by callers change this object.
 */
using UnityEngine;

[System.Serializable]
public class FormationData
{
    public enum Unit
    {
        Attacker,
        Ranger,
        Magician,
        Tanker,
        Healer,
        Thief,
    }

    public enum Formation
    {
        Attacker_1,
        Attacker_2,
        Defender_1,
        Defender_2,
        Balancer_1,
        Balancer_2,
        Customize,
    }

    public Formation formation;

    Unit[] units;          // units preset per formation

    public FormationData()
    {
        units = new Unit[] { Unit.Attacker, Unit.Attacker, Unit.Attacker, Unit.Ranger, Unit.Magician };
    }

    /// <summary>
    /// Call after formation is set; changing formation alone does not update units.
    /// </summary>
    public void Init()
    {
        switch (formation)
        {
            case Formation.Attacker_1:
                units = new Unit[] { Unit.Attacker, Unit.Attacker, Unit.Attacker, Unit.Ranger, Unit.Magician };
                break;
            case Formation.Attacker_2:
                units = new Unit[] { Unit.Attacker, Unit.Attacker, Unit.Attacker, Unit.Ranger, Unit.Ranger };
                break;
            case Formation.Balancer_1:
                units = new Unit[] { Unit.Tanker, Unit.Attacker, Unit.Attacker, Unit.Ranger, Unit.Magician };
                break;
            case Formation.Balancer_2:
                units = new Unit[] { Unit.Tanker, Unit.Attacker, Unit.Attacker, Unit.Ranger, Unit.Healer };
                break;
            case Formation.Defender_1:
                units = new Unit[] { Unit.Tanker, Unit.Tanker, Unit.Tanker, Unit.Attacker, Unit.Healer };
                break;
            case Formation.Defender_2:
                units = new Unit[] { Unit.Tanker, Unit.Tanker, Unit.Attacker, Unit.Attacker, Unit.Healer };
                break;
        }
    }

    public Unit[] GetUnits()
    {
        return units;
    }
}
