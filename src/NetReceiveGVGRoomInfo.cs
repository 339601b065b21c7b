/*
 * Reads the full member list of the player's team, replaces GameProData.playerDataList with it,
 * then posts the room-players notify. After a ref int and a ushort count, each member record holds
 * ints, single bytes and a fixed 32-char name, ending with the skin id and GM flag. This record is
 * longer than the one in the invite packet, so the two parsers cannot be swapped.
 */
using System.Collections.Generic;
using CS.Net;
using UnityEngine;

/// <summary>
/// 小队里玩家全部信息返回
/// </summary>
public class NetReceiveGVGRoomInfo
{
    public NetReceiveGVGRoomInfo(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        int Ref = bs.ReadInt();
        ushort PlayerCount = bs.ReadUShort();
        
        List<PlayerData> teamMemberList = new List<PlayerData>();
        teamMemberList.Clear();
        PlayerData playerData = null;
        // A count of 0 stores an empty list rather than keeping the previous one.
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
            playerData.GuildIconId = bs.ReadInt();
            playerData.state = bs.ReadByte();
            playerData.troops = bs.ReadByte();
            playerData.CountryId = bs.ReadInt();
            playerData.uavid = bs.ReadInt();
            playerData.uavLv = bs.ReadInt();
            playerData.skinid = bs.ReadInt();
            playerData.IsGM = bs.ReadByte();


            teamMemberList.Add(playerData);
        }
        // The list is replaced as a whole, so earlier members are dropped, not merged.
        GameProData.Inst().playerDataList = teamMemberList;
       
        ReceiveNotify.AddMessage((int)MsgId.NMSG_PP_GVGROOMPLAYERS_RESP);

    }
}
