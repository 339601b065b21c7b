/*
 * After TOID reads the message ID, MsgJudgeLock reads a player ID and then a result. It stores the
 * result in the local player's JudgeLock and passes itself to MsgSender.Instance.AddMsg.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveJudgeLock  {

    public NetReceiveJudgeLock(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgId = 0;
        bs.TOID(out msgId);

        MsgJudgeLock msg = new MsgJudgeLock(bs, msgId);
    }
}

public class MsgJudgeLock : MsgBase
{
    public int Result;
    int PlayerId;

    public MsgJudgeLock(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        PlayerId = bs.ReadInt();
        Result = bs.ReadInt();

        GameProData.Inst().player.me.JudgeLock = Result;
        MsgSender.Instance.AddMsg(this);
    }
}
