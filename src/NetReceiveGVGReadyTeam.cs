/*
 * Reads the ready-team packet's reference and team id, then queues a MsgGVGReadyTeam that carries
 * only the message id.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveGVGReadyTeam
{
    public NetReceiveGVGReadyTeam(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        int reference = bs.ReadInt();
        int TeamId = bs.ReadInt();

        MsgGVGReadyTeam msg = new MsgGVGReadyTeam(bs, msgid);
    }

}

public class MsgGVGReadyTeam : MsgBase
{
    public int UserId;

    /// <summary>
    /// Nothing is read from the stream here, and UserId keeps its default of 0.
    /// </summary>
    public MsgGVGReadyTeam(NetBitStream bs, ushort msgid) : base(msgid)
    {

        MsgSender.Instance.AddMsg(this); 

    }

}
