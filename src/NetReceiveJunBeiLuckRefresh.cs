/*
 * Decodes a refresh message whose entry list has no count on the wire. After TOID reads the
 * message id, MsgJunBeiLuckRefresh reads four ints and then exactly 12 MsgJunBeiLuckRefreshData
 * entries of three ints each. dataList therefore always holds 12 items when the message is queued
 * on MsgSender.
 */
using CS.Net;
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using UnityEngine;

public class NetReceiveJunBeiLuckRefresh
{
	public NetReceiveJunBeiLuckRefresh(NetPacket package)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginRead(package);
		ushort msgid = 0;
		netBitStream.TOID(out msgid);
		MsgJunBeiLuckRefresh msg = new MsgJunBeiLuckRefresh(netBitStream, msgid);
	}
}
public class MsgJunBeiLuckRefresh : MsgBase
{
	public int playerId;
	public int Type;
	public int BuyOneItemId;
	public int BuyOneItemCount;
	public List<MsgJunBeiLuckRefreshData> dataList;
	public MsgJunBeiLuckRefresh(NetBitStream bs, ushort msgid) : base(msgid)
	{
		this.playerId = bs.ReadInt();
		this.Type = bs.ReadInt();
		this.BuyOneItemId = bs.ReadInt();
		this.BuyOneItemCount = bs.ReadInt();
		this.dataList = new List<MsgJunBeiLuckRefreshData>();
		// The 12 is fixed by this reader; if the packet carries a different number of entries,
		// every read after the list falls out of alignment.
		for (int i = 0; i < 12; i++)
		{
			MsgJunBeiLuckRefreshData msgJunBeiLuckRefreshData = new MsgJunBeiLuckRefreshData();
			msgJunBeiLuckRefreshData.Parse(bs);
			this.dataList.Add(msgJunBeiLuckRefreshData);
		}
		MsgSender.Instance.AddMsg(this);
	}
}
public class MsgJunBeiLuckRefreshData : DataBase
{
	public int ItemId;
	public int ItemCount;
	public int ItemHave;
	public MsgJunBeiLuckRefreshData()
	{
	}
	public void Parse(NetBitStream bs)
	{
		this.ItemId = bs.ReadInt();
		this.ItemCount = bs.ReadInt();
		this.ItemHave = bs.ReadInt();
	}
}
