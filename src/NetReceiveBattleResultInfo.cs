/*
 * Decodes accumulated battle-result rewards. BattleResultInfo reads a player id and a ushort
 * count, then parses that many BattleResultInfoData records, each made of four ints and a
 * 32-length name.
 */
using System;
using System.Collections.Generic;
using CS.Net;
using UnityEngine;

/// <summary> 接收[战斗结果:累计奖励] </summary>
public class NetReceiveBattleResultInfo
{
    public NetReceiveBattleResultInfo(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgType = 0;
        bs.TOID(out msgType);
        BattleResultInfo msg = new BattleResultInfo(bs, msgType);
    }
}
public class BattleResultInfo : MsgBase
{
    public int playerId = 0;
    public ushort num = 0;
    public List<BattleResultInfoData> dataList;

    public BattleResultInfo(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        playerId = bs.ReadInt();
        num = bs.ReadUShort();
        // With a count of 0, dataList stays null and the message is never queued with MsgSender.
        if (num > 0)
        {
            dataList = new List<BattleResultInfoData>();
            for (int i = 0; i < num; i++)
            {
                BattleResultInfoData data = new BattleResultInfoData();
                data.Parse(bs);
                dataList.Add(data);
            }
            CSDebug.Log("BattleResultInfo->:"+dataList.Count);
            MsgSender.Instance.AddMsg(this);
        }

    }
}
public class BattleResultInfoData : DataBase
{
    public int playerId;
    public int itemID;
    public int num;
    public int isACE;
	
	public string playerName;

	public void Parse(NetBitStream bs)
    {
		playerId = bs.ReadInt(); 
   		itemID = bs.ReadInt();
		num = bs.ReadInt();
		isACE = bs.ReadInt();
        // The name has a fixed width of 32 on the wire, with no length prefix.
        playerName = bs.ReadFixLengthString(32);
    }
}
