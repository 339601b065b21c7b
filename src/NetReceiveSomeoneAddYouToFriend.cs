/*
 * Records an incoming friend request. The packet gives the receiver id, the applicant id, a
 * 32-length name and a 64-length message. These become a new apply entry with status 0 and rank 1,
 * and then the apply list is flagged for refresh.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveSomeoneAddYouToFriend
{
    public NetReceiveSomeoneAddYouToFriend(NetPacket package)
    {
        NetBitStream _NetBitStream = new NetBitStream();
        _NetBitStream.BeginRead(package);

        // The receiver's id comes first and the applicant's id second.
        int _targetPlayerID = _NetBitStream.ReadInt();
        int _playerId = _NetBitStream.ReadInt();
        string _applyPlayerName = _NetBitStream.ReadFixLengthString(32);
        string _applyMsg = _NetBitStream.ReadFixLengthString(64);

        Debug.Log("有玩家添加你为好友  id == " + _playerId.ToString() + "   " + _applyPlayerName);

        DataFriendApply _ddata = new DataFriendApply();
        _ddata.id = _playerId;
        _ddata.name = _applyPlayerName;
        _ddata.stat = 0;
        _ddata.applyMsg = _applyMsg;
        _ddata.rank = 1;
        GameProData.Inst().FriendApplyListManager.AddFriendOrRefreshFriendApply(_ddata);

        GameProData.Inst().FriendApplyListManager.isRefreshFriendApplyList = true;
    }
}
