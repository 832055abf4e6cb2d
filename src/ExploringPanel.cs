/*
 * Shows the room layout of the dungeon being explored. Populate picks one of four layout objects
 * from the dungeon's roomNumber and copies the current progress from DungeonManager into the
 * DungeonInfo. It then passes that DungeonInfo to the layout's RoomController, which sets each
 * room's state.
 */
using UnityEngine;

public class ExploringPanel : MonoBehaviour
{
    public enum RoomType
    {
        ThreeRoom,
        FourRoom,
        FiveRoom,
        SixRoom,
    }

    #region Inspector_Variable
    public DungeonEvent[] dungeonEvents;
    public GameObject threeRoom;
    public GameObject fourRoom;
    public GameObject fiveRoom;
    public GameObject sixRoom;
    #endregion

    #region Private_Variable
    private GameObject selectedRoom;
    #endregion

    #region Private_Variable
    private RoomType _currentRoomType;
    #endregion

    #region Public_Property
    public RoomType CurrentRoomType
    {
        get
        {
            return _currentRoomType;
        }
        set
        {
            // After any assignment exactly one layout is active and the other three are turned
            // off.
            _currentRoomType = value;
            switch (_currentRoomType)
            {
                case RoomType.ThreeRoom:
                    threeRoom.SetActive(true);
                    fourRoom.SetActive(false);
                    fiveRoom.SetActive(false);
                    sixRoom.SetActive(false);
                    break;
                case RoomType.FourRoom:
                    threeRoom.SetActive(false);
                    fourRoom.SetActive(true);
                    fiveRoom.SetActive(false);
                    sixRoom.SetActive(false);
                    break;
                case RoomType.FiveRoom:
                    threeRoom.SetActive(false);
                    fourRoom.SetActive(false);
                    fiveRoom.SetActive(true);
                    sixRoom.SetActive(false);
                    break;
                case RoomType.SixRoom:
                    threeRoom.SetActive(false);
                    fourRoom.SetActive(false);
                    fiveRoom.SetActive(false);
                    sixRoom.SetActive(true);
                    break;
            }
        }
    }
    #endregion

    #region Public_Method
    public void Populate(DungeonInfo dungeonInfo)
    {
        // Must run first, because the layout chosen here decides which RoomController is used
        // below.
        ApplyCurrrentRoomType(dungeonInfo.roomNumber);

        int progress = DungeonManager.Instance.GetDungeonProgressFor(dungeonInfo.mapType);
        // Writes into the DungeonInfo passed in, which RoomController.Populate then reads as
        // currentProgress.
        dungeonInfo.currentProgress = progress;

        RoomController roomController = null;
        switch (CurrentRoomType)
        {
            case RoomType.ThreeRoom:
                roomController = threeRoom.GetComponent<RoomController>();
                break;
            case RoomType.FourRoom:
                roomController = fourRoom.GetComponent<RoomController>();
                break;
            case RoomType.FiveRoom:
                roomController = fiveRoom.GetComponent<RoomController>();
                break;
            case RoomType.SixRoom:
                roomController = sixRoom.GetComponent<RoomController>();
                break;
        }
        // Requires a RoomController on the chosen layout object.
        roomController.Populate(dungeonInfo);
    }
    #endregion

    #region Private_Method
    private void ApplyCurrrentRoomType(int roomNumber)
    {
        // Only 3 to 6 rooms have a layout. Any other count is logged and leaves CurrentRoomType
        // unchanged, so Populate reuses the previous layout, or ThreeRoom if none was ever set.
        switch (roomNumber)
        {
            case 3:
                CurrentRoomType = RoomType.ThreeRoom;
                break;
            case 4:
                CurrentRoomType = RoomType.FourRoom;
                break;
            case 5:
                CurrentRoomType = RoomType.FiveRoom;
                break;
            case 6:
                CurrentRoomType = RoomType.SixRoom;
                break;
            default:
                Debug.Log(roomNumber + " Unknown room number, please check");
                break;
        }
    }
    #endregion
}
