/*
 * Handles the reply to blacklisting another player. On result 0 it shows a success tip and drops
 * that player from both the friend list and the friend-apply list. For whichever WinFriend tab is
 * current, it records the player id and that tab in WinFriend's static fields. Other result codes
 * do nothing.
 */
using CS.Net;

public class NetReceiveAddOtherToBlack
{
	public NetReceiveAddOtherToBlack(NetPacket package)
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
				TipExpand.AddTipMsg(this, TipType.DEFAULT, LanguageManager.GetText(LanguageKey.ADD_BLACK_LIST_SUCCESSFUL));
				if (GameProData.Inst().mFriendManager.mFriendList.ContainsKey(playerId))
				{
					GameProData.Inst().mFriendManager.mFriendList.Remove(playerId);
				}
				// If the Apply tab is current, the later block sets these fields instead.
				if (WinFriend.currEFriendTabType == WinFriend.EFriendTabType.Friend)
				{
					WinFriend.deleteFriendId = playerId;
					WinFriend.deleteFriendTabType = WinFriend.EFriendTabType.Friend;
				}
				if (GameProData.Inst().mFriendManager.mFriendApplyList.ContainsKey(playerId))
				{
					GameProData.Inst().mFriendManager.mFriendApplyList.Remove(playerId);
				}
				if (WinFriend.currEFriendTabType == WinFriend.EFriendTabType.Apply)
				{
					WinFriend.deleteFriendId = playerId;
					WinFriend.deleteFriendTabType = WinFriend.EFriendTabType.Apply;
				}
				break;
		}
	}
}
