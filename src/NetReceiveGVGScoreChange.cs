/*
 * Reads a GvG score-change packet and stores its score in rewardPointAdd.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveGVGScoreChange
{
    public NetReceiveGVGScoreChange(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        int reference = bs.ReadInt();
        int score = bs.ReadInt();

        // The score is assigned, not added, so each packet overwrites the previous value.
        GameProData.Inst().rewardPointAdd = score;
        
    }
    
}
