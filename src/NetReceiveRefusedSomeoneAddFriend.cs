/*
 * Sets the refused applicant's entry to status 2 and raises the refresh flag so the apply list is
 * rebuilt.
 */
using CS.Net;

public class NetReceiveRefusedSomeoneAddFriend
{
    public NetReceiveRefusedSomeoneAddFriend(NetPacket package)
    {
        NetBitStream _NetBitStream = new NetBitStream();
        _NetBitStream.BeginRead(package);
        int _playerId = _NetBitStream.ReadInt();
        int _targetPlayerId = _NetBitStream.ReadInt();

        GameProData.Inst().FriendApplyListManager.friendApplyList[_targetPlayerId].stat = 2;

        GameProData.Inst().FriendApplyListManager.isRefreshFriendApplyList = true;
    }
}
