/*
 * Rebuilds three marquee lists in GameProData from a server packet. The nested MsgMarqueeServer
 * reads a count, clears all three lists, then reads that many records of eight ints and two
 * strings. Each record is filed by its type and position fields, and one record can land in more
 * than one list. The message is then sent.
 */
using UnityEngine;
using CS.Net;
public class NetReceiveMarqueeServer
{

    private NetPacket pack;

    public NetReceiveMarqueeServer(NetPacket packet)
    {
        pack = packet;
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);
        ushort msgId = 0;
        bs.TOID(out msgId);
        MsgMarqueeServer msg = new MsgMarqueeServer(bs, msgId);
        msg.Send();        
    }

    public class MsgMarqueeServer : MsgBase
    {
        private NetBitStream bs;
        private ushort msgid;
        public ushort length;

        public MsgMarqueeServer(NetBitStream bs, ushort msgid)
            : base(msgid)
        {
            this.bs = bs;
            this.msgid = msgid;

            // A negative short becomes a large ushort through the cast, and the loop then tries to
            // read that many records.
            length = (ushort)bs.ReadShort();

            GameProData.Inst().mMarqueeServerList.Clear();
            GameProData.Inst().mMarqueeSystemList.Clear();
            GameProData.Inst().mMarqueeBattleList.Clear();
            for (int i = 0; i < length; i++)
            {

                int type = bs.ReadInt();
                int positon = bs.ReadInt();
                int cdtime = bs.ReadInt();
                int resertby = bs.ReadInt();
                int totalserver = bs.ReadInt();
                int starttime = bs.ReadInt();
                int endtime = bs.ReadInt();
                int cycletime = bs.ReadInt();

                // Both strings must be read on every pass so the next record starts at the right
                // place, even though only cmd is stored.
                string cmd = GameStaticData.GetNormalName(bs.ReadString());
                string desc = GameStaticData.GetNormalName(bs.ReadString());
                

                MarqueeServer mServer = new MarqueeServer();
                mServer.cdtime = cdtime;
                mServer.type = type;
                mServer.positon = positon;
                mServer.desc = cmd;
                mServer.id = cdtime;



                // Type 1 at position 1 goes to the server list. Type 2 goes to the system list at
                // any position. Position 2 goes to the battle list whatever the type. For example,
                // type 2 at position 2 is added to both the system and battle lists.
                if (GameProData.Inst().mMarqueeServerList != null
                    && positon == 1
                    && type == 1)
                {
                    // When several records match, the last one's cdtime is left in normalCDTime.
                    // battleCDTime below behaves the same way.
                    MarqueeManager.normalCDTime = cdtime;
                    GameProData.Inst().mMarqueeServerList.Add(mServer);
                }

                if (GameProData.Inst().mMarqueeSystemList != null
                    && type == 2)
                {
                    GameProData.Inst().mMarqueeSystemList.Add(mServer);
                }

                if (GameProData.Inst().mMarqueeBattleList != null
                    && positon == 2)
                {
                    MarqueeManager.battleCDTime = cdtime;
                    GameProData.Inst().mMarqueeBattleList.Add(mServer);
                }
            }
        }
    }
}
