/*
 * Sets the state of a layout's room events from the explored-room count. Rooms before the count
 * are explored, the room at the count is available, and later rooms are locked.
 */
using System;
using UnityEngine;

public class RoomController : MonoBehaviour
{
    #region Private_Variable
    private int _progress;
    #endregion

    #region Inspector_Variable
    public DungeonEvent[] dungeonEvents;
    #endregion

    #region Private_Property
    public int Progress
    {
        get
        {
            return _progress;
        }
        set
        {
            _progress = value;
            
            // Example with four rooms and progress 2: rooms 0 and 1 become Explored, room 2
            // Available and room 3 NotAvailable. A progress of -1 skips this loop, and the loop
            // below then locks every room.
            for (int i = 0; i < _progress; ++i)
            {
                dungeonEvents[i].CurrentState = DungeonEvent.State.Explored;
                if (i < _progress)
                {
                    if (i + 1 == dungeonEvents.Length)
                    {
                        continue;
                    }
                    dungeonEvents[i + 1].CurrentState = DungeonEvent.State.Available;
                }
            }

            if (_progress == 0)
            {
                dungeonEvents[0].CurrentState = DungeonEvent.State.Available;
            }

            for (int i = _progress + 1; i < dungeonEvents.Length; ++i)
            {
                dungeonEvents[i].CurrentState = DungeonEvent.State.NotAvailable;
            }
        }
    }
    #endregion

    #region Public_Method
    public void Populate(DungeonInfo dungeonInfo)
    {
        int index = 0;
        foreach (DungeonEvent dungeonEvent in dungeonEvents)
        {
            // Numbering starts at 1, matching the 'RoomN' siege names and matchDescs[index - 1]
            // used when a room is selected.
            dungeonEvent.index = ++index;
            dungeonEvent.Populate(dungeonInfo);
        }

        Progress = dungeonInfo.currentProgress;
        // A locked dungeon (-1) selects nothing.
        if (Progress < 0 || Progress >= dungeonEvents.Length)
        {
            return;
        }
        // Selects the next room. When every room is cleared, Progress equals the array length, and
        // no room is selected.
        dungeonEvents[Progress].IsSelected = true;
    }
    #endregion
}
