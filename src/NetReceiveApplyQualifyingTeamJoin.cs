/// <summary>
/// Reads the reply to a team join application: the wrapper reads the message id, then
/// MsgApplyQualifyingTeamJoin reads the player id, error id and team id and queues itself with
/// MsgSender.
/// </summary>
public class NetReceiveApplyQualifyingTeamJoin 
{
	public NetReceiveApplyQualifyingTeamJoin(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
		netStream.BeginRead(package);

		ushort id = 0;
		netStream.TOID(out id);

		MsgApplyQualifyingTeamJoin netenter = new MsgApplyQualifyingTeamJoin(netStream, id);
	}
}

public class MsgApplyQualifyingTeamJoin : MsgBase
{
    #region

    public int PlayerId;

    public int ErrorId;

    public int TeamId; 
    #endregion

    /// <summary>
	/// 构造函数
	/// </summary>
	/// <param name="bs"></param>
	/// <param name="msgid"></param>
	public MsgApplyQualifyingTeamJoin(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        TeamId = bs.ReadInt();

        // The message is queued only after all three fields are read.
        MsgSender.Instance.AddMsg(this);
    }
}
