/*
 * Handles being removed by another player. There is no result code to check: it drops that player
 * from mFriendList and, when the Friend tab is current, sets WinFriend's deleteFriendId and
 * deleteFriendTabType.
 */
using CS.Net;

public class NetReceiveDeleteFriendByOther
{
	public NetReceiveDeleteFriendByOther(NetPacket package)
	{
		NetBitStream mReceiveNetBitStream = new NetBitStream();
		mReceiveNetBitStream.BeginRead(package);
		int size = mReceiveNetBitStream.ReadInt();
		int playerId = mReceiveNetBitStream.ReadInt();
		string playerName = mReceiveNetBitStream.ReadFixLengthString(32);
		if (GameProData.Inst().mFriendManager.mFriendList.ContainsKey(playerId))
		{
			GameProData.Inst().mFriendManager.mFriendList.Remove(playerId);
		}
		if (WinFriend.currEFriendTabType == WinFriend.EFriendTabType.Friend)
		{
			WinFriend.deleteFriendId = playerId;
			WinFriend.deleteFriendTabType = WinFriend.EFriendTabType.Friend;
		}
	}
}
