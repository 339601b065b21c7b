/*
 * Handles the reply to deleting a friend: the player id after the header int is removed from the
 * friend list, the list is flagged for refresh, and a success tip is queued.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveDeletedFriend
{

    public NetReceiveDeletedFriend(NetPacket pack)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(pack);

        //读协议号
       inputStream.ReadInt();
       int playerId = inputStream.ReadInt();

       Debug.Log("玩家删除某人好友的反悔 id  = " + playerId);

        GameProData.Inst().FriendListManager.RemoveFriendFormListByID(playerId);
        GameProData.Inst().FriendListManager.isRefreshFriendList = true;
        TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.DEL_FRIEND_SUCCESSFUL) });
        
    }
}
