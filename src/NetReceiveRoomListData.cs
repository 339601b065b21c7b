/*
 * Decodes one page of the room list: a player id, a start index, a count, and then that many room
 * records. Each room is added to the room list in GameProData, and the refresh flag is raised
 * after the loop.
 */
using System;
using CS.Net;

/// <summary>
///		客户端申请房间列表信息返回 
/// </summary>
public class NetReceiveRoomListData
{
    public NetReceiveRoomListData(NetPacket packet)
    {
        UnityEngine.Debug.Log("12，\t客户端申请房间列表信息返回");

        NetBitStream _NetBitStream = new NetBitStream();
        _NetBitStream.BeginRead(packet);

        int _playerID = _NetBitStream.ReadInt();
        int _vStartIndex = _NetBitStream.ReadInt();
        int _vRoomListLength = _NetBitStream.ReadUShort();

        UnityEngine.Debug.Log("vStartIndex = " + _vStartIndex);
        UnityEngine.Debug.Log("vRoomListLength = " + _vRoomListLength);

        // Counts down from the length to 0. For a length of 3, i takes 2, 1 and 0, so three rooms
        // are read; a length of 0 reads none.
        for (int i = _vRoomListLength; --i > -1;)
        {
            DataRoom _rm = new DataRoom();

            _rm.id = _NetBitStream.ReadInt();
            _rm.homeownersId = _NetBitStream.ReadInt();

            _rm.mapID = _NetBitStream.ReadInt();
            _rm.mapName = XmlsManager.Inst.xmlMap.getDataById(_rm.mapID.ToString()).ScenceName;

            _rm.roomModeId = _NetBitStream.ReadInt();
            _rm.mapName = XmlsManager.Inst.modes.getDataById(_rm.roomModeId.ToString()).modeStr;

            _rm.weaponsModeId = _NetBitStream.ReadInt();
            _rm.maxCount = _NetBitStream.ReadInt();
            _rm.encryption = _NetBitStream.ReadInt();
            _rm.roomName = _NetBitStream.ReadFixLengthString(32);
            _rm.curCount = _NetBitStream.ReadInt();

            // Rooms are added to the existing list, not used to replace it, and the start index is
            // only logged.
            GameProData.Inst().roomList.addItem(_rm);
        }

        GameStaticData.isRoomListRefresh = true;
        UnityEngine.Debug.Log("12，\t客户端申请房间列表信息返回" + GameProData.Inst().roomList.roomList.Count);
    }
}
