/*
 * Handles the international enter-battle packet much as the GvG battle-info packet does. It builds
 * a fresh RoomData for the coming fight, sets the GvG flags and GameMode, and posts the same
 * battle-info notify last. The wire order differs: reference, photon room id, room id, map id, an
 * 8-char map name, mode id, and finally the photon player id.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveGVGInternationEnterBattle
{
    public NetReceiveGVGInternationEnterBattle(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        int reference = bs.ReadInt();
        int photonRoomId = bs.ReadInt();
        int roomId = bs.ReadInt();
        int MapId = bs.ReadInt();
        string MapName = bs.ReadFixLengthString(8);
        MapName = GameStaticData.GetNormalName(MapName);
        int gameModeId = bs.ReadInt();
        int photonPlayerId = bs.ReadInt();

        ConnectMenu.mPhotonPlayerId = photonPlayerId;
        GameProData.Inst().enterFifhtByRoomData = null;
        GameProData.Inst().enterFifhtByRoomData = new RoomData();
        // Unlike in the GvG battle-info packet, id takes the separate room id here, while photonId
        // takes the photon room id.
        GameProData.Inst().enterFifhtByRoomData.id = roomId;
        // The ushort casts keep only the low 16 bits, e.g. 65537 becomes 1.
        GameProData.Inst().enterFifhtByRoomData.gameModeId = (ushort)gameModeId;
        GameProData.Inst().enterFifhtByRoomData.mapId = (ushort)MapId;
        GameProData.Inst().enterFifhtByRoomData.maxNum = 1;
        GameProData.Inst().enterFifhtByRoomData.isMaster = 0;
        GameProData.Inst().enterFifhtByRoomData.photonId = photonRoomId;

        CreateAndFastJoinManager.GameMode = MapName;
        GameProData.Inst().FightMatchMode = FightMatchMode.GvGMode;
        GameProData.Inst().IsEnterGvGBattle = true;
        GameProData.Inst().IsEnterGvGFight = true;

        ReceiveNotify.AddMessage((int)MsgId.NMSG_PP_GVGBATTLEINFO);
    }
}
