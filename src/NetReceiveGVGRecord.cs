/*
 * NetReceiveGVGRecord hands the stream to MsgGVGRecord, which reads six ints in wire order into
 * the player's GvG record fields and then queues itself on MsgSender.
 */
using CS.Net;

public class NetReceiveGVGRecord
{
    public NetReceiveGVGRecord(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        MsgGVGRecord info = new MsgGVGRecord(bs, msgid);

    }
}

public class MsgGVGRecord : MsgBase
{
    public int UserId;//玩家Id;
    public int Ranking;//名次,GVG排名(从1开始),别人查询时情况下，会用
    public int Score; //积分
    public int Wins;//战胜次数
    public int Failed;//被战胜次数
    public int GuildId;


    public MsgGVGRecord(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        Ranking = bs.ReadInt();
        Score = bs.ReadInt();
        Wins = bs.ReadInt();
        Failed = bs.ReadInt();
        GuildId = bs.ReadInt();

        // The message is queued only after all six fields are set.
        MsgSender.Instance.AddMsg(this);
    }

}
