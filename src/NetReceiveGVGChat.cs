/*
 * Reads a GvG chat packet, copies its sender id and text into the shared addChatData, then posts
 * the chat notify.
 */
using CS.Net;
public class NetReceiveGVGChat
{
    public NetReceiveGVGChat(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        // roomId and the chat type are read so the later fields line up, but neither is stored.
        int roomId = bs.ReadInt();

        AllChatType type = (AllChatType)bs.ReadByte();
        ChatData data = new ChatData();
        data.pid = bs.ReadInt();
        data.length = bs.ReadUShort();
        // The text length is taken from the ushort just read.
        data.info = bs.ReadFixLengthString(data.length);

        // Copying under this lock keeps code that locks the same object from seeing a half-filled
        // entry.
        lock (GameProData.Inst().addChatData)
        {
            GameProData.Inst().addChatData.copy(data);
        }

        ReceiveNotify.AddMessage((int)MsgId.NMSG_PP_FIERG_CHAT);
    }
}
