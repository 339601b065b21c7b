/*
 * Reads one int after the size and stores it as GameProData's mChatProhibitState, overwriting the
 * state held before.
 */
using CS.Net;

public class NetReceiveChatProhibitState
{
    public NetReceiveChatProhibitState(NetPacket package)
    {
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        mReceiveNetBitStream.BeginRead(package);
        int size = mReceiveNetBitStream.ReadInt();
        int state = mReceiveNetBitStream.ReadInt();
        GameProData.Inst().mChatProhibitState = state;
    }
}
