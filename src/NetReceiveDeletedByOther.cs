/*
 * Handles notice that another player removed this one as a friend: after the header int, that
 * player is dropped from the friend list and the list is flagged for refresh.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveDeletedByOther
{

    public NetReceiveDeletedByOther(NetPacket pack)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(pack);

        //读协议号
        int msdConnID = inputStream.ReadInt();


        int playerId = inputStream.ReadInt();

        Debug.Log("玩家被对方删除好友返回 对方id  = " + playerId);

        GameProData.Inst().FriendListManager.RemoveFriendFormListByID(playerId);
        GameProData.Inst().FriendListManager.isRefreshFriendList = true;
    }
}
