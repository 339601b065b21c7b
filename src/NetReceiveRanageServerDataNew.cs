/*
 * Reads the message id with TOID and passes the stream and id to a RanageServerData constructor.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveRanageServerDataNew
{

    public NetReceiveRanageServerDataNew(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id = 0;
        bs.TOID(out id);
        RanageServerData msg = new RanageServerData(bs, id);

    }
}
