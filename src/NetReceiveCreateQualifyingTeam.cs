/// <summary>
/// Reads the reply to creating a team. The wrapper reads the message id, then
/// MsgQualifyingTeamCreate reads the player id, error id, an honor id and a 32-length team name and
/// queues itself with MsgSender.
/// </summary>
public class NetReceiveCreateQualifyingTeam
{
	#region

	public NetReceiveCreateQualifyingTeam(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
		netStream.BeginRead(package);

		ushort id = 0;
		netStream.TOID(out id);

		MsgQualifyingTeamCreate netenter = new MsgQualifyingTeamCreate(netStream, id);
	}
	#endregion


}

public class MsgQualifyingTeamCreate : MsgBase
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

    public int HonorId;

    public string TeamName;


    #endregion
    #region

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="bs"></param>
    /// <param name="msgid"></param>
    public MsgQualifyingTeamCreate(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        HonorId = bs.ReadInt();
        // Read last; the full fixed 32-length width is consumed whatever the name's actual length.
        TeamName = bs.ReadFixLengthString(32);
        MsgSender.Instance.AddMsg(this);
    }
    #endregion
}
