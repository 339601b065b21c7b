/*
 * Reads a horn chat packet with the same field order as the diamond horn handler above and handles
 * it the same way. It adds a horn-typed chat entry for the local player to the chat manager, then
 * broadcasts a marquee add with the sender ID, the value 6 and the formatted line.
 */
using UnityEngine;
using CS.Net;
public class NetReceiveHornChatMessage
{
    public NetReceiveHornChatMessage(NetPacket package)
    {
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(package);
        
        int vPlayerId = readBset.ReadInt();
        int vLevel = readBset.ReadInt();
        int vVipLevel = readBset.ReadInt();
        int vPower = readBset.ReadInt();
        // The name field is always 32 characters wide, and the message length is read right after
        // it.
        string vPlayerName = readBset.ReadFixLengthString(32);

        ushort chatLength = readBset.ReadUShort();
        string chatMes = readBset.ReadFixLengthString(chatLength);

        DataChatMessage datachat = new DataChatMessage();
        datachat.chatPlayerId = vPlayerId;
        datachat.chatPlayerName = vPlayerName;
        datachat.chatReceiveId = GameProData.Inst().player.me.playerID;
        datachat.chatReceiveName = GameProData.Inst().player.me.playerName;
        datachat.chatType = DatachatType.ChatMessageType.Hron;
        datachat.level = vLevel;
        datachat.vipLevel = vVipLevel;
        datachat.power = vPower;
        datachat.message = chatMes;

        GameProData.Inst()._chatManager.AddNewChatMessage(datachat);

        Broadcast.BroadcastMsg.Instance.Broadcast<int, int, string>(MarqueeMsg.Add.ToString(), vPlayerId, 6, "[ffb71c]" + GameStaticData.GetNormalName(vPlayerName) + "[-]" + ":" + chatMes);
      
    }
}
