/*
 * Reads a message id and a length integer, then MsgJudgeFindPlayer reads a result code and a
 * defPlayerId, logs both and is dispatched with Send instead of being queued through MsgSender.
 */
using CS.Net;
using UnityEngine;
public class NetReceiveJudgeFindPlayer
{
    public NetReceiveJudgeFindPlayer(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id = 0;
        bs.TOID(out id);
        int msgLenth = bs.ReadInt();
        MsgJudgeFindPlayer msg = new MsgJudgeFindPlayer(bs, id);
        msg.Send();
    }
}
public class MsgJudgeFindPlayer : MsgBase
{
    public int result;
    public int defPlayerId;
    public MsgJudgeFindPlayer(NetBitStream bs, ushort msgid) : base(msgid)
    {
        this.result = bs.ReadInt();
        this.defPlayerId = bs.ReadInt();
        Debug.LogError("MsgJudgeFindPlayer,result" + result + ",def->" + defPlayerId);

    }
}
