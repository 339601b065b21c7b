/*
 * Decodes a packet into MsgLuckJunbeiMaterial. The receiver reads the message id with TOID. The
 * message constructor reads eight ints, a ushort list count, then that many item id/count pairs
 * through MsgLuckJunbeiMaterialData.Parse, all from one shared stream, before queuing itself on
 * MsgSender.
 */
using CS.Net;
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using UnityEngine;

public class NetReceiveLuckJunbeiMaterial
{
	public NetReceiveLuckJunbeiMaterial(NetPacket package)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginRead(package);
		ushort msgid = 0;
		netBitStream.TOID(out msgid);
		MsgLuckJunbeiMaterial msg = new MsgLuckJunbeiMaterial(netBitStream, msgid);
	}
}
public class MsgLuckJunbeiMaterial : MsgBase
{
	public int playerId;
	public int errorId;
	public int Type;
	public int Additional;
	public int AdditionalItemId;
	public int AdditionalItemCount;
	public int rewardId;
	public int rewardnum;
	public ushort ListCount;
	public List<MsgLuckJunbeiMaterialData> Datalist;
	public MsgLuckJunbeiMaterial(NetBitStream bs, ushort msgid) : base(msgid)
	{
		this.playerId = bs.ReadInt();
		this.errorId = bs.ReadInt();
		this.Type = bs.ReadInt();
		this.Additional = bs.ReadInt();
		this.AdditionalItemId = bs.ReadInt();
		this.AdditionalItemCount = bs.ReadInt();
		this.rewardId = bs.ReadInt();
		this.rewardnum = bs.ReadInt();
		this.ListCount = bs.ReadUShort();
		// With a count of 0, no list is created and Datalist stays null. With a count of 3, the
		// loop calls Parse three times and reads six ints in total.
		if (this.ListCount > 0)
		{
			this.Datalist = new List<MsgLuckJunbeiMaterialData>();
			int num = 0;
			while (num < (long)((ulong)this.ListCount))
			{
				MsgLuckJunbeiMaterialData msgLuckJunbeiMaterialData = new MsgLuckJunbeiMaterialData();
				msgLuckJunbeiMaterialData.Parse(bs);
				this.Datalist.Add(msgLuckJunbeiMaterialData);
				num++;
			}
		}
		MsgSender.Instance.AddMsg(this);
	}
}
public class MsgLuckJunbeiMaterialData : DataBase
{
	public int ItemId;
	public int ItemCount;
	public MsgLuckJunbeiMaterialData()
	{
	}
	public void Parse(NetBitStream bs)
	{
		this.ItemId = bs.ReadInt();
		this.ItemCount = bs.ReadInt();
	}
}
