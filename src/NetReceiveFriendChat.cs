/*
 * Turns an incoming friend chat line into a DataFriendChat and a DataMessage and hands both to
 * FriendChatListManager, which adds or refreshes that chat.
 */
using UnityEngine;

using CS.Net;
public class NetReceiveFriendChat :MonoBehaviour
{
    public NetReceiveFriendChat(NetPacket pack)
    {
        //接收好友聊天信息
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(pack);

        int msdConnID = inputStream.ReadInt();

        int newChatId = inputStream.ReadInt();
        int senderPlayerId = inputStream.ReadInt();
        // Both lengths come before both strings, so the name and message reads depend on these two
        // values being read in this order.
        ushort senderNameLen = inputStream.ReadUShort();
        ushort messageSize = inputStream.ReadUShort();
        string senderPlayerName = inputStream.ReadFixLengthString(senderNameLen);
        string message = inputStream.ReadFixLengthString(messageSize);

        DataFriendChat dataFriend = new DataFriendChat();
        dataFriend.id = senderPlayerId;
        // The friend record gets a name only when the sender is not the local player; the message
        // keeps the sender name either way.
        if (senderPlayerName != GameProData.Inst().player.me.playerName)
        {
            dataFriend.name = senderPlayerName;
        }

        DataMessage msg = new DataMessage();
        msg.name = senderPlayerName;
        msg.msg = message;
        msg.chatId = newChatId;

        GameProData.Inst().FriendChatListManager.AddFriendOrRefreshFriendChat(dataFriend, msg);
    }
}
