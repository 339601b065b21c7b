/*
 * Builds the local player's match report. Four leading ints are skipped, then the ranking, kill,
 * killByHead and dead values are read from the packet. ID, flag, icon, level, guild name and
 * player name come from local player and guild data, not the packet. Three reward id/count pairs
 * follow, and the result is broadcast under RECEIVE_ONESELF_INFO_MATCH.
 */
using CS.Net;
using UnityEngine;

/// <summary> 网络发来本角色玩家信息(由于比赛) </summary>
public class NetReceiveGetOneselfInfotByMatch
{
	
	public NetReceiveGetOneselfInfotByMatch( NetPacket package )
	{
		NetBitStream bs = new NetBitStream();
		bs.BeginRead(package);

        bs.ReadInt();
        bs.ReadInt();
        bs.ReadInt();
        bs.ReadInt();

		ESRepostData data = null;
		data = new ESRepostData();
		data.ID = GameProData.Inst().player.me.playerID;
		data.rankingValue = bs.ReadInt();
		data.killValue = bs.ReadInt();
		data.killByHeadValue = bs.ReadInt();
		data.deadValue = bs.ReadInt();
        data.nationalityId = GameProData.Inst().player.me.CountryFlagId;
        data.icon = GameProData.Inst().player.me.icon;
		data.lv = GameProData.Inst().player.me.level;
        string guild = ProxyGuild.Instance.MyGuildData.Name;
		data.guild = guild;
		data.playerName = GameProData.Inst().player.me.playerName;

        data.rewardID1 = bs.ReadInt();
        data.rewardNum1 = bs.ReadInt();

        data.rewardID2 = bs.ReadInt();
        data.rewardNum2 = bs.ReadInt();

        data.rewardID3 = bs.ReadInt();
        data.rewardNum3 = bs.ReadInt();
        Broadcast.BroadcastMsg.Instance.Broadcast<ESRepostData>(ReceiveMsg.RECEIVE_ONESELF_INFO_MATCH.ToString(), data);
	}
}
