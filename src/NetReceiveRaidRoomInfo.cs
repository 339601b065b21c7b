/*
 * Parses the room's team roster into a new list of PlayerData. It replaces
 * GameProData.playerDataList with that list and posts PlayerEnterFight_TeamInfo through
 * ReceiveNotify.
 */
using CS.Net;
using System.Collections.Generic;

/// <summary>房间信息</summary>
public class NetReceiveRaidRoomInfo
{
    public NetReceiveRaidRoomInfo(NetPacket packet)
    {
        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(packet);
        ushort recvMsgId = 0;
        recvMsg.TOID(out recvMsgId);

        int photonId = recvMsg.ReadInt();
        // The photon id and room id are read only to advance the stream and are not stored.
        int roomId = recvMsg.ReadInt();
        ushort teamNumber = recvMsg.ReadUShort();

        List<PlayerData> playerDataList = new List<PlayerData>();
        playerDataList.Clear();

        PlayerData tempPd = null;
        // Each iteration reads one fixed-layout record. The name has length 32, skinid is read
        // where the invitation parser reads icon, and single bytes hold position, levels, owner
        // flag, state and troops.
        for (ushort i = 0; i < teamNumber; i++)
        {
            tempPd = new PlayerData();
            tempPd.id = recvMsg.ReadInt();
            tempPd.name = recvMsg.ReadFixLengthString(32);
            tempPd.postion = recvMsg.ReadByte();
            tempPd.skinid = recvMsg.ReadInt();
            tempPd.lv = recvMsg.ReadByte();
            tempPd.vipLv = recvMsg.ReadByte();
            tempPd.isHomeowners = recvMsg.ReadByte();
            tempPd.teamId = recvMsg.ReadInt();
            tempPd.GuildIconId = recvMsg.ReadInt();
			tempPd.state = recvMsg.ReadByte();
			tempPd.troops = recvMsg.ReadByte();
            tempPd.CountryId = recvMsg.ReadInt();
            tempPd.uavid = recvMsg.ReadInt();
            tempPd.uavLv = recvMsg.ReadInt();
            playerDataList.Add(tempPd);
        }
        // The list is assigned whole after the loop, so a roster of zero replaces the old one with
        // an empty list.
        GameProData.Inst().playerDataList = playerDataList;
        ReceiveNotify.AddMessage(EMessageID.PlayerEnterFight_TeamInfo);
    }
}
