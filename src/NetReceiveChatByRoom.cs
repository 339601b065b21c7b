/*
 * Decodes a chat packet into a MsgReceiveChatByRoom, whose constructor parses and routes it. Room
 * chat is copied into the shared addChatData record and announced with RoomChatAdd. Every other
 * chat type is passed to FightEventManager as event "91" with the text, chat type, sender id and
 * VIP level. In both cases the message object is then handed to MsgSender.
 */
using UnityEngine;
using CS.Net;
/// <summary>
/// 房间聊天内容
/// </summary>
public class NetReceiveChatByRoom
{
    public NetReceiveChatByRoom(NetPacket package)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(package);

        ushort msgId = 0;
        // TOID yields the message id carried in the packet, which the message passes to MsgBase.
        bitStream.TOID(out msgId);
        MsgReceiveChatByRoom msg_cbr = new MsgReceiveChatByRoom(bitStream, msgId);
    }

    public class MsgReceiveChatByRoom : MsgBase
    {
        public MsgReceiveChatByRoom(NetBitStream stream, ushort msgid)
            : base(msgid)
        {
            int nsPlayerId = stream.ReadInt();
            ChatData cData = new ChatData();
            AllChatType allChatType = (AllChatType)stream.ReadByte();
            cData.vipLv = stream.ReadByte();

            if (allChatType == AllChatType.RoomChat)
            {
                cData.pid = stream.ReadInt();
                cData.length = stream.ReadUShort();
                // The string width comes from the ushort just read, so the sender decides how much
                // text is consumed.
                cData.info = stream.ReadFixLengthString(cData.length);

                lock (GameProData.Inst().addChatData)
                {
                    GameProData.Inst().addChatData.copy(cData);
                }

                ReceiveNotify.AddMessage((int)NetTeam.EI.RoomChatAdd);
                Debug.Log("NetReceiveChatByRoom AllChatType.RoomChat : " + cData.info);

            }
            else
            {
                /*发送方*/
                int sendPid = stream.ReadInt();
                ushort length = stream.ReadUShort();
                string info = stream.ReadFixLengthString(length);
                FightEventManager.Instance.DispatchEvent("91", info, allChatType, sendPid, cData.vipLv);
            }
            // Reached for both chat kinds, after the room-chat notification or the fight event.
            MsgSender.Instance.AddMsg(this);
        }
    }
}
