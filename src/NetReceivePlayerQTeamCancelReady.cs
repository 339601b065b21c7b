/// <summary>
/// Reads the reply to cancelling team readiness: the wrapper reads the message id, then
/// MsgPlayerQTeamCancelReady reads the player id and an error id into ErroId and queues itself with
/// MsgSender.
/// </summary>
public class NetReceivePlayerQTeamCancelReady 
{
    #region
	public NetReceivePlayerQTeamCancelReady(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
		netStream.BeginRead(package);
		ushort id = 0;
		netStream.TOID(out id);
		MsgPlayerQTeamCancelReady netenter = new MsgPlayerQTeamCancelReady(netStream, id);
	}
	#endregion
}

public class MsgPlayerQTeamCancelReady : MsgBase
{
    #region

    /// <summary>
    /// 玩家ID
    /// </summary>
    public int PlayerId;
    /// <summary>
    /// 错误ID
    /// </summary>
    public int ErroId;
    #endregion

    #region 构造函数

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="bs"></param>
    /// <param name="msgid"></param>
    public MsgPlayerQTeamCancelReady(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        PlayerId = bs.ReadInt();
        // The field is spelled ErroId here, unlike ErrorId in other messages, so code reading it
        // must use this name.
        ErroId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
    #endregion
}
