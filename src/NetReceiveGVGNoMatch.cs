/*
 * Handles the GvG no-match packet. When the team id is 0, it clears the matching and mode-lock
 * flags and posts the cancel-match notify. A nonzero team id changes nothing.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveGVGNoMatch
{
    public NetReceiveGVGNoMatch(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        int reference = bs.ReadInt();
        int teamId = bs.ReadInt();

        if (teamId == 0)
        {
            GameProData.Inst().IsMatching = false;
            GameProData.Inst().LockSwapMatchMode = false;
            ReceiveNotify.AddMessage((int)MsgId.NMSG_PP_CANCELMATCH_NOTIFY);
        }

    }
}
