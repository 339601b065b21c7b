/*
 * Decodes the match player list. After four skipped ints, a signed short count gives the number of
 * ESRepostData records. The records are read in full and broadcast as one list under
 * RECEIVE_PLAYER_INFO_MATCH.
 */
using System.Collections.Generic;
using CS.Net;
using UnityEngine;

/// <summary> 网络发来玩家信息列表(由于比赛) </summary>
public class NetReceiveGetPlayerInfoListByMatch
{
	
	public NetReceiveGetPlayerInfoListByMatch( NetPacket package )
	{
		NetBitStream bs = new NetBitStream();
		bs.BeginRead(package);

        bs.ReadInt();
        bs.ReadInt();
        bs.ReadInt();
        bs.ReadInt();

		// A count of zero or less skips the loop and broadcasts an empty list.
		short num = bs.ReadShort();
		List<ESRepostData> list = new List<ESRepostData>();
		ESRepostData data = null;

		for( short i = 0; i < num; i++ )
		{
			data = new ESRepostData();
            // Each record is seven ints, two 32-length strings (guild, then name), three reward
            // id/count pairs, then vip, icon, guildIcon, VIP state and point ints. Every field
            // comes from the packet.
            data.ID = bs.ReadInt();
            data.rankingValue = bs.ReadInt();
            data.killValue = bs.ReadInt();
            data.killByHeadValue = bs.ReadInt();
            data.deadValue = bs.ReadInt();
            data.nationalityId = bs.ReadInt();
            data.lv = bs.ReadInt();
            data.guild = bs.ReadFixLengthString(32);
            data.playerName = bs.ReadFixLengthString(32);
            data.rewardID1 = bs.ReadInt();
            
            data.rewardNum1 = bs.ReadInt();

            data.rewardID2 = bs.ReadInt();
            data.rewardNum2 = bs.ReadInt();

            data.rewardID3 = bs.ReadInt();
            data.rewardNum3 = bs.ReadInt();

            data.vip = bs.ReadInt();
            data.icon = bs.ReadInt();
            data.guildIcon = bs.ReadInt();
            int vipState = bs.ReadInt();
            // Any VIP state above 0 sets vipAct; a state of 0 or below clears it.
            if (vipState > 0)
                data.vipAct = true;
            else
                data.vipAct = false;

            data.point = bs.ReadInt();
			list.Add( data );
		}
		Broadcast.BroadcastMsg.Instance.Broadcast<List<ESRepostData>>(ReceiveMsg.RECEIVE_PLAYER_INFO_MATCH.ToString(), list);
	}
}
