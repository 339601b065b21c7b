/*
 * Reads the message id and passes the rest of the stream to MsgUdpProtocol, constructed with that
 * id.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveUdpProtocol
{
    public NetReceiveUdpProtocol(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(package);

        ushort msgid = 0;

        bs.TOID(out msgid);

        MsgUdpProtocol msgBase = new MsgUdpProtocol(bs, msgid);

    }
}
