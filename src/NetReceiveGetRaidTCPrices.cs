/*
 * Reads a raid shop price table into an MsgRaiTCPrices and hands it on in two ways. It calls Send
 * on the message and then stores the same object as raidDataManager.msgTCPrices.
 */
using CS.Net;

/// <summary>刷新僵尸战堡垒弹击修复的商店内容和购买价格</summary>
class NetReceiveGetRaidTCPrices
{
    NetPacket pack;
    public NetReceiveGetRaidTCPrices(NetPacket pack)
    {
        this.pack = pack;
        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(pack);

        ushort recvMsgId = 0;
        recvMsg.TOID(out recvMsgId);

        // This leading int is consumed and discarded, so the message constructor starts at the
        // grade.
        int errorCode = recvMsg.ReadInt();
        MsgRaiTCPrices msg = new MsgRaiTCPrices(recvMsg, recvMsgId);
        msg.Send();
        // Assigned only after Send returns, so the stored reference is replaced after that call.
        GameProData.Inst().raidDataManager.msgTCPrices = msg;
    }
}

public class MsgRaiTCPrices : MsgBase
{
    public ERaidGrade grade;
    public int[] prices;
    public int[] vipNeeds;

    NetBitStream bs;
    ushort msgid;

    public MsgRaiTCPrices(NetBitStream bs, ushort msgid) : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;

        grade= (ERaidGrade)bs.ReadInt();
        prices = new int[5];
        vipNeeds = new int[5];
        // All five prices come first and then all five VIP needs, not interleaved. Index i in both
        // arrays describes the same slot.
        for(int i=0;i<5;i++)
        {
            int price = bs.ReadInt();
            prices[i]=price;
        }

        for (int i = 0; i < 5; i++)
        {
            int vipNeed = bs.ReadInt();
            vipNeeds[i]=vipNeed;
        }
    }
}
