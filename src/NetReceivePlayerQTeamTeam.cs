/// <summary>
/// Reads a team reply that carries an invitation: the wrapper reads the message id, then
/// MsgPlayerQTeamTeam reads the player id, error id and invitation id and queues itself with
/// MsgSender.
/// </summary>
public class NetReceivePlayerQTeamTeam
{
    #region
	public NetReceivePlayerQTeamTeam(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
		netStream.BeginRead(package);
		ushort id = 0;
		netStream.TOID(out id);
        MsgPlayerQTeamTeam netenter = new MsgPlayerQTeamTeam(netStream, id);
	} 
	#endregion
}
public class MsgPlayerQTeamTeam : MsgBase
{
    #region

    /// <summary>
    /// 玩家ID
    /// </summary>
    public int PlayerId;

    /// <summary>
    /// 错误id
    /// </summary>
    public int ErrorId;

    /// <summary>
    /// 邀请id
    /// </summary>
    public int InvitationId;

    #endregion
    #region 构造函式
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="bs"></param>
    /// <param name="msgid"></param>
    public MsgPlayerQTeamTeam(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // Same three-int layout and field names as MsgPlayerInviteQTeam; only the class differs.
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        InvitationId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
    #endregion
}
