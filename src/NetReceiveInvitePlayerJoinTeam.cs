/// <summary>
/// Reads the reply to inviting a player into a team: the wrapper reads the message id, then
/// MsgInvitePlayerJoinTeam reads the player id, error id and invited player's id in that order and
/// queues itself with MsgSender.
/// </summary>
public class NetReceiveInvitePlayerJoinTeam
{
    #region
	public NetReceiveInvitePlayerJoinTeam(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
		netStream.BeginRead(package);

		ushort id = 0;
		netStream.TOID(out id);

		MsgInvitePlayerJoinTeam netenter = new MsgInvitePlayerJoinTeam(netStream, id);
	}
	#endregion


}

public class MsgInvitePlayerJoinTeam : MsgBase
{
    #region
    /// <summary>
    /// 玩家ID
    /// </summary>
    public int PlayerId;

    /// <summary>
    /// 错误ID
    /// </summary>
    public int ErrorId;

    /// <summary>
    /// 邀请玩家Id
    /// </summary>
    public int InvitePlayerId;
    #endregion


    #region

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="bs"></param>
    /// <param name="msgid"></param>
    public MsgInvitePlayerJoinTeam(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        InvitePlayerId = bs.ReadInt();
        // Queued after the third read, so a queued message never holds only some of its fields.
        MsgSender.Instance.AddMsg(this);
    }
    #endregion
}
