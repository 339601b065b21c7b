/// <summary>
/// Reads the reply to marking ready in a team: the wrapper reads the message id, then
/// MsgPlayerQTeamReady reads the player id and an error id into ErroId and queues itself with
/// MsgSender.
/// </summary>
public class NetReceivePlayerQTeamReady 
{
    #region
	public NetReceivePlayerQTeamReady(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
		netStream.BeginRead(package);

		ushort id = 0;
		netStream.TOID(out id);

		MsgPlayerQTeamReady netenter = new MsgPlayerQTeamReady(netStream, id);
    } 
	#endregion
}
public class MsgPlayerQTeamReady : MsgBase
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

    #region
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="bs"></param>
    /// <param name="msgid"></param>
    public MsgPlayerQTeamReady(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // Uses the same two-int layout as the cancel-ready reply.
        PlayerId = bs.ReadInt();
        ErroId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
    #endregion
}
