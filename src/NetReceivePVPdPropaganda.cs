/*
 * Reads the message ID with TOID and hands the stream, positioned after it, to a new
 * MsgRaidPropaganda.
 */
using UnityEngine;

using CS.Net;

public class NetReceivePVPdPropaganda
{
    public  NetReceivePVPdPropaganda(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgId = 0;
        bs.TOID(out msgId);

        MsgRaidPropaganda msg = new MsgRaidPropaganda(bs, msgId);

    }
}
