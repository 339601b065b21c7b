/// <summary>
/// Reads weekly honor figures: the wrapper reads the message id, then
/// MsgReceiveQualifyingWeekHonorData reads the current week's honor and the maximum honor as two
/// ints and queues itself with MsgSender.
/// </summary>
public class NetReceiveQualifyingWeekHonorData
{
    #region
    public NetReceiveQualifyingWeekHonorData(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
        netStream.BeginRead(package);

        ushort id = 0;
        netStream.TOID(out id);

        MsgReceiveQualifyingWeekHonorData netenter = new MsgReceiveQualifyingWeekHonorData(netStream, id);
    }
    #endregion
}
public class MsgReceiveQualifyingWeekHonorData : MsgBase
{
    #region

    /// <summary>
    /// 当前周荣誉
    /// </summary>
    public int CurHonor;

    /// <summary>
    /// 当前最大荣誉
    /// </summary>
    public int MaxHonor;

    #endregion

    #region 构造函数

    public MsgReceiveQualifyingWeekHonorData(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // The current value comes before the maximum on the wire.
        CurHonor = bs.ReadInt();
        MaxHonor = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }

    #endregion
}
