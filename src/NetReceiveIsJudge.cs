/*
 * After TOID reads the message ID, MsgIsJudge reads a player ID and then a result. It stores the
 * result as the local player's ISJudge and passes itself to MsgSender.Instance.AddMsg.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveIsJudge  {

    public NetReceiveIsJudge(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgId = 0;
        bs.TOID(out msgId);

        MsgIsJudge msg = new MsgIsJudge(bs, msgId);
    }
}

public class MsgIsJudge : MsgBase
{
    public int Result;
    int PlayerId;

    public MsgIsJudge(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        PlayerId = bs.ReadInt();
        Result = bs.ReadInt();

        GameProData.Inst().player.me.ISJudge = Result;
        MsgSender.Instance.AddMsg(this);
    }
}
