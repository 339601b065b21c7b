/*
 * Handles the international no-match packet. Only a team id of 0 clears the matching and mode-lock
 * flags and posts the cancel-match notify. Any other team id leaves all state as it was.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveGVGInternationNoMatch
{
    public NetReceiveGVGInternationNoMatch(NetPacket package)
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
