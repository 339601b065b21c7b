/// <summary>
/// Reads the reply to denying a join request: the wrapper reads the message id, then
/// MsgDenyQualifyingTeamJoin reads the player id, error id and the denied player's id and queues
/// itself with MsgSender.
/// </summary>
public class NetReceiveDenyQualifyingTeamJoin 
{
    #region
	public NetReceiveDenyQualifyingTeamJoin(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
		netStream.BeginRead(package);

		ushort id = 0;
		netStream.TOID(out id);

		MsgDenyQualifyingTeamJoin netenter = new MsgDenyQualifyingTeamJoin(netStream, id);
	} 
	#endregion
}

public class MsgDenyQualifyingTeamJoin : MsgBase
{
    #region

    public int PlayerId;

    public int ErrorId;

    public int DenyPlayerId;

    #endregion

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="bs"></param>
    /// <param name="msgid"></param>
    public MsgDenyQualifyingTeamJoin(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // Wire order is player id, error id, then denied player id.
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        DenyPlayerId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
