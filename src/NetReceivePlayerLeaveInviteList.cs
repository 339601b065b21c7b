/// <summary>
/// Reads a notice that a player left an invite list: the wrapper reads the message id, then
/// MsgPlayerRemoveInviteList reads one player id and queues itself with MsgSender.
/// </summary>
public class NetReceivePlayerLeaveInviteList
{
    #region
    public NetReceivePlayerLeaveInviteList(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
		netStream.BeginRead(package);
		ushort id = 0;
		netStream.TOID(out id);
		MsgPlayerRemoveInviteList netenter = new MsgPlayerRemoveInviteList(netStream, id);
	}
	#endregion
}

public class MsgPlayerRemoveInviteList : MsgBase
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
    public MsgPlayerRemoveInviteList(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // The payload is a single int, and zero is not treated specially.
        PlayerId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
	#endregion
}
