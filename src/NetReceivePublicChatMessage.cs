/*
 * Turns an incoming public chat line into a DataChatMessage addressed to the local player and adds
 * it to the chat manager.
 */
using UnityEngine;
using CS.Net;

public class NetReceivePublicChatMessage
{
    public NetReceivePublicChatMessage(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);

        int MsgPlayerId = bs.ReadInt();
        int icon = bs.ReadInt();
        int level = bs.ReadInt();
        int vipLevel = bs.ReadInt();
        int power = bs.ReadInt();
        string name = bs.ReadFixLengthString(32);
        // The message text is preceded by a ushort length, unlike the sender name before it, which
        // takes a fixed 32-length field.
        ushort length = bs.ReadUShort();
        string message = bs.ReadFixLengthString(length);

        DataChatMessage data = new DataChatMessage();
        data.chatPlayerId = MsgPlayerId;
        data.chatPlayerName = name;
        data.chatReceiveId = GameProData.Inst().player.me.playerID;
        data.chatReceiveName = GameProData.Inst().player.me.playerName;
        data.chatType = DatachatType.ChatMessageType.Public;
        data.icon = icon;
        data.level = level;
        data.vipLevel = vipLevel;
        data.power = power;
        data.message = message;
        GameProData.Inst()._chatManager.AddNewChatMessage(data);
    }
}
