/*
 * Turns the server's reply to a friend application into a localized tip. After the size it reads
 * the result code, the target player's id, a 32-length name and a 64-length message. Each result
 * code then maps to a LanguageKey text, which TipExpand shows. Result 1, and any code outside 0 to
 * 7, shows nothing.
 */
using CS.Net;

public class NetReceiveApplyAddFriendOther
{
	public NetReceiveApplyAddFriendOther(NetPacket pack)
	{
		NetBitStream mReceiveNetBitStream = new NetBitStream();
		mReceiveNetBitStream.BeginRead(pack);
		int size = mReceiveNetBitStream.ReadInt();
		int result = mReceiveNetBitStream.ReadInt();
		int playerID = mReceiveNetBitStream.ReadInt();
		string playerName = mReceiveNetBitStream.ReadFixLengthString(32);
		string content = mReceiveNetBitStream.ReadFixLengthString(64);
		// Starts empty and is set per case. It is only shown inside the cases that assign it.
		string tipContent = string.Empty;
		switch (result)
		{
			case 0:
				// 成功
				tipContent = LanguageManager.GetText(LanguageKey.SEND_FRIEND_APPLY_SUCCESSFUL);
				TipExpand.AddTipMsg(this, TipType.DEFAULT, tipContent);
				break;
			case 1:
				// 成员自己，不能加自己为好友
				break;
			case 2:
				// 已经是好友
				tipContent = LanguageManager.GetText(LanguageKey.ALREADY_YOUR_FRIEND);
				TipExpand.AddTipMsg(this, TipType.DEFAULT, tipContent);
				break;
			case 3:
				// 对方在黑名单中
				tipContent = LanguageManager.GetText(LanguageKey.SEND_FRIEND_APPLY_SUCCESSFUL);
				TipExpand.AddTipMsg(this, TipType.DEFAULT, tipContent);
				break;
			case 4:
				// 自己在对方的黑名单中
				tipContent = LanguageManager.GetText(LanguageKey.ALREADY_BLACK_LIST);
				TipExpand.AddTipMsg(this, TipType.DEFAULT, tipContent);
				break;
			case 5:
				// 对方拒绝交友
				tipContent = LanguageManager.GetText(LanguageKey.REJECT_FRIEND_APPLY);
				TipExpand.AddTipMsg(this, TipType.DEFAULT, tipContent);
				break;
			case 6:
				// 自己达到好友上限
				tipContent = LanguageManager.GetText(LanguageKey.FRIEND_NUM_MAX);
				TipExpand.AddTipMsg(this, TipType.DEFAULT, tipContent);
				break;
			case 7:
				// 交友申请已满
				tipContent = LanguageManager.GetText(LanguageKey.FRIEND_APPLY_IS_FULL);
				TipExpand.AddTipMsg(this, TipType.DEFAULT, tipContent);
				break;
		}
	}
}
