/*
 * Handles an enter-fight packet. It reads the photon id, the raid, room, map and mode data, and
 * maps the mode name through GameStaticData. It then replaces GameProData's enterFifhtByRoomData
 * with a new RoomData, sets the static ConnectMenu.mPhotonPlayerId, and posts
 * PlayerEnterFight_EnterFight through ReceiveNotify.
 */
using CS.Net;

/// <summary>开始游戏</summary>
class NetReceiveRaidEnterFight
{
    NetPacket pack;

    public NetReceiveRaidEnterFight(NetPacket pack)
    {
        this.pack = pack;

        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(pack);

        ushort recvMsgId = 0;
        recvMsg.TOID(out recvMsgId);

        int photonId = recvMsg.ReadInt();
        int raidId = recvMsg.ReadInt();
        int roomId = recvMsg.ReadInt();
        int mapId = recvMsg.ReadInt();
        // The mode name has a fixed length of 8. The mode id is read only after it, so this read
        // must stay in place.
        string modeName = recvMsg.ReadFixLengthString(8);

        //替换为正常显示名
        modeName = GameStaticData.GetNormalName(modeName);

        int gameModeId = recvMsg.ReadInt();

        ConnectMenu.mPhotonPlayerId = photonId;

        // A fresh RoomData is built on every packet, so no field from an earlier fight carries
        // over.
        GameProData.Inst().enterFifhtByRoomData = null;
        GameProData.Inst().enterFifhtByRoomData = new RoomData();
        GameProData.Inst().enterFifhtByRoomData.id = roomId;
        GameProData.Inst().enterFifhtByRoomData.raidId = raidId;
        GameProData.Inst().enterFifhtByRoomData.gameMode = modeName;
        // The map id and mode id arrive as ints and are truncated to ushort here.
        GameProData.Inst().enterFifhtByRoomData.mapId = (ushort)mapId;
        GameProData.Inst().enterFifhtByRoomData.photonId = roomId;
        GameProData.Inst().enterFifhtByRoomData.gameModeId = (ushort)gameModeId;

        ReceiveNotify.AddMessage(EMessageID.PlayerEnterFight_EnterFight);
    }
}
