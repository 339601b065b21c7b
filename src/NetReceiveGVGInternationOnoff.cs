/*
 * Parses the international GVG switch into MsgGVGInternationOnoff and queues it on MsgSender.
 */
using UnityEngine;
using CS.Net;


public class NetReceiveGVGInternationOnoff 
{
    public NetReceiveGVGInternationOnoff(CS.Net.NetPacket package)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(package);
        ushort msgid = 0;
        inputStream.TOID(out msgid);
        MsgGVGInternationOnoff msg = new MsgGVGInternationOnoff(inputStream, msgid);
    }
}

public class MsgGVGInternationOnoff : MsgBase
{
    public int Result;
    private int PlayerId;

    public MsgGVGInternationOnoff(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        PlayerId = bs.ReadInt();
        // The result is written to GameProData.gvgInternationOnOff before AddMsg runs, so the
        // stored value is already set when the message is queued.
        Result = bs.ReadInt();
        GameProData.Inst().gvgInternationOnOff = Result;

        MsgSender.Instance.AddMsg(this);

    }

}
