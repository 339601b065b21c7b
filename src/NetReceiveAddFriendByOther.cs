/*
 * Reads an id, then lets FriendListManager.GetDataFriendByStream read a friend record from the
 * same stream, adds or refreshes that friend and sets the isRefreshFriendList flag.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveAddFriendByOther : MonoBehaviour {

    public NetReceiveAddFriendByOther(NetPacket pack)
    {
        NetBitStream data = new NetBitStream();
        data.BeginRead(pack);
        int id = data.ReadInt();
        DataFriend dataFriend =  GameProData.Inst().FriendListManager.GetDataFriendByStream(data);
        GameProData.Inst().FriendListManager.AddFriendOrRefreshFriend(dataFriend);
        GameProData.Inst().FriendListManager.isRefreshFriendList = true;
    }
}
