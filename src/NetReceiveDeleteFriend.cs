/*
 * Handles the reply to deleting a friend. On result 0 the player is removed from mFriendList. If
 * WinFriend's Friend tab is current, its static deleteFriendId and deleteFriendTabType are set to
 * that player and tab. Other results change nothing.
 */
using CS.Net;

public class NetReceiveDeleteFriend
{
    public NetReceiveDeleteFriend(NetPacket package)
    {
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        mReceiveNetBitStream.BeginRead(package);
        int size = mReceiveNetBitStream.ReadInt();
        int result = mReceiveNetBitStream.ReadInt();
        int playerId = mReceiveNetBitStream.ReadInt();
        switch (result)
        {
            case 0:
                // 成功
                if (GameProData.Inst().mFriendManager.mFriendList.ContainsKey(playerId))
                {
                    GameProData.Inst().mFriendManager.mFriendList.Remove(playerId);
                }
                if (WinFriend.currEFriendTabType == WinFriend.EFriendTabType.Friend)
                {
                    WinFriend.deleteFriendId = playerId;
                    WinFriend.deleteFriendTabType = WinFriend.EFriendTabType.Friend;
                }
                break;
        }
    }
}
