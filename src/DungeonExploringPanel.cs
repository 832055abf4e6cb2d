/*
 * Shows the room layout that matches a dungeon's room count and passes the dungeon data to that
 * layout's RoomController. Populate first maps roomNumber (3 to 6) to a RoomType through
 * ApplyCurrrentRoomType, and that assignment runs the CurrentRoomType setter, which activates
 * exactly one of the four room objects. It then copies the saved progress from DungeonManager into
 * the DungeonInfo and hands it to the controller on the active layout.
 */
using UnityEngine;

public class DungeonExploringPanel : MonoBehaviour {

	public DungeonEvent[] dungeonEvents;

    public GameObject threeRoom;
    public GameObject fourRoom;
    public GameObject fiveRoom;
    public GameObject sixRoom;

    public enum RoomType
    {
        ThreeRoom,
        FourRoom,
        FiveRoom,
        SixRoom,
    }
    private RoomType _currentRoomType;
    /// <summary>
    /// Setting this also changes visibility: the chosen layout object is activated and the other
    /// three are deactivated, so all four room fields must be assigned before any set.
    /// </summary>
    public RoomType CurrentRoomType
    {
        get { return _currentRoomType; }
        set
        {
            _currentRoomType = value;
            switch (_currentRoomType)
            {
                case RoomType.ThreeRoom:
                    {
                        threeRoom.SetActive(true);
                        fourRoom.SetActive(false);
                        fiveRoom.SetActive(false); 
                        sixRoom.SetActive(false);
                        break;
                    }
                case RoomType.FourRoom:
                    {
                        threeRoom.SetActive(false);
                        fourRoom.SetActive(true);
                        fiveRoom.SetActive(false);
                        sixRoom.SetActive(false);
                        break;
                    }
                case RoomType.FiveRoom:
                    {
                        threeRoom.SetActive(false);
                        fourRoom.SetActive(false);
                        fiveRoom.SetActive(true);  
                        sixRoom.SetActive(false);  
                        break;
                    }
                case RoomType.SixRoom:
                    {
                        threeRoom.SetActive(false);
                        fourRoom.SetActive(false);
                        fiveRoom.SetActive(false);
                        sixRoom.SetActive(true);
                        break;
                    }
            }
        }
    }

    private GameObject selectedRoom;

    private void Reset()
    {
    }



    /// <summary>
    /// The order matters. The room type must be applied before the switch below reads
    /// CurrentRoomType. currentProgress is written into the passed DungeonInfo itself, so the
    /// caller's object carries the saved progress afterward. Example: roomNumber 5 selects FiveRoom
    /// and the RoomController on fiveRoom.
    /// </summary>
    public void Populate(DungeonInfo dungeonInfo)
    {
        ApplyCurrrentRoomType(dungeonInfo.roomNumber);
        int pastDungeonProgress = BaseManager<DungeonManager>.Instance.GetDungeonProgressFor(dungeonInfo.mapType);
        dungeonInfo.currentProgress = pastDungeonProgress;

        RoomController r = null;
        switch (CurrentRoomType)
        {
            case RoomType.ThreeRoom:
                {
                    r = threeRoom.GetComponent<RoomController>();
                    break;
                }
            case RoomType.FourRoom:
                {
                    r = fourRoom.GetComponent<RoomController>();
                    break;
                }
            case RoomType.FiveRoom:
                {
                    r = fiveRoom.GetComponent<RoomController>();
                    break;
                }
            case RoomType.SixRoom:
                {
                    r = sixRoom.GetComponent<RoomController>();
                    break;
                }
        }
        r.Populate(dungeonInfo);
    }

    /// <summary>
    /// A roomNumber outside 3 to 6 only logs a message. CurrentRoomType keeps its previous value
    /// (ThreeRoom on a fresh panel, since that is the enum default), and no layout visibility
    /// changes.
    /// </summary>
    private void ApplyCurrrentRoomType(int roomNumber)
    {
        switch(roomNumber)
        {
            case 3:
                {
                    CurrentRoomType = RoomType.ThreeRoom;
                    break;
                }
            case 4:
                {
                    CurrentRoomType = RoomType.FourRoom;
                    break;
                }
            case 5:
                {
                    CurrentRoomType = RoomType.FiveRoom;
                    break;
                }
            case 6:
                {
                    CurrentRoomType = RoomType.SixRoom;
                    break;
                }
            default:
                {
                    Debug.Log(roomNumber + " Unknown room number, please check");
                    break;
                }
        }
    }
}
