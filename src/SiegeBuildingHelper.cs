/*
 * Turns siege building names into UI data. It builds a sprite icon name from a name table plus a
 * suffix for the building's state. It sorts a title into Village, Town or City by a fixed list of
 * names. It maps that type to a base gold cost. The icon table is filled on the first icon request
 * and kept for the rest of the run.
 */
using System.Collections.Generic;

/// <summary>
/// Utility class for Siege buildings
/// </summary>
public class SiegeBuildingHelper
{
    private static Dictionary<string, string> buildingTable;

    private static Dictionary<string, int> fm;
    /// <summary>
    /// Get Icon Name of building for its sprite
    /// </summary>
    /// <param name="buildingName"> Building name from TklEvent </param>
    /// <param name="state"> State of the building </param>
    /// <returns> Icon name </returns>
    public static string GetBuildingIconName(string buildingName
                                                , TklEvent.EventState state)
    {
        // The table is built once, on first use. InsertData needs the table to exist and can run
        // only once, because Dictionary.Add throws on a duplicate key.
        if (buildingTable == null)
        {
            buildingTable = new Dictionary<string, string>();
            InsertData();
        }


        string iconName = string.Empty;
        // For an unknown name TryGetValue sets iconName to null, and concatenating null with the
        // suffix gives just the suffix, such as "_av".
        buildingTable.TryGetValue(buildingName, out iconName);

        // For example, "Gladery" in the AVAILABLE state gives "ui_siege_cityicon_city_av".
        iconName += GetStateString(state);

        return iconName;
    }

    /// <summary>
    /// SIEGE, SIEGED and UNAVAILABLE all share the "_us" suffix; any state not listed gives an
    /// empty suffix.
    /// </summary>
    private static string GetStateString(TklEvent.EventState state)
    {
        string stateString = string.Empty;
        switch (state)
        {
            case TklEvent.EventState.AVAILABLE:
                stateString = "_av";
                break;
            case TklEvent.EventState.IDLE:
                stateString = "_idle";
                break;
            case TklEvent.EventState.SIEGE:
            case TklEvent.EventState.SIEGED:
            case TklEvent.EventState.UNAVAILABLE:
                stateString = "_us";
                break;
        }

        return stateString;
    }

    public static void InsertData()
    {
        buildingTable.Add("Hollorim", "ui_siege_cityicon_town");
        buildingTable.Add("Drogus", "ui_siege_cityicon_town");
        buildingTable.Add("Gladery", "ui_siege_cityicon_city");
        buildingTable.Add("Cheviot", "ui_siege_cityicon_town");
        buildingTable.Add("Hilltown Hamlet", "ui_siege_cityicon_village");
        buildingTable.Add("Luogh Village", "ui_siege_cityicon_village");
        buildingTable.Add("Jainesmire", "ui_siege_cityicon_village");
        buildingTable.Add("Tevmont", "ui_siege_cityicon_village");
        buildingTable.Add("Kettsford Village", "ui_siege_cityicon_village");
        buildingTable.Add("Bartarium", "ui_siege_cityicon_village");
        buildingTable.Add("Lundene", "ui_siege_cityicon_town");
        buildingTable.Add("Jemsworth", "ui_siege_cityicon_city");
        buildingTable.Add("Aldor", "ui_siege_cityicon_city");
        // "Castle" has an icon but is not listed in GetSiegeBuildingType, so as a title it falls
        // back to Village.
        buildingTable.Add("Castle", "ui_siege_cityicon_castle");
    }

    public static SiegeBuildingType GetSiegeBuildingType(string siegeTitle)
    {
        // Village is the fallback for any title not listed below, including "Castle" and unknown
        // names.
        SiegeBuildingType type = SiegeBuildingType.Village;

        switch (siegeTitle)
        {
            case "Hilltown Hamlet":
            case "Luogh Village":
            case "Jainesmire":
            case "Tevmont":
            case "Kettsford Village":
            case "Bartarium":

                type = SiegeBuildingType.Village;
                break;
            case "Jemsworth":
            case "Aldor":
            case "Gladery":

                type = SiegeBuildingType.City;
                break;
            case "Hollorim":
            case "Drogus":
            case "Cheviot":
            case "Lundene":
                type = SiegeBuildingType.Town;
                break;
        }

        return type;
    }

    /// <summary>
    /// Total Gold Cost calculation
    /// </summary>
    /// <param name="buildingType"> Building Type </param>
    /// <returns> Gold costs </returns>
    private static int GetInitSiegeCostFor(SiegeBuildingType buildingType)
    {
        // -1 is returned only for a type missing from the switch; the three types that
        // GetSiegeBuildingType produces each get a cost here.
        int totalSiegecost = -1;

        switch (buildingType)
        {
            case SiegeBuildingType.Village:
                totalSiegecost = 100;
                break;
            case SiegeBuildingType.City:
                totalSiegecost = 300;
                break;
            case SiegeBuildingType.Town:
                totalSiegecost = 600;
                break;
        }

        return totalSiegecost;
    }

    /// <summary>
    /// For example, "Lundene" is a Town and gets 600, while any unlisted title is treated as a
    /// Village and gets 100.
    /// </summary>
    public static int GetInitSiegeCostFor(string siegeTitle)
    {
        return GetInitSiegeCostFor(GetSiegeBuildingType(siegeTitle));
    }
}
