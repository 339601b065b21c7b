/// <summary>
/// Reads a team ready reply: the wrapper opens the packet and reads the message id, then
/// MsgReceiveReadyQualifyingTeam reads the user id and an error id, in that order, and queues
/// itself with MsgSender.
/// </summary>
public class NetReceiveReadyQualifyingTeam
{
    #region
    public NetReceiveReadyQualifyingTeam(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
        netStream.BeginRead(package);

        ushort id = 0;
        netStream.TOID(out id);

        MsgReceiveReadyQualifyingTeam netenter = new MsgReceiveReadyQualifyingTeam(netStream, id);
    }
    #endregion
}


public class MsgReceiveReadyQualifyingTeam : MsgBase
{
    #region

    /// <summary>
    /// 玩家ID
    /// </summary>
    public int UserId;

    /// <summary>
    /// 错误ID
    /// </summary>
    public int ErrorId;

    #endregion

    #region

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="bs"></param>
    /// <param name="msgid"></param>
    public MsgReceiveReadyQualifyingTeam(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // Both ints are read before AddMsg, so the queued message always has both fields filled.
        UserId = bs.ReadInt();
        ErrorId = bs.ReadInt();

        MsgSender.Instance.AddMsg(this);
    }
    #endregion



}
