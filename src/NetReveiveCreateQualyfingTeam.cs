/// <summary>
/// Reads a create-team reply: the wrapper reads the message id, then MsgReveiveCreateQualyfingTeam
/// reads a user id and an error id and queues itself with MsgSender.
/// </summary>
public class NetReveiveCreateQualyfingTeam
{
    #region
    public NetReveiveCreateQualyfingTeam(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
        netStream.BeginRead(package);

        ushort id = 0;
        netStream.TOID(out id);

        MsgReveiveCreateQualyfingTeam netenter = new MsgReveiveCreateQualyfingTeam(netStream, id);
    }

    #endregion
}

public class MsgReveiveCreateQualyfingTeam : MsgBase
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

    public MsgReveiveCreateQualyfingTeam(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // Unlike MsgQualifyingTeamCreate, no honor id or team name follows these two ints.
        UserId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        
        MsgSender.Instance.AddMsg(this);
    }

    #endregion
}
