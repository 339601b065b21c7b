/*
 * Decodes an e-sports announcement. The outer class reads the message id and three ints that it
 * skips. The nested MsgESAnnouncement then reads the game and user ids, two 32-length names
 * normalized by GameStaticData.GetNormalName, and a ushort-counted list of reward pairs, after
 * which the receiver calls Send.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveESAnnouncement
{
    private NetPacket pack;
    public NetReceiveESAnnouncement(NetPacket packet)
    {
        this.pack = packet;
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);
        ushort msgType = 0;
        bs.TOID(out msgType);
   
        int m_iPlayerID = bs.ReadInt();
        int p_iRankNow = bs.ReadInt();
        int m_iRankType = bs.ReadInt();
        MsgESAnnouncement msg = new MsgESAnnouncement(bs, msgType);
        msg.Send();
    }

    public class MsgESAnnouncement : MsgBase
    {
        private NetBitStream bs;
        private ushort msgid;
        public int gameid;
        public int userid;
        public string gamename;
        public string username;
        public ItemReward[] rewards;

        public MsgESAnnouncement(NetBitStream bs, ushort msgid)
            : base(msgid)
        {
            this.bs = bs;
            this.msgid = msgid;
            gameid = bs.ReadInt();
            userid = bs.ReadInt();
            gamename = GameStaticData.GetNormalName(bs.ReadFixLengthString(32));
            username = GameStaticData.GetNormalName(bs.ReadFixLengthString(32));

            // Each reward is an id int followed by a count int. A count of 2 reads four ints, and
            // a count of 0 gives an empty, non-null array.
            int len = bs.ReadUShort();
            rewards = new ItemReward[len];
            for (int i = 0; i < len;i++ )
            {
                int id = bs.ReadInt();
                int count = bs.ReadInt();
                rewards[i] = new ItemReward(id,count);
            }
        }
    }
}
