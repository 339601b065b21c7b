/// <summary>
/// Reads a one-field ready notice: the wrapper reads the message id, then MsgReceiveReady reads a
/// single user id and queues itself with MsgSender.
/// </summary>
public class NetReceiveReadyMsg
{
    #region
    public NetReceiveReadyMsg(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
        netStream.BeginRead(package);

        ushort id = 0;
        netStream.TOID(out id);

        MsgReceiveReady netenter = new MsgReceiveReady(netStream, id);
    }
    #endregion
}

public class MsgReceiveReady : MsgBase
{
    #region

    /// <summary>
    /// uid
    /// </summary>
    public int UserID;
    #endregion

    #region 构造函数

    public MsgReceiveReady(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // This is the only payload field; anything after it in the packet is left unread.
        UserID = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
    #endregion
}
