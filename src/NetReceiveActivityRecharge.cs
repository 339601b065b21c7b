/*
 * Decodes a recharge activity packet: after the message id, four ints are read, the first only to
 * move past it, then a ushort count decides whether one ActivityShowData is parsed into Data.
 */
using CS.Net;
using System;
using System.Collections.Generic;
using UnityEngine;

public class NetReceiveActivityRecharge
{
    public NetReceiveActivityRecharge(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        MsgActivityRecharge msg = new MsgActivityRecharge(bs, msgid);
    }
}

public class MsgActivityRecharge : MsgBase
{
    public int RechargeId;
    public int RechargeCount;
    public int GiveCount;
    public int Type;
    public ActivityShowData Data;
    public List<ActivityShowData> ShowDatas;

    public MsgActivityRecharge(NetBitStream bs, ushort msgid) : base(msgid)
    {
        int playerId = bs.ReadInt();
        RechargeId = bs.ReadInt();
        RechargeCount = bs.ReadInt();
        GiveCount = bs.ReadInt();

        // With a count of 0, Data stays null and nothing more is read before the message is
        // queued.
        int count = bs.ReadUShort();
        if (count > 0)
        {
            Data = new ActivityShowData();
            Data.Parse(bs);
        }
        MsgSender.Instance.AddMsg(this);
    }
}
