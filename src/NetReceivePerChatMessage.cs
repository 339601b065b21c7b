/*
 * Builds a private chat entry from a packet and queues a notice about its sender. After a user ID
 * come the chat ID, sender ID, icon, level, VIP level and power, then a 32-character name, a send
 * time, a ushort length and a message of that length. The entry is addressed to the local player.
 * GetReceivePerChatMsg is queued with the sender's ID, name and state 3 before the entry is added
 * to the chat manager.
 */
using UnityEngine;
using CS.Net;

public class NetReceivePerChatMessage
{

    public NetReceivePerChatMessage(NetPacket package)
    {
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(package);

        int useId = readBset.ReadInt();
        int chatId = readBset.ReadInt();
        int vPlayerId = readBset.ReadInt();
        int vIcon = readBset.ReadInt();
        int vLevel = readBset.ReadInt();
        int vVipLevel = readBset.ReadInt();
        int vPower = readBset.ReadInt();

        string vPlayerName = readBset.ReadFixLengthString(32);

        int sendTime = readBset.ReadInt();

        ushort chatLength = readBset.ReadUShort();
        // The message length comes from the ushort just read, so these two reads must stay paired.
        string chatMes = readBset.ReadFixLengthString(chatLength);

        DataChatMessage datachat = new DataChatMessage();
        datachat.chatPlayerId = vPlayerId;
        datachat.chatPlayerName = vPlayerName;
        datachat.chatReceiveId = GameProData.Inst().player.me.playerID;
        datachat.chatReceiveName = GameProData.Inst().player.me.playerName;
        datachat.chatType = DatachatType.ChatMessageType.Per;
        datachat.icon = vIcon;
        datachat.level = vLevel;
        datachat.vipLevel = vVipLevel;
        datachat.power = vPower;
        datachat.message = chatMes;
        datachat.chatId = chatId;
        datachat.sendTime = sendTime;

        GetReceivePerChatMsg vMgs = new GetReceivePerChatMsg(datachat.chatPlayerId, datachat.chatPlayerName, 3);
        GameProData.Inst()._chatManager.AddNewChatMessage(datachat);
    }
}

public class GetReceivePerChatMsg : MsgBase
{
    public int UserId, State;
    public string UserName;
    public GetReceivePerChatMsg(int id, string name, int State)
    {
        UserId = id;
        UserName = name;
        this.State = State;
        // The type is set in the body rather than through a base constructor, so every instance
        // uses 7692.
        msgType = 7692;
        MsgSender.Instance.AddMsg(this);
    }
}
