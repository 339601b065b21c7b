/*
 * Decodes another player's profile. The receiver skips the user id and reads the message id, and
 * MsgOtherPlayerInfo reads the remaining fields into a DataOtherPlayer, then queues itself for
 * MsgSender. Every value is read by position from the same stream, so the read order must match
 * the server's layout exactly.
 */
using UnityEngine;
using CS.Net;
/// <summary>
/// 10-9 得到其他玩家信息 123
/// </summary>
public class NetReceiveGetOtherPlayerData
{
    public NetReceiveGetOtherPlayerData(NetPacket package)
    {
        NetBitStream ns = new NetBitStream();
        ns.BeginRead(package);
        // In this packet the user id comes before the message id, so it must be read first, and it
        // only advances the stream.
        int userid = ns.ReadInt();
        ushort id = 0;
        ns.TOID(out id);
        MsgOtherPlayerInfo mData = new MsgOtherPlayerInfo(ns, id);
    }
}

public class MsgOtherPlayerInfo : MsgBase
{
    public DataOtherPlayer playerData;//他人玩家数据（来自MsgOtherPlayerInfo）
    public MsgOtherPlayerInfo(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        int id = bs.ReadInt();
        int vLevel = bs.ReadInt();
        int vVip = bs.ReadInt();
        int vIsOnline = bs.ReadInt();
        // The name takes a fixed length of 32 whatever its actual length.
        string vPlayerName = bs.ReadFixLengthString(32);
        int zhuwuqiId_1 = bs.ReadInt();
        int fuwuqiId_1 = bs.ReadInt();
        int jinzhanId_1 = bs.ReadInt();
        int showleiId = bs.ReadInt();
        int shanguangdanId = bs.ReadInt();
        int yanwudanId = bs.ReadInt();
        int fanjuId = bs.ReadInt();
        int bodyId = bs.ReadInt();
        int bodyId1 = bs.ReadInt();
        // Nothing is read for toukui, so it reaches playerData as 0.
        int toukui = 0;
        // Head, country and skin ids are declared here but read only at the end of the packet,
        // after the PVP block.
        int PlayerHeadId = 0;
        int PlayerCountryId = 0;
        int PlayerSkinId = 0;
        int uavId = bs.ReadInt();
        int uavLevel = bs.ReadInt();

        int teamId = bs.ReadInt();
        int sex = bs.ReadInt();

        int avatarId = bs.ReadInt();

        // The rank block is six ints starting with level; the PVP block below has no level and
        // ends with escapeCount instead.
        DataPtherPlayerFight rankData = new DataPtherPlayerFight();

        rankData.level = bs.ReadInt();
        rankData.rifleman = bs.ReadInt();
        rankData.kill = bs.ReadInt();
        rankData.death = bs.ReadInt();
        rankData.winCount = bs.ReadInt();
        rankData.maxCount = bs.ReadInt();

        DataPtherPlayerFight pvpData = new DataPtherPlayerFight();

        pvpData.rifleman = bs.ReadInt();
        pvpData.kill = bs.ReadInt();
        pvpData.death = bs.ReadInt();
        pvpData.winCount = bs.ReadInt();
        pvpData.maxCount = bs.ReadInt();
            pvpData.escapeCount = bs.ReadInt();
       
           
            PlayerHeadId = bs.ReadInt();
            PlayerCountryId = bs.ReadInt();
            PlayerSkinId = bs.ReadInt();

        // playerData is built only after the whole packet is read, so the queued message is fully
        // populated.
        playerData = new DataOtherPlayer();
        playerData.id = id;
        playerData.vLevel = vLevel;
        playerData.vVip = vVip;           
        playerData.vIsOnline = vIsOnline; 
        playerData.vPlayerName = vPlayerName;
        playerData.showleiId = showleiId;
        playerData.shanguangdanId = shanguangdanId;
        playerData.yanwudanId = yanwudanId;
        playerData.fanjuId = fanjuId;
        playerData.zhuwuqiId_1 = zhuwuqiId_1;
        playerData.fuwuqiId_1 = fuwuqiId_1;
        playerData.jinzhanId_1 = jinzhanId_1;
        playerData.uavId = uavId;
        playerData.uavLevel = uavLevel;
        playerData.teamId = teamId;
        playerData.sex = sex;
        playerData.toukui = toukui;
        playerData.avatarId = avatarId;

        playerData.RankData = rankData;
        playerData.PVPData = pvpData;

        playerData.playerHeadId = PlayerHeadId;
        playerData.playerCountryId = PlayerCountryId;
        playerData.playerSkinId = PlayerSkinId;

        MsgSender.Instance.AddMsg(this);
    }
}
