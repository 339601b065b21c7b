/*
 * Decodes a server packet announcing a player who joined the current room and adds that player to
 * the client's room lists unless the id is already listed. The fields are read in fixed order into
 * the shared GameProData.addPlayerData scratch record, and the regular player list is scanned for
 * the id. For a new id, a fresh PlayerData is copied from the scratch record and placed in the
 * judge list or the regular list by its IsJudge byte. The id is then stored in
 * GameRunningData.ChangeRoomItemId and AddRoomSucees is queued for listeners; a duplicate id
 * raises nothing.
 */
using UnityEngine;
using CS.Net;
using System.Collections.Generic;

/// <summary>
/// 客户端接收房间增加玩家信息
/// </summary>
public class NetReceiveAddUserByRoom
{
    public NetReceiveAddUserByRoom(NetPacket packet)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(packet);

        // The leading int is read only to move past it, since every later field depends on this
        // stream position.
        int nsPlayerId = bitStream.ReadInt();//0

        bool isHave = false;

        PlayerData pData = null;
        List<PlayerData> listData = GameProData.Inst().playerDataList;
        List<PlayerData> listData_Judge = GameProData.Inst().playerDataListByJudge;
        // The lock is taken on the shared GameProData instance, which the delete handler locks
        // too, so their updates to the shared list do not interleave.
        lock (GameProData.Inst())
        {
            // Reads must stay in this exact order and width (ints, bytes, a 32-wide fixed string)
            // to match the packet layout; swapping any two shifts every field after them.
            GameProData.Inst().addPlayerData.id = bitStream.ReadInt();
            GameProData.Inst().addPlayerData.name = bitStream.ReadFixLengthString(32);
            GameProData.Inst().addPlayerData.postion = bitStream.ReadByte();
            GameProData.Inst().addPlayerData.icon = bitStream.ReadInt();
            GameProData.Inst().addPlayerData.lv = bitStream.ReadByte();
            GameProData.Inst().addPlayerData.vipLv = bitStream.ReadByte();
            GameProData.Inst().addPlayerData.isHomeowners = bitStream.ReadByte();
            GameProData.Inst().addPlayerData.teamId = bitStream.ReadInt();
            GameProData.Inst().addPlayerData.GuildIconId = bitStream.ReadInt();
            GameProData.Inst().addPlayerData.state = bitStream.ReadByte();
            GameProData.Inst().addPlayerData.troops = bitStream.ReadByte();
            GameProData.Inst().addPlayerData.CountryId = bitStream.ReadInt();
            GameProData.Inst().addPlayerData.uavid = bitStream.ReadInt();
            GameProData.Inst().addPlayerData.uavLv = bitStream.ReadInt();
            GameProData.Inst().addPlayerData.skinid = bitStream.ReadInt();
            GameProData.Inst().addPlayerData.IsGM = bitStream.ReadByte();
            GameProData.Inst().addPlayerData.IsJudge = bitStream.ReadByte();
            int dataId = GameProData.Inst().addPlayerData.id;
            // The duplicate check scans playerDataList only; playerDataListByJudge is not searched
            // here.
            for (int i = 0; i < listData.Count; i++)
            {
                pData = listData[i];
                if (dataId == pData.id)
                {
                    isHave = true;
                    break;
                }
            }
        }
        if (isHave == false)
        {
            // A fresh object is built rather than storing addPlayerData itself, because that
            // scratch record is reused and overwritten by the next add packet.
            pData = new PlayerData();
            pData.id = GameProData.Inst().addPlayerData.id;
            pData.name = GameProData.Inst().addPlayerData.name;
            pData.postion = GameProData.Inst().addPlayerData.postion;
            pData.icon = GameProData.Inst().addPlayerData.icon;
            pData.lv = GameProData.Inst().addPlayerData.lv;
            pData.vipLv = GameProData.Inst().addPlayerData.vipLv;
            pData.isHomeowners = GameProData.Inst().addPlayerData.isHomeowners;
            pData.teamId = GameProData.Inst().addPlayerData.teamId;
            pData.GuildIconId = GameProData.Inst().addPlayerData.GuildIconId;
            pData.state = GameProData.Inst().addPlayerData.state;
            pData.troops = GameProData.Inst().addPlayerData.troops;
            pData.CountryId = GameProData.Inst().addPlayerData.CountryId;
            pData.uavid = GameProData.Inst().addPlayerData.uavid;
            pData.uavLv = GameProData.Inst().addPlayerData.uavLv;
            pData.skinid = GameProData.Inst().addPlayerData.skinid;
            pData.IsGM = GameProData.Inst().addPlayerData.IsGM;
            pData.IsJudge = GameProData.Inst().addPlayerData.IsJudge;
            // An IsJudge of 0 puts the player in the regular list; any other value, such as 1,
            // puts them in the judge list.
            if (pData.IsJudge == 0)
            {
                listData.Add(pData);
            }
            else
            {
                listData_Judge.Add(pData);
            }

            // The changed id is stored before the notification is queued, so whatever handles
            // AddRoomSucees can find which entry to refresh.
            GameRunningData.Instance.ChangeRoomItemId = pData.id;
            ReceiveNotify.AddMessage((int)NetTeam.EI.AddRoomSucees);
        }
    }
}
