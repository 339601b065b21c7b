/*
 * Turns an incoming team chat line into a DataChatMessage with the local player as receiver, and
 * adds it to the chat manager.
 */
using CS.Net;

public class NetReceiveTeamChatMessage
{
	public NetReceiveTeamChatMessage (NetPacket package)
	{
		NetBitStream _NetBitStream = new NetBitStream ();
		_NetBitStream.BeginRead (package);

		int _sendChatPlayerId = _NetBitStream.ReadInt ();
		int icon = _NetBitStream.ReadInt ();
		int level = _NetBitStream.ReadInt ();
		int _sendChatVipLevel = _NetBitStream.ReadInt ();
		int _sendChatPower = _NetBitStream.ReadInt ();
		string _sendChatPlayerName = _NetBitStream.ReadFixLengthString (32);


		// The text has a length prefix. A ushort gives the length, for example 12, and that value
		// is passed to the fixed-length read of the message.
		ushort messageContentLength = _NetBitStream.ReadUShort ();
		string _Message = _NetBitStream.ReadFixLengthString (messageContentLength);

		DataChatMessage mDataChatMessage = new DataChatMessage ();
		mDataChatMessage.chatPlayerId = _sendChatPlayerId;
		mDataChatMessage.chatPlayerName = _sendChatPlayerName;
		mDataChatMessage.chatReceiveId = GameProData.Inst().player.me.playerID;
		mDataChatMessage.chatReceiveName = GameProData.Inst().player.me.playerName;
		mDataChatMessage.chatType = DatachatType.ChatMessageType.Team;
		mDataChatMessage.icon = icon;
		mDataChatMessage.level = level;
		mDataChatMessage.vipLevel = _sendChatVipLevel;
		mDataChatMessage.power = _sendChatPower;
		mDataChatMessage.message = _Message;

		GameProData.Inst ()._chatManager.AddNewChatMessage (mDataChatMessage);
	}
}
