/*
 * Handles the server's reply to refusing a friend application. When state is 0 the applicant is
 * removed from the pending list, and if the friend window is on the apply tab it is also marked
 * for removal from that view. State 1 only logs.
 */
using CS.Net;

public class NetReceiveRefusedApplyAdd
{
    public NetReceiveRefusedApplyAdd(NetPacket package)
    {
        NetBitStream _NetBitStream = new NetBitStream();
        _NetBitStream.BeginRead(package);
        int _playerId = _NetBitStream.ReadInt();
        int _state = _NetBitStream.ReadInt();
        int _targetPlayerId = _NetBitStream.ReadInt();

        if (_state == 0)
        {
            if (GameProData.Inst().mFriendManager.mFriendApplyList.ContainsKey(_targetPlayerId))
            {
                GameProData.Inst().mFriendManager.mFriendApplyList.Remove(_targetPlayerId);
            }
            // deleteFriendId and the tab type are set only when the apply tab is current, and they
            // are left for the friend window to act on.
            if (WinFriend.currEFriendTabType == WinFriend.EFriendTabType.Apply)
            {
                WinFriend.deleteFriendId = _targetPlayerId;
                WinFriend.deleteFriendTabType = WinFriend.EFriendTabType.Apply;
            }
        }
        else if (_state == 1)
        {
            UnityEngine.Debug.Log("玩家拒觉申请返回能失败");
        }

        // Constructed for every state, including 0, 1 and any other value.
        MsgFriendRedPoint _msg = new MsgFriendRedPoint();
    }
}
