/*
 * Decodes a packet into MsgLuckMaterialRefresh. After the receiver reads the message id via TOID,
 * the constructor reads a fixed run of ints and two ushorts in declaration order and queues the
 * message on MsgSender. The player id goes into a private field, so consumers see only the other
 * values.
 */
using CS.Net;
using System.Security.Permissions;
using UnityEngine;

public class NetReceiveLuckMaterialRefresh
{
	public NetReceiveLuckMaterialRefresh(NetPacket package)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginRead(package);
		ushort msgid = 0;
		netBitStream.TOID(out msgid);
		MsgLuckMaterialRefresh msg = new MsgLuckMaterialRefresh(netBitStream, msgid);
	}
}
public class MsgLuckMaterialRefresh : MsgBase
{
	private int uerId;
	public int type;
	public int freetimer;
	public ushort freeCount;
	public ushort freeTotal;
	public int buyOneItemId;
	public int buyOneItemCount;
	public int buyTenItemId;
	public int buyTenItemCount;
	public int buyTendesId;
	public int buyTendesNum;
	public int payoff;
	public int payoffNum;
	public int payoffOneItemNum;
	public int payoffTenItemNum;
	public MsgLuckMaterialRefresh(NetBitStream bs, ushort msgid) : base(msgid)
	{
		this.uerId = bs.ReadInt();
		this.type = bs.ReadInt();
		this.freetimer = bs.ReadInt();
		// freeCount and freeTotal are read as ushorts while their neighbours are ints, so each
		// read width must match the packet layout field by field.
		this.freeCount = bs.ReadUShort();
		this.freeTotal = bs.ReadUShort();
		this.buyOneItemId = bs.ReadInt();
		this.buyOneItemCount = bs.ReadInt();
		this.buyTenItemId = bs.ReadInt();
		this.buyTenItemCount = bs.ReadInt();
		this.buyTendesId = bs.ReadInt();
		this.buyTendesNum = bs.ReadInt();
		this.payoff = bs.ReadInt();
		this.payoffNum = bs.ReadInt();
		this.payoffOneItemNum = bs.ReadInt();
		this.payoffTenItemNum = bs.ReadInt();
		MsgSender.Instance.AddMsg(this);
	}
}
