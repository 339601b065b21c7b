/// <summary>
/// Reads a notice that a player left the team: the wrapper reads the message id, then
/// MsgPlayerLeaveTeam reads one player id and queues itself with MsgSender.
/// </summary>
public class NetReceivePlayerLeaveTeam 
{
    #region
    public NetReceivePlayerLeaveTeam(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
		netStream.BeginRead(package);
		ushort id = 0;
		netStream.TOID(out id);
        MsgPlayerLeaveTeam netenter = new MsgPlayerLeaveTeam(netStream, id);
	}
	#endregion
	
}
public class MsgPlayerLeaveTeam : MsgBase
{
    #region

    /// <summary>
    /// 玩家ID
    /// </summary>
    public int PlayerId;

    #endregion
    #region 构造函数

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="bs"></param>
    /// <param name="msgid"></param>
    public MsgPlayerLeaveTeam(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // No error id follows, unlike the team replies that carry one.
        PlayerId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
    #endregion
}
