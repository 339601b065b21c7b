/*
 * Decodes one chat message, files it with the chat manager and queues it as a MsgChatData. Fields
 * are read in a fixed order, and the message body's length comes from an unsigned short just
 * before it. Type 9 is rewritten as type 0 with content_type 1. Messages of type 10 or 11 are
 * dropped when the player's PvpRecruit or QualifyingRecruit setting is 0.
 */
using CS.Net;
using NewChat.part;
using System;

public class NetReceiveChat
{
    public NetReceiveChat(NetPacket package)
    {
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        mReceiveNetBitStream.BeginRead(package);
        UInt16 id = 0;
        mReceiveNetBitStream.TOID(out id);
        NewChat.part.ChatData chatData = new NewChat.part.ChatData();
        Int32 size = mReceiveNetBitStream.ReadInt();
        chatData.type = mReceiveNetBitStream.ReadInt();
        chatData.exID = mReceiveNetBitStream.ReadInt();
        chatData.playerID = mReceiveNetBitStream.ReadInt();
        chatData.targetID = mReceiveNetBitStream.ReadInt();
        chatData.icon = mReceiveNetBitStream.ReadInt();

        chatData.lv = mReceiveNetBitStream.ReadInt();
        chatData.vipLv = mReceiveNetBitStream.ReadInt();
        chatData.vipActive = mReceiveNetBitStream.ReadInt();
        chatData.isLine = mReceiveNetBitStream.ReadInt();

        chatData.name = GameStaticData.GetNormalName(mReceiveNetBitStream.ReadFixLengthString(32));
        chatData.time = mReceiveNetBitStream.ReadInt();
        // DateTime is derived from time, so it must be set after time is read.
        chatData.DateTime = Utility.Time_tToDateTime(chatData.time);
        chatData.isFriend = mReceiveNetBitStream.ReadInt();
        chatData.sendMsgID = mReceiveNetBitStream.ReadInt();

        UInt16 length = mReceiveNetBitStream.ReadUShort();
        chatData.message = GameStaticData.GetNormalName(mReceiveNetBitStream.ReadFixLengthString(length));
        //高度聊天数据类型解析-world;
        chatData.content_type = chatData.type == 9 ? 1 : 0;
        chatData.type = chatData.type == 9 ? 0 : chatData.type;

        // These filters run before AddChatDataByDic, so a rejected message is neither stored nor
        // queued.
        if (GameProData.Inst().player.me.PvpRecruit == 0 && chatData.type == 10)//玩家禁止接收世界组队聊天
        {
            return;
        }
        if (GameProData.Inst().player.me.QualifyingRecruit == 0 && chatData.type == 11)//玩家禁止接收战队组队聊天
        {
            return;
        }
        GameProData.Inst().chatManager.AddChatDataByDic(chatData);
        MsgChatData msg = new MsgChatData(chatData, id);
    }
}

public class MsgChatData : MsgBase
{
    public NewChat.part.ChatData Chat;
    public MsgChatData(NewChat.part.ChatData data, UInt16 msgid) : base(msgid)
    {
        Chat = data;
        MsgSender.Instance.AddMsg(this);
    }
}
