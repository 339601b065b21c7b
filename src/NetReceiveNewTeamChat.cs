/*
 * Decodes a team chat line with the same MsgPublicChat layout as the public channel, so both
 * channels produce the same message type.
 */
using CS.Net;
using UnityEngine;

/// <summary> 接收[新:战队频道] </summary>
public class NetReceiveNewTeamChat
{
    public NetReceiveNewTeamChat(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgType = 0;
        bs.TOID(out msgType);

        MsgPublicChat msg = new MsgPublicChat(bs, msgType);
      }
}
