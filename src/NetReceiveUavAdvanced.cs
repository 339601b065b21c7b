/*
 * The wrapper reads the message id and the player id; MsgUavAdvanced then reads the error id and
 * queues itself with MsgSender.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveUavAdvanced
{
    public NetReceiveUavAdvanced(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(package);

        ushort msgid = 0;

        bs.TOID(out msgid);

        // Read here so that the message starts reading at the error id.
        int playerId = bs.ReadInt();

        MsgUavAdvanced msgBase = new MsgUavAdvanced(bs, msgid);

    }
}

public class MsgUavAdvanced : MsgBase
{
    /// <summary>
    /// 0成功，1金币不足1无人机已达，最大等级，2无人机未达最大等级
    /// </summary>
    public int errorId;    

    public MsgUavAdvanced(NetBitStream bs, ushort msgid) : base(msgid)
    {
        errorId = bs.ReadInt();       
        MsgSender.Instance.AddMsg(this);
    }
}
