/*
 * Reads the message id with TOID and passes the stream to MsgLeaveRoom. Its constructor reads
 * UserId then ErrorId and queues itself on MsgSender, so creating it is the whole dispatch.
 */
using CS.Net;
using UnityEngine;
using Broadcast;

public class NetReceiveLeaveRoom
	{
		public NetReceiveLeaveRoom (NetPacket package)
		{
			CS.Net.NetBitStream bs = new CS.Net.NetBitStream ();
			bs.BeginRead (package);
           
			ushort msgid	= 0;
			bs.TOID(out msgid);
			MsgLeaveRoom msgBase = new MsgLeaveRoom(bs,msgid);
		
		}
}

public class MsgLeaveRoom : MsgBase
{
	public int UserId;
	public int ErrorId;
	public MsgLeaveRoom (CS.Net.NetBitStream bs,ushort msgid) : base(msgid)
	{
		UserId	= bs.ReadInt();
		ErrorId = bs.ReadInt();
		
		MsgSender.Instance.AddMsg (this);
	}
}
