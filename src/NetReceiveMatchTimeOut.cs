/*
 * On a match timeout, skips one int, clears the matching and match-mode-lock flags, and posts
 * notification 17.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveMatchTimeOut : MonoBehaviour
{
    public NetReceiveMatchTimeOut(NetPacket packet)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(packet);
		bs.ReadInt();
        GameProData.Inst().IsMatching = false;
		GameProData.Inst().LockSwapMatchMode =  false;
		ReceiveNotify.AddMessage(17);
    }
}
