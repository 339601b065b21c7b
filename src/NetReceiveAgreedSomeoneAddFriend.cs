/*
 * Handles the outcome of agreeing to someone's friend request. The friend record is decoded with
 * GetDataFriendByStream before the result is examined. Result 0 sets the matching apply entry's
 * stat to 1, adds or refreshes the friend, raises both refresh flags and constructs a
 * MsgFriendRedPoint. Result 2 only sets the apply entry's stat and its refresh flag. Every other
 * code does nothing.
 */
using CS.Net;

public class NetReceiveAgreedSomeoneAddFriend
{
    public NetReceiveAgreedSomeoneAddFriend(NetPacket package)
    {
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        mReceiveNetBitStream.BeginRead(package);
        int size = mReceiveNetBitStream.ReadInt();
        int result = mReceiveNetBitStream.ReadInt();
        // The record is parsed before the switch so that cases 0 and 2 can look up the apply entry
        // by its friendId.
        DataFriend data = GameProData.Inst().FriendListManager.GetDataFriendByStream(mReceiveNetBitStream);
        switch (result)
        {
            case 0:
                GameProData.Inst().FriendApplyListManager.friendApplyList[data.friendId].stat = 1;
                GameProData.Inst().FriendApplyListManager.isRefreshFriendApplyList = true;
                GameProData.Inst().FriendListManager.AddFriendOrRefreshFriend(data);
                GameProData.Inst().FriendListManager.isRefreshFriendList = true;
                MsgFriendRedPoint redPoint = new MsgFriendRedPoint();
                break;
            case 1://拒绝
                break;
            case 2://已经是好友
                GameProData.Inst().FriendApplyListManager.friendApplyList[data.friendId].stat = 1;
                GameProData.Inst().FriendApplyListManager.isRefreshFriendApplyList = true;
                break;
            case 3://对方在黑名单里
                break;
            case 4://你在黑名单里
                break;
            case 5://对方达到好友上限
                break;
            case 6://自己达到好友上限
                break;
        }
    }
}
