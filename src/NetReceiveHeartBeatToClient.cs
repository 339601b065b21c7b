/*
 * Handles the heartbeat broadcast: after the message id is read, MsgHeartBeatToClient reads one
 * int time value and queues itself for MsgSender.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 心跳广播 
/// </summary>
public class NetReceiveHeartBeatToClient
{
    public NetReceiveHeartBeatToClient(NetPacket package)
    {
        NetBitStream ns = new NetBitStream();
        ns.BeginRead(package);
        ushort id = 0;
        ns.TOID(out id);
        MsgHeartBeatToClient msg= new MsgHeartBeatToClient(ns, id);
    }
}

public class MsgHeartBeatToClient:MsgBase
{
    public int Time;
    public MsgHeartBeatToClient(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        Time = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
