/*
 * Reads a level value from the packet and stores it in the static ChatSendPart.mChatLevelLimit,
 * replacing the previous limit.
 */
using CS.Net;

public class NetReceiveChatLevelLimit
{
    public NetReceiveChatLevelLimit(NetPacket package)
    {
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        mReceiveNetBitStream.BeginRead(package);
        int size = mReceiveNetBitStream.ReadInt();
        int level = mReceiveNetBitStream.ReadInt();
        NewChat.part.ChatSendPart.mChatLevelLimit = level;
    }
}
