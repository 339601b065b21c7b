/*
 * Reads no fields: it turns on the friend red point flag and queues a MsgFriendRedPoint of type
 * 4010.
 */
using UnityEngine;


using CS.Net;


public class NetReceiveFriendServiceRedPoint
{
    public NetReceiveFriendServiceRedPoint(NetPacket package)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(package);

        GameProData.Inst().mFriendManager.isShowFriendRedPoint = true;
        MsgFriendRedPoint msg = new MsgFriendRedPoint();
    }
}
