/*
 * Decodes the list of just-finished matches with the same layout as the player's own match list.
 * Three ints are skipped and a signed short count is read. Each record is id, quality, time and a
 * 32-length normalized name, and the list is broadcast under RECEIVE_SHORT_TIME_MATCH_LIST.
 */
using System.Collections.Generic;
using CS.Net;
using UnityEngine;

/// <summary> 网络发来刚刚结束比赛列表 </summary>
public class NetReceiveShortTimeMatchList
{
	
	public NetReceiveShortTimeMatchList( NetPacket package )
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

		Broadcast.BroadcastMsg.Instance.Broadcast<List<ESMatchData>>(ReceiveMsg.RECEIVE_SHORT_TIME_MATCH_LIST.ToString(),list);
	}
}
