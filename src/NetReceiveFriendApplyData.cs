/*
 * Handles an incoming friend request. The sender's details after the header int become a
 * FriendApplyData in the friend manager, the request list is flagged for refresh, and a red-point
 * message is queued.
 */
using UnityEngine;

using CS.Net;
public class NetReceiveFriendApplyData
{

    public NetReceiveFriendApplyData(NetPacket package)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(package);

        int msdConnID = inputStream.ReadInt();

        int senderId = inputStream.ReadInt();
        int senderIcon = inputStream.ReadInt();
        int senderLevel = inputStream.ReadInt();
        int senderFightKeys = inputStream.ReadInt();
        // Name and profile text are fixed-length reads of 32 and 64. The profile text and fight
        // key value are not stored, but vip level and country id follow them, so all must be read.
        string senderPlayerName = inputStream.ReadFixLengthString(32);
        string senderPlayerInformation = inputStream.ReadFixLengthString(64);
        int senderVipLevel = inputStream.ReadInt();
        int senderCountryId = inputStream.ReadInt();

        //好友申请界面下的刷新
        GameProData.Inst().FriendApplyListManager.isRefreshFriendApplyList = true;

        FriendApplyData data = new FriendApplyData();
        data.friendId = senderId;
        data.icon = senderIcon;
        data.level = senderLevel;
        data.vipLevel = senderVipLevel;
        data.name = GameStaticData.GetNormalName(senderPlayerName);
        data.countryId = senderCountryId;
        GameProData.Inst().mFriendManager.AddFriendApplyData(data);
        //添加好友红点
        MsgFriendRedPoint msg = new MsgFriendRedPoint();
    }
}


/// <summary>
/// Carries no payload; its constructor sets msgType to 4010 and queues itself, so creating one is
/// enough to send it.
/// </summary>
public class MsgFriendRedPoint: MsgBase
{
    public MsgFriendRedPoint()
        : base()
    {
        this.msgType = 4010;
        MsgSender.Instance.AddMsg(this);

    }

}
