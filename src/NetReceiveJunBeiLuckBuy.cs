/*
 * Turns an incoming packet into a MsgJunBeiLuckBuy. The receiver opens the packet and reads the
 * message id with TOID. The message constructor then reads four ints in wire order and queues
 * itself on MsgSender.
 */
using CS.Net;
using System.Security.Permissions;
using UnityEngine;

public class NetReceiveJunBeiLuckBuy
{
	public NetReceiveJunBeiLuckBuy(NetPacket package)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginRead(package);
		ushort msgid = 0;
		netBitStream.TOID(out msgid);
		MsgJunBeiLuckBuy msg = new MsgJunBeiLuckBuy(netBitStream, msgid);
	}
}
public class MsgJunBeiLuckBuy : MsgBase
{
	public int playerId;
	public int ErrorId;
	public int ItemId;
	public int ItemCount;
	public MsgJunBeiLuckBuy(NetBitStream bs, ushort msgid) : base(msgid)
	{
		this.playerId = bs.ReadInt();
		this.ErrorId = bs.ReadInt();
		this.ItemId = bs.ReadInt();
		this.ItemCount = bs.ReadInt();
		MsgSender.Instance.AddMsg(this);
	}
}
