/*
 * Reads one blacklisted player's record from the packet, adds it to the blacklist or refreshes it
 * there through FriendListManager, and sets isRefreshFriendList.
 */
using CS.Net;

public class NetReceiveBlackListInfo
{
    public NetReceiveBlackListInfo(NetPacket pack)
    {
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        mReceiveNetBitStream.BeginRead(pack);
        int size = mReceiveNetBitStream.ReadInt();
        DataFriend data = GameProData.Inst().FriendListManager.GetDataFriendByStream(mReceiveNetBitStream);
        GameProData.Inst().FriendListManager.AddFriendOrRefreshBlack(data);
        GameProData.Inst().FriendListManager.isRefreshFriendList = true;
    }
}
