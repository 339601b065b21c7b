/// <summary>
/// Reads a ready countdown notice: the wrapper skips past the message id, then
/// MsgQualifyingReadyTime reads the user id and a countdown in seconds and queues itself with
/// MsgSender.
/// </summary>
public class NetReceiveQualifyingReadyTime
{
    #region
    public NetReceiveQualifyingReadyTime(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
        netStream.BeginRead(package);

        ushort id = 0;
        netStream.TOID(out id);

        MsgQualifyingReadyTime netenter = new MsgQualifyingReadyTime(netStream, id);
    }
    #endregion
}


public class MsgQualifyingReadyTime : MsgBase
{
    #region

    /// <summary>
    /// 玩家ID
    /// </summary>
    public int UserId;

    /// <summary>
    /// 倒计时秒数
    /// </summary>
    public int DownCountSecond;

    #endregion

    #region
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="bs"></param>
    /// <param name="msgid"></param>
    public MsgQualifyingReadyTime(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        // Read as a raw int with no range check, so zero or negative values pass through
        // unchanged.
        DownCountSecond = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
    #endregion
}
