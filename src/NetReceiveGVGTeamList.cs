/*
 * Skips the message id and passes the rest of the packet to MsgGetGvGTeamList's constructor.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveGVGTeamList
{
    public NetReceiveGVGTeamList(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        MsgGetGvGTeamList info = new MsgGetGvGTeamList(bs, msgid);

    }
}
