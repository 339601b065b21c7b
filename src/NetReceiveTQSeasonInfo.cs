/*
 * Reads the message id with TOID and builds MsgTQSeasonInfo. Its constructor reads eight ints in
 * field order and queues itself on MsgSender, so creating it is the dispatch.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveTQSeasonInfo
	{
		public NetReceiveTQSeasonInfo (NetPacket package)
		{
			CS.Net.NetBitStream bs = new CS.Net.NetBitStream ();
			bs.BeginRead (package);
           
			ushort msgid	= 0;
			bs.TOID(out msgid);
			MsgTQSeasonInfo msgBase = new MsgTQSeasonInfo(bs,msgid);
		
		}
}

public class MsgTQSeasonInfo : MsgBase
{
	public int PlayerId;
	public int SeasonId;
	public int KillCount;
	public int HeadCount;
	public int WinTeamCount;
	public int TotalCount;
	public int Score;
	public int Rank;
	public MsgTQSeasonInfo (CS.Net.NetBitStream bs,ushort msgid) : base(msgid)
	{
		// The field order must match the packet exactly, since no field carries its own length or
		// tag.
		PlayerId		= bs.ReadInt();
		SeasonId 		= bs.ReadInt();
		KillCount 		= bs.ReadInt();
		HeadCount 		= bs.ReadInt();
		WinTeamCount 	= bs.ReadInt();
		TotalCount 		= bs.ReadInt();
		Score 			= bs.ReadInt();
		Rank 			= bs.ReadInt();
		
		MsgSender.Instance.AddMsg (this);
	}
}
