/*
 * Reads the header int, lets FriendListManager parse one friend record from the rest of the
 * stream, adds or refreshes that friend, and flags the list for refresh.
 */
using UnityEngine;
using CS.Net;


public class NetReceiveFriendListInfo
{
    public NetReceiveFriendListInfo(NetPacket pack)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(pack);

        int msgConnID = inputStream.ReadInt();


        DataFriend f = GameProData.Inst().FriendListManager.GetDataFriendByStream(inputStream);
        GameProData.Inst().FriendListManager.AddFriendOrRefreshFriend(f);
        GameProData.Inst().FriendListManager.isRefreshFriendList = true;
    }
}
