/*
 * Decodes a counted catalog list from a packet. The receiver reads the message id via TOID.
 * MsgJunBeiLuckCatalog then reads the player id and a ushort count, parses that many
 * MsgJunBeiLuckCatalogData entries in turn from the same stream, and queues itself on MsgSender.
 */
using CS.Net;
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using UnityEngine;

public class NetReceiveJunBeiLuckCatalog
{
	public NetReceiveJunBeiLuckCatalog(NetPacket package)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginRead(package);
		ushort msgid = 0;
		netBitStream.TOID(out msgid);
		MsgJunBeiLuckCatalog msg = new MsgJunBeiLuckCatalog(netBitStream, msgid);
	}
}
public class MsgJunBeiLuckCatalog : MsgBase
{
	public int playerId;
	public ushort listCount;
	public List<MsgJunBeiLuckCatalogData> datalist;
	public MsgJunBeiLuckCatalog(NetBitStream bs, ushort msgid) : base(msgid)
	{
		this.playerId = bs.ReadInt();
		this.listCount = bs.ReadUShort();
		// When listCount is 0, datalist is never created and stays null rather than empty, so
		// readers of this message must check for null before iterating.
		if (this.listCount > 0)
		{
			this.datalist = new List<MsgJunBeiLuckCatalogData>();
			int num = 0;
			while (num < (long)((ulong)this.listCount))
			{
				MsgJunBeiLuckCatalogData msgJunBeiLuckCatalogData = new MsgJunBeiLuckCatalogData();
				msgJunBeiLuckCatalogData.Parse(bs);
				this.datalist.Add(msgJunBeiLuckCatalogData);
				num++;
			}
		}
		MsgSender.Instance.AddMsg(this);
	}
}
public class MsgJunBeiLuckCatalogData : DataBase
{
	public int Type;
	public int Icon;
	public string name;
	public MsgJunBeiLuckCatalogData()
	{
	}
	public void Parse(NetBitStream bs)
	{
		this.Type = bs.ReadInt();
		this.Icon = bs.ReadInt();
		this.name = bs.ReadFixLengthString(32);
	}
}
