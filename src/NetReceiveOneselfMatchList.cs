/*
 * Decodes the player's requested match list. Three ints are skipped, then a signed short count is
 * read. Each record is id, quality and time ints plus a 32-length name normalized by
 * GameStaticData.GetNormalName. The records are broadcast as one list under
 * RECEIVE_ONESELF_MATCH_LIST, and a count of 0 or less gives an empty list.
 */
using System.Collections.Generic;
using CS.Net;
using UnityEngine;

/// <summary> 网络发来本角色请求的比赛列表 </summary>
public class NetReceiveOneselfMatchList
{
	
	public NetReceiveOneselfMatchList( NetPacket package )
	{
		List<ESMatchData> list = new List<ESMatchData>();
		ESMatchData info = null;
		NetBitStream bs = new NetBitStream();
		bs.BeginRead(package);
	
        bs.ReadInt();
        bs.ReadInt();
        bs.ReadInt();
		short num = bs.ReadShort();
		string s = string.Empty;
		for( short i = 0; i < num; i++ )
		{
			info = new ESMatchData();
			info.id = bs.ReadInt();
			info.quality = bs.ReadInt();
			info.time = bs.ReadInt();
			s = bs.ReadFixLengthString(32);
			info.name = GameStaticData.GetNormalName(s);
			list.Add( info );
		}

		Broadcast.BroadcastMsg.Instance.Broadcast<List<ESMatchData>>(ReceiveMsg.RECEIVE_ONESELF_MATCH_LIST.ToString(),list);
	}
}
