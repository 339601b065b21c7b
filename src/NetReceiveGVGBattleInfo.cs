/*
 * Handles the GvG battle-info packet by building the room the client is about to fight in. It
 * reads the photon player id, the photon room id, the map id, an 8-char map name and the mode id.
 * These go into a fresh RoomData on GameProData, along with the GvG fight flags and the GameMode
 * string, and the battle-info notify is posted last, once all of that state is in place.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveGVGBattleInfo
{
    public NetReceiveGVGBattleInfo(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        // Player id comes before room id here, while the international enter-battle packet uses a
        // different order.
        int photonPlayerId = bs.ReadInt();
        int photonRoomId = bs.ReadInt();
        int mapId = bs.ReadInt();
        string MapName = bs.ReadFixLengthString(8);
        MapName = GameStaticData.GetNormalName(MapName);
        int gameModeId = bs.ReadInt();

        ConnectMenu.mPhotonPlayerId = photonPlayerId;
        GameProData.Inst().enterFifhtByRoomData = null;
        // A new RoomData is created each time, so no field from an earlier room carries over.
        GameProData.Inst().enterFifhtByRoomData = new RoomData();
        GameProData.Inst().enterFifhtByRoomData.id = photonRoomId;
        // The narrowing casts keep only the low 16 bits, e.g. 70000 becomes 4464.
        GameProData.Inst().enterFifhtByRoomData.gameModeId = (ushort)gameModeId;
        GameProData.Inst().enterFifhtByRoomData.mapId = (ushort)mapId;
        GameProData.Inst().enterFifhtByRoomData.maxNum = 1;
        GameProData.Inst().enterFifhtByRoomData.isMaster = 0;
        // Both id and photonId take the photon room id in this packet.
        GameProData.Inst().enterFifhtByRoomData.photonId = photonRoomId;

        CreateAndFastJoinManager.GameMode = MapName;
        GameProData.Inst().FightMatchMode = FightMatchMode.GvGMode;
        GameProData.Inst().IsEnterGvGBattle = true;
        GameProData.Inst().IsEnterGvGFight = true;

        ReceiveNotify.AddMessage((int)MsgId.NMSG_PP_GVGBATTLEINFO);
    }
}
