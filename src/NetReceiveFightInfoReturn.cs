/*
 * Reads the server's fight-entry details into a new RoomData held at enterFifhtByRoomData, stores
 * the packet's player id in ConnectMenu.mPhotonPlayerId, then raises ReturnFightInfo.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 客户端接收战斗信息返回
/// </summary>
public class NetReceiveFightInfoReturn
{
    public NetReceiveFightInfoReturn(NetPacket packet)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(packet);

        int nsPlayerId = bitStream.ReadInt();
        // Two room ids arrive: this first one becomes RoomData.id, and the later roomId becomes
        // photonId.
        int nsRoomId = bitStream.ReadInt();
        ushort gameModeId = bitStream.ReadUShort();
        ushort mapId = bitStream.ReadUShort();
        byte maxNum = bitStream.ReadByte();
        byte isMaster = bitStream.ReadByte();
        int roomId = bitStream.ReadInt();
        int tempSuccedCount = bitStream.ReadInt();
        ConnectMenu.mPhotonPlayerId = nsPlayerId;
        // The record is replaced rather than edited, so code still holding the old reference keeps
        // the previous values.
        GameProData.Inst().enterFifhtByRoomData = null;
        GameProData.Inst().enterFifhtByRoomData = new RoomData();
        GameProData.Inst().enterFifhtByRoomData.id = nsRoomId;
        GameProData.Inst().enterFifhtByRoomData.gameModeId = gameModeId;
        GameProData.Inst().enterFifhtByRoomData.mapId = mapId;
        GameProData.Inst().enterFifhtByRoomData.maxNum = maxNum;
        GameProData.Inst().enterFifhtByRoomData.isMaster = isMaster;
        GameProData.Inst().enterFifhtByRoomData.photonId = roomId;
        // The success count is kept only in rank mode; for example, a count of 3 received in any
        // other mode is stored as 0.
        GameProData.Inst().enterFifhtByRoomData.succedCount = GameProData.Inst().FightMatchMode == FightMatchMode.RankMode ? tempSuccedCount : 0;
        Debug.LogError("NetReceiveFightInfoReturn roomId"+roomId+",gameModeId="+gameModeId);
        ReceiveNotify.AddMessage((int)NetTeam.EI.ReturnFightInfo);
    }
}
