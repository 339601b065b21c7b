/*
 * Holds client-side room records and a list that keeps them unique by numeric id. A DataRoom is
 * filled by initRoomInfo and later refreshed by updateRoomInfo with occupancy and state.
 * DataRoomList replaces a room when another with the same id is added, and hands the rooms out
 * sorted by id. It also tracks the selected room through a string id whose numeric part drives
 * curChooseRoomData.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DataRoom
{
    public int homeownersId;
    public int id;
    public string roomId;
    public string roomName;
    public string roomMode;
    public int roomModeId;
    public int weaponsModeId;//使用武器类型id
    public int curCount;
    public int maxCount;
    public int encryption;
    public int roomState;
    public string roomPassWord;
    public int mapID;
    public string mapName;
    public bool isPvp;
    public int index;
    public bool isGoingFinish;
    public string specialMode = string.Empty;

    public DataRoom()
    {
    }

    public void initRoomInfo(int vIndex, int vID, string vRoomId, string vRoomName, string vRoomMode, int vMax, string vPass, int vMapID, string vMapName, bool vIsPvp = true)
    {

        index = vIndex;
        id = vID;
        roomId = vRoomId;
        roomName = vRoomName;
        // Four mode codes are folded into one "Spe" mode, with the code kept in specialMode; e.g.
        // "Gr" gives roomMode "Spe" and specialMode "Gr". Any other mode leaves specialMode as it
        // was, which is empty for a new room.
        if (vRoomMode == "Sn" || vRoomMode == "Gr" || vRoomMode == "Sa" || vRoomMode == "Pis")
        {
            roomMode = "Spe";
            specialMode = vRoomMode;
        }
        else
        {
            roomMode = vRoomMode;
        }
        maxCount = vMax;
        roomPassWord = vPass;
        mapID = vMapID;
        mapName = vMapName;
        isPvp = vIsPvp;

    }

    public string InfoToString()
    {
        // Builds one pipe-separated key:value line; roomId, the counts, the state and the special
        // mode are not included.
        string s = "id:" + id
            + "|roomName:" + roomName
                + "|roomMode:" + roomMode
                    + "|maxCount:" + maxCount
                        + "|roomPassWord:" + roomPassWord
                            + "|MapId:" + mapID
                                + "|MapName:" + mapName;

        return s;
    }

    public void updateRoomInfo(int vCur, int vState)
    {
        curCount = vCur;
        roomState = vState;
    }

    public void SetRoomIsFinsh(bool value)
    {
        isGoingFinish = value;
    }
}

public class DataRoomList
{
    List<DataRoom> _roomList = new List<DataRoom>();
    List<int> _checkRoomID = new List<int>();
    private string curChooseRoomID;
    public bool RoomUpdate;
    public DataRoomList()
    {

    }

    /// <summary>
    /// A room whose id is already stored replaces that entry in place, so ids stay unique and the
    /// position is kept; unseen ids are appended. The runtime type of the first room added is kept
    /// for sortRoomList.
    /// </summary>
    public void addItem(DataRoom room)
    {
        int index = findRoomIndex(room.id);
        if (index >= 0)
        {
            _roomList[index] = room;
        }
        else
        {
            _roomList.Add(room);
        }
        if (roomType == null)
        {
            roomType = room.GetType();
        }

    }

    public List<DataRoom> roomList
    {
        get
        {
            // Every read sorts the backing list ascending by id in place and returns that same
            // list, so callers see, and can change, the stored rooms.
            _roomList.Sort(new Comparison<DataRoom>(sort));
            return _roomList;
        }
    }

    public void removeRoom(int roomID)
    {
        int index = findRoomIndex(roomID);
        if (index >= 0)
        {
            _roomList.RemoveAt(index);
        }
    }

    public DataRoom findRoomByID(int roomId)
    {
        for (int i = 0; i < _roomList.Count; i++)
        {
            DataRoom d = _roomList[i];
            if (d == null)
                continue;
            if (d.id == roomId)
            {
                return d;
            }
        }
        return null;
    }

    public void sortRoomList()
    {
        // Sorts descending on the id member using the type recorded by addItem; the next read of
        // roomList sorts ascending again.
        Reverser<DataRoom> reverserTest = new Reverser<DataRoom>(roomType, "id", ReverserInfo.Direction.DESC);
        _roomList.Sort(reverserTest);
    }
    private System.Type roomType;

    /// <summary>
    /// Ascending comparison by id: ids 3 and 7 give -1, so 3 comes first; equal ids give 0.
    /// </summary>
    public int sort(DataRoom data1, DataRoom data2)
    {
        if (data1.id > data2.id)
        {
            return 1;
        }
        else if (data1.id < data2.id)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    private int roomID;

    public DataRoom curChooseRoomData
    {
        get
        {
            // Looks up the number parsed from CurChooseRoomID; the result is null when no room
            // matches, including after an empty id has set it to -1.
            return findRoomByID(RoomID);
        }
    }

    private int findRoomIndex(int roomId)
    {
        for (int i = 0; i < _roomList.Count; i++)
        {
            DataRoom d = _roomList[i];
            if (d == null)
                continue;
            if (d.id == roomId)
            {
                return i;
            }
        }
        return -1;
    }

    public string CurChooseRoomID
    {
        get { return curChooseRoomID; }
        set
        {
            curChooseRoomID = value;
            // An empty id clears the selection to -1; otherwise the integer between the first and
            // second '_' is used, e.g. "room_15" gives 15, so any non-empty value must have that
            // form.
            if (value == string.Empty)
            {
                roomID = -1;
            }
            else
            {
                var v = curChooseRoomID.Split('_');
                roomID = Convert.ToInt32(v[1]);
            }
        }
    }

    public int RoomID
    {
        get { return roomID; }
    }


}
