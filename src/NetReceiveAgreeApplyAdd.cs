/*
 * Handles the answer to accepting a friend application. The packet carries a result code, a fight
 * team id, the player id and a 32-length name. Result 0 removes the player from the apply list
 * and, when the Apply tab is open, flags WinFriend with that player. Codes 1 to 6 each show a
 * localized tip. A MsgFriendRedPoint is constructed after the switch whatever the result.
 */
using CS.Net;

public class NetReceiveAgreeApplyAdd
{
	public NetReceiveAgreeApplyAdd(NetPacket package)
	{
		NetBitStream mReceiveNetBitStream = new NetBitStream();
		mReceiveNetBitStream.BeginRead(package);
		int size = mReceiveNetBitStream.ReadInt();
		int result = mReceiveNetBitStream.ReadInt();
		int fightTeamID = mReceiveNetBitStream.ReadInt();
		int playerId = mReceiveNetBitStream.ReadInt();
		string name = mReceiveNetBitStream.ReadFixLengthString(32);
		// A code outside 0 to 6 leaves the lists unchanged and shows no tip.
		switch (result)
		{
			case 0:
				// 成功
				if (GameProData.Inst().mFriendManager.mFriendApplyList.ContainsKey(playerId))
				{
					GameProData.Inst().mFriendManager.mFriendApplyList.Remove(playerId);
				}
				// When another tab is current, only the apply list changes.
				if (WinFriend.currEFriendTabType == WinFriend.EFriendTabType.Apply)
				{
					WinFriend.deleteFriendId = playerId;
					WinFriend.deleteFriendTabType = WinFriend.EFriendTabType.Apply;
				}
				break;
			case 1:
				// 成员自己，不能加自己为好友
				TipExpand.AddTipMsg(this, TipType.DEFAULT, LanguageManager.GetText(LanguageKey.FIGHT_TIP_RAID_EnterTeam_1));
				break;
			case 2:
				// 已经是好友
				TipExpand.AddTipMsg(this, TipType.DEFAULT, LanguageManager.GetText(LanguageKey.ALREADY_YOUR_FRIEND));
				break;
			case 3:
				// 好友在黑名单
				TipExpand.AddTipMsg(this, TipType.DEFAULT, LanguageManager.GetText(LanguageKey.ALREADY_OTHER_BLACK_LIST));
				break;
			case 4:
				// 加好友发起方在好友的黑名单里
				TipExpand.AddTipMsg(this, TipType.DEFAULT, LanguageManager.GetText(LanguageKey.ALREADY_BLACK_LIST));
				break;
			case 5:
				// 好友已达到好友列表人数上限
				TipExpand.AddTipMsg(this, TipType.DEFAULT, LanguageManager.GetText(LanguageKey.OTHER_FRIEND_NUM_MAX));
				break;
			case 6:
				// 自己好友列表人数已经达到上限
				TipExpand.AddTipMsg(this, TipType.DEFAULT, LanguageManager.GetText(LanguageKey.FRIEND_NUM_MAX));
				break;
		}
        MsgFriendRedPoint redPoint3 = new MsgFriendRedPoint();
    }
}
