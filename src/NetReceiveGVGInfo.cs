/*
 * NetReceiveGVGInfo skips the message id and hands the stream to MsgGVGInfo. Its constructor reads
 * eleven ints into public fields and then queues itself on MsgSender. The fields are filled in the
 * exact order they arrive, so any change to the wire layout must be mirrored in that sequence of
 * reads.
 */
using CS.Net;

public class NetReceiveGVGInfo
{
    public NetReceiveGVGInfo(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        MsgGVGInfo info = new MsgGVGInfo(bs, msgid);

    }
}

public class MsgGVGInfo : MsgBase
{
    public int UserId;//玩家Id
    public int OpenHour; //开放开始时(0-23)
    public int OpenMinute;//开放开始分(0-60)
    public int CloseHour; //开放截至时
    public int CloseMinute;//开放截至分
    public int Jurisdiction;//权限(0私有，1公共)  
    public int ModeId;//模式Id
    public int MapId;//地图Id 
    public int MinPerson;//模式最小人数
    public int MaxPerson;//模式最大人数
    public int ServerTime;//服务器时间(GMT 0)

    public MsgGVGInfo(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        OpenHour = bs.ReadInt();
        OpenMinute = bs.ReadInt();
        CloseHour = bs.ReadInt();
        CloseMinute = bs.ReadInt();
        Jurisdiction = bs.ReadInt();
        ModeId = bs.ReadInt();
        MapId = bs.ReadInt();
        MinPerson = bs.ReadInt();
        MaxPerson = bs.ReadInt();
        ServerTime = bs.ReadInt();


        // The message is queued only after every field is read.
        MsgSender.Instance.AddMsg(this);
        
    }

}
