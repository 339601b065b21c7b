/// <summary>
/// Reads a personal match failure notice: the wrapper reads the message id, then
/// MsgFailMatchQualifyingPersonalData reads one player id and queues itself with MsgSender.
/// </summary>
public class NetReveiveQuailfyingMatchFailPersonal
{
    #region
    public NetReveiveQuailfyingMatchFailPersonal(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
        netStream.BeginRead(package);

        ushort id = 0;
        netStream.TOID(out id);

        MsgFailMatchQualifyingPersonalData netenter = new MsgFailMatchQualifyingPersonalData(netStream, id);
    }
    #endregion
}

public class MsgFailMatchQualifyingPersonalData : MsgBase
{
    #region

    /// <summary>
    /// 玩家ID
    /// </summary>
    public int playerID;
    #endregion

    #region 构造函数

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="bs"></param>
    /// <param name="msgid"></param>
    public MsgFailMatchQualifyingPersonalData(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // This is the only field; no error id comes with this failure.
        playerID = bs.ReadInt();

        MsgSender.Instance.AddMsg(this);
    }
    #endregion
}
