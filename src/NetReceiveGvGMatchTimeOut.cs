/*
 * Reads a time value, clears GameProData's IsMatching and LockSwapMatchMode flags, then posts
 * RECEIVE_GVG_MATCH_CANCEL through ReceiveNotify.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveGvGMatchTimeOut : MonoBehaviour
{

    public NetReceiveGvGMatchTimeOut(NetPacket packet) : base()
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(packet);
        int time = bs.ReadInt();
        GameProData.Inst().IsMatching = false;
        GameProData.Inst().LockSwapMatchMode = false;

        ReceiveNotify.AddMessage(NetReceiveMessageID.RECEIVE_GVG_MATCH_CANCEL);

    }
}
