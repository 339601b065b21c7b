/*
 * Follows the same flow as the plain friend chat handler, except that icon, level and vip level
 * are read after the sender id and copied onto the message.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveFriendChatData
{
    public NetReceiveFriendChatData(NetPacket package)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(package);

        int msdConnID = inputStream.ReadInt();

        int newChatId = inputStream.ReadInt();
        int senderPlayerId = inputStream.ReadInt();
        int icon = inputStream.ReadInt();
        int level = inputStream.ReadInt();
        int vipLevel = inputStream.ReadInt();
        ushort senderNameLen = inputStream.ReadUShort();
        ushort messageSize = inputStream.ReadUShort();
        string senderPlayerName = inputStream.ReadFixLengthString(senderNameLen);
        string message = inputStream.ReadFixLengthString(messageSize);

        DataFriendChat dataFriend = new DataFriendChat();
        dataFriend.id = senderPlayerId;
        // When the sender's name matches the local player's, dataFriend.name stays unset, and that
        // unset name is also what GetReceivePerChatMsg receives.
        if (senderPlayerName != GameProData.Inst().player.me.playerName)
        {
            dataFriend.name = senderPlayerName;
        }

        DataMessage msg = new DataMessage();
        msg.name = senderPlayerName;
        msg.msg = message;
        msg.chatId = newChatId;
        msg.icon = icon;
        msg.level = level;
        msg.VipLevel = vipLevel;

        // GetReceivePerChatMsg is built from the sender id, that name and the value 2, before the
        // chat list is updated.
        GetReceivePerChatMsg get = new GetReceivePerChatMsg(dataFriend.id,dataFriend.name,2);

        GameProData.Inst().FriendChatListManager.AddFriendOrRefreshFriendChat(dataFriend, msg);
    }
}
