/// <summary>
/// Reads the reply to a team invitation: the wrapper reads the message id, then
/// MsgPlayerInviteQTeam reads the inviter's player id, an error id and an invitation id and queues
/// itself with MsgSender.
/// </summary>
public class NetReceivePlayerInviteQTeam 
{
	#region
	public NetReceivePlayerInviteQTeam(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
		netStream.BeginRead(package);
		ushort id = 0;
		netStream.TOID(out id);
		MsgPlayerInviteQTeam netenter = new MsgPlayerInviteQTeam(netStream, id);
	}
	#endregion
}
public class MsgPlayerInviteQTeam : MsgBase
{
    #region

    /// <summary>
    /// 邀请人玩家i
    /// </summary>
    public int PlayerId;

    /// <summary>
    /// 错误ID
    /// </summary>
    public int ErrorId;

    /// <summary>
    /// 邀请ID
    /// </summary>
    public int InvitationId;

    #endregion
    #region 构造函数

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="bs"></param>
    /// <param name="msgid"></param>
    public MsgPlayerInviteQTeam(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        // Read last; these three ints fill every field the message declares.
        InvitationId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
    #endregion


}
