/// <summary>
/// Reads the reply to accepting a team join request: the wrapper reads the message id, then
/// MsgAcceptQualifyingTeamJoin reads the player id, an error id and the accepted player's id and
/// queues itself with MsgSender.
/// </summary>
public class NetReceiveAcceptQualifyingTeamJoin
{
    #region 构造函数

    public NetReceiveAcceptQualifyingTeamJoin(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
        netStream.BeginRead(package);

        ushort id = 0;
        netStream.TOID(out id);

        MsgAcceptQualifyingTeamJoin netenter = new MsgAcceptQualifyingTeamJoin(netStream, id);
    }

    #endregion
}

public class MsgAcceptQualifyingTeamJoin : MsgBase
{
    #region

    public int PlayerId;

    public int ErrorId;

    public int AcceptPlayerId;

    #endregion

    #region 构造函数
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="bs"></param>
    /// <param name="msgid"></param>
    public MsgAcceptQualifyingTeamJoin(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // Wire order is player id, error id, then accepted player id.
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        AcceptPlayerId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
    #endregion
}
