/*
 * Turns a horn chat packet into a stored chat entry and a marquee line. The packet carries, in
 * this order, the sender's ID, level, VIP level and power as ints, then a 32-character name, then
 * a ushort length and a message of that length. The entry is addressed to the local player, typed
 * as horn chat and added to the chat manager, and then a marquee add event is broadcast.
 */
using UnityEngine;
using CS.Net;
public class NetReceiveHornChatDiamondMessage
{

    public NetReceiveHornChatDiamondMessage(NetPacket package)
    {
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(package);

        int vPlayerId = readBset.ReadInt();
        int vLevel = readBset.ReadInt();
        int vVipLevel = readBset.ReadInt();
        int vPower = readBset.ReadInt();
        string vPlayerName = readBset.ReadFixLengthString(32);
        
        ushort chatLength = readBset.ReadUShort();
        // The message length comes straight from the ushort just read, so the two reads must stay
        // in this order.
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

        // The marquee text is the sender name, after GameStaticData.GetNormalName, inside the
        // markup tags, followed by a colon and the message as received.
        Broadcast.BroadcastMsg.Instance.Broadcast<int, int, string>(MarqueeMsg.Add.ToString(), vPlayerId, 6, "[ffb71c]" + GameStaticData.GetNormalName(vPlayerName) + "[-]" + ":" + chatMes);
    }
}
