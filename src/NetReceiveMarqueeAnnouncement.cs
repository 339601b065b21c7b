/*
 * The handler reads the message ID and an int result, then builds the nested
 * MsgMarqueeAnnouncement and sends it. That message reads a type, a short length, and a string of
 * that length passed through GameStaticData.GetNormalName.
 */
using UnityEngine;

// 跑马灯接收公告
using CS.Net;

public class NetReceiveMarqueeAnnouncement  {

    private NetPacket pack;

    public NetReceiveMarqueeAnnouncement(NetPacket packet)
    {
        pack = packet;
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);
        ushort msgId = 0;
        bs.TOID(out msgId);
        int result = bs.ReadInt();

        MsgMarqueeAnnouncement msg = new MsgMarqueeAnnouncement(bs, msgId);
        msg.Send();
	}
    public class MsgMarqueeAnnouncement : MsgBase
    {
        private NetBitStream bs;
        private ushort msgid;
        public int type;
        public ushort length;
        public string content;

        public MsgMarqueeAnnouncement(NetBitStream bs, ushort msgid)
            : base(msgid)
        {
            this.bs = bs;
            this.msgid = msgid;
            type = bs.ReadInt();
            // The short is cast to ushort, so a negative value such as -1 becomes 65535 and sets
            // the string length.
            length = (ushort)bs.ReadShort();
            content = GameStaticData.GetNormalName(bs.ReadFixLengthString(length));
        }
    }
	
}
