/*
 * Reads the international match list, replaces GameProData.playerDataList with it, then posts the
 * same room-players notify as the team room-info packet. Each member record is laid out like the
 * room-info record but without the guild icon and GM flag, and it ends with the player's server
 * photon id. As a result, the two parsers read a different number of bytes per member.
 */
using CS.Net;
using System.Collections.Generic;
using UnityEngine;

public class NetReceiveGVGInternationMacthList
{
    public NetReceiveGVGInternationMacthList(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        int reference = bs.ReadInt();
        ushort PlayerCount = bs.ReadUShort();


        List<PlayerData> teamMemberList = new List<PlayerData>();
        teamMemberList.Clear();
        PlayerData playerData = null;
        // A count of 0 leaves playerDataList as a new empty list.
        for (ushort i = 0; i < PlayerCount; i++)
        {

            playerData = new PlayerData();
            playerData.id = bs.ReadInt();
            playerData.name = bs.ReadFixLengthString(32);
           
            playerData.postion = bs.ReadByte();
            playerData.icon = bs.ReadInt();
            playerData.lv = bs.ReadByte();
            playerData.vipLv = bs.ReadByte();
            playerData.isHomeowners = bs.ReadByte();
            playerData.teamId = bs.ReadInt();
            playerData.state = bs.ReadByte();
            playerData.troops = bs.ReadByte();
            playerData.CountryId = bs.ReadInt();
            playerData.uavid = bs.ReadInt();
            playerData.uavLv = bs.ReadInt();
            playerData.skinid = bs.ReadInt();
            // Of the parsers here, only this one fills serverPhotonId.
            playerData.serverPhotonId = bs.ReadInt();



            teamMemberList.Add(playerData);


        }
        GameProData.Inst().playerDataList = teamMemberList;

        ReceiveNotify.AddMessage((int)MsgId.NMSG_PP_GVGROOMPLAYERS_RESP);

    }
}
