/*
 * Draws one dungeon's map from nine UISprite pieces. Setting CurrentMap loads that dungeon's atlas
 * from Resources and renames every piece. Setting CurrentState changes only the fifth piece, to
 * its idle or win sprite. The state setter builds its name from CurrentMap, so set the map first;
 * otherwise the default Dungeon1 is used.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DungeonMap : MonoBehaviour
{
    public enum State
    {
        Idle,
        Win
    }
    public enum MapType
    {
        Dungeon1,
        Dungeon2,
        Dungeon3,
        Dungeon4,
        Dungeon5,
        Dungeon6,
        Dungeon7
    }

    #region Inspector_Variable
    /// <summary>
    /// Reset fills this array with the children MapPiece1 to MapPiece9, so index 0 holds MapPiece1.
    /// </summary>
    public UISprite[] mapPieces;
    public bool updateMap;
    #endregion

    #region Private_Variable
    private State _currentState;
    private MapType _currentMap;
    private UIAtlas atlas;
    #endregion

    #region Public_Property
    public State CurrentState
    {
        get
        {
            return _currentState;
        }
        set
        {
            _currentState = value;
            switch (_currentState)
            {
                case State.Idle:
                    // Index 4 is the fifth piece, hence sprite number 5. Example: Dungeon2 in Idle
                    // gives 'ui_dungeon_map_dungeon_2_05_idle'.
                    mapPieces[4].spriteName = GetMapPieceSpriteName(CurrentMap, 5) + "_idle";
                    break;
                case State.Win:
                    mapPieces[4].spriteName = GetMapPieceSpriteName(CurrentMap, 5) + "_win";
                    break;
            }
        }
    }

    public MapType CurrentMap
    {
        get
        {
            return _currentMap;
        }
        set
        {
            _currentMap = value;
            // The resource path uses the number from DungeonHelper, while the sprite names use the
            // enum case in GetMapPieceSpriteName.
            int currentMap = DungeonHelper.Instance.GetMapTypeInt(_currentMap);
            if (atlas != null)
            {
                // Drops the texture of the previously loaded atlas before switching to the new
                // one.
                atlas.spriteMaterial.mainTexture = null;
            }
            string resourcesPath = "Atlas/Dungeon/Dungeon" + currentMap + "Atlas";
            atlas = Resources.Load(resourcesPath, typeof(UIAtlas)) as UIAtlas;

            // The same path is loaded twice: once as the UIAtlas, and once through
            // OptimizationManager for the texture its material shows.
            atlas.spriteMaterial.mainTexture = OptimizationManager.Instance.Load(resourcesPath) as Texture;

            int index = 1;
            foreach (UISprite mapPiece in mapPieces)
            {
                // Redirects each piece's atlas to the new one through replacement; pieces are
                // numbered from 1.
                mapPiece.atlas.replacement = atlas;
                mapPiece.spriteName = GetMapPieceSpriteName(_currentMap, index);
                index++;
            }
        }
    }
    #endregion

    #region Unity_Callback
    void OnDestroy()
    {
        atlas = null;
    }
    #endregion

    #region Editor
    void Reset()
    {
        mapPieces = new UISprite[9];
        for (int i = 1; i < 10; ++i)
        {
            mapPieces[i - 1] = transform.Find("MapPiece" + i).GetComponent<UISprite>();
        }
    }

    private string GetMapPieceSpriteName(MapType mapType, int currentIndex)
    {
        // Builds 'ui_dungeon_map_dungeon_' plus the dungeon digit, an underscore and a two-digit
        // index. Example: Dungeon7 with index 3 gives 'ui_dungeon_map_dungeon_7_03'.
        string mapPieceSpriteName = "ui_dungeon_map_dungeon_";

        switch (mapType)
        {
            case MapType.Dungeon1:
                mapPieceSpriteName += "1_";
                break;
            case MapType.Dungeon2:
                mapPieceSpriteName += "2_";
                break;
            case MapType.Dungeon3:
                mapPieceSpriteName += "3_";
                break;
            case MapType.Dungeon4:
                mapPieceSpriteName += "4_";
                break;
            case MapType.Dungeon5:
                mapPieceSpriteName += "5_";
                break;
            case MapType.Dungeon6:
                mapPieceSpriteName += "6_";
                break;
            case MapType.Dungeon7:
                mapPieceSpriteName += "7_";
                break;
        }
        mapPieceSpriteName += currentIndex.ToString("00");

        return mapPieceSpriteName;
    }
    #endregion
}
