/// <summary>
/// Reads a player state update: the wrapper positions the stream past the message id, then
/// MsgQualifyingPlayerState reads the user id and the state id and queues itself with MsgSender.
/// </summary>
public class NetReceiveQualifyingPlayerState
{
    #region
    public NetReceiveQualifyingPlayerState(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
        netStream.BeginRead(package);

        ushort id = 0;
        netStream.TOID(out id);

        MsgQualifyingPlayerState netenter = new MsgQualifyingPlayerState(netStream, id);
    }
    #endregion
}

public class MsgQualifyingPlayerState : MsgBase
{
    #region

    /// <summary>
    /// 玩家ID
    /// </summary>
    public int UserId;

    /// <summary>
    /// 状态ID
    /// </summary>
    public int StateId;

    #endregion

    #region 构造函数

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="bs"></param>
    /// <param name="msgid"></param>
    public MsgQualifyingPlayerState(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // Wire order is user id first, then state id; swapping the two reads would exchange the
        // values.
        UserId = bs.ReadInt();
        StateId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
    #endregion

    #region 功能函数

    /// <summary>
    /// Reports UserId as this message's id, the same way MsgRankData does.
    /// </summary>
    public override int GetId()
    {
        return UserId;
    }
    #endregion
   
}
