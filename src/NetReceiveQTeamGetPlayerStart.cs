/*
 * Decodes a batch of per-player states. After the wrapper reads the message id,
 * MsgQTeamGetPlayerStart reads a player id, a 16-bit count and that many id/state int pairs into
 * StateList, then queues itself.
 */
using System;
using System.Collections.Generic;
using CS.Net;
public class NetReceiveQTeamGetPlayerStart 
{
    public NetReceiveQTeamGetPlayerStart(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        UInt16 MsgId;
        bs.TOID(out MsgId);
        MsgQTeamGetPlayerStart data = new MsgQTeamGetPlayerStart(bs, MsgId);
    }
}

public class MsgQTeamGetPlayerStart: MsgBase
{
    public int PlayerId;
    public int Count;
    public int StateId;
    public Dictionary<int, TeamQMState> StateList = new Dictionary<int, TeamQMState>();
    public MsgQTeamGetPlayerStart(NetBitStream bs, UInt16 msgid)
        : base(msgid)
    {
        PlayerId = bs.ReadInt();
        // A count of zero or less reads no pairs. A repeated id overwrites its earlier state: for
        // example, pairs (7,1) then (7,2) leave 7 mapped to 2.
        Count = bs.ReadShort();
        for (int i = 0; i < Count; i++)
        {
            int Tempid = bs.ReadInt();
            int state = bs.ReadInt() ;
            StateList[Tempid] = (TeamQMState)state;
        }
        MsgSender.Instance.AddMsg(this);
    }
    public override Int32 GetId()
    {
        return PlayerId;
    }
}
